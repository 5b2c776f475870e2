/*
 * Plays level scenes: digging the ground with touches, losing drops in the fail zone, and saving,
 * clearing and reloading a level layout. LoadLevel resets progress, picks the level and loads
 * PlayScene, which holds one Destruction2D ground. Dug areas are compared with exact circle and
 * capsule areas, allowing a small shortfall.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Zenject;
using Object = UnityEngine.Object;

public class PlayTests
{
    static Destruction2D LoadLevel(int level)
    {
        ProgressTests.FreshStart().curLocalLevel.val = level;
        MenuTests.Load("PlayScene");
        return Object.FindObjectsOfType<Destruction2D>().Single();
    }

    [Fact]
    public void ADragDigsACapsuleAndATapACircle()
    {
        var ground = LoadLevel(1);
        double area = ground.area;
        Program.Touch(-3, 0, -3, 0);
        // A tap at (-3, 0) removes a unit circle, area π, a little less where its outline is
        // approximated.
        Assert.InRange(area - ground.area, Math.PI - 0.05, Math.PI);
        area = ground.area;
        Program.Touch(0, 0, 2, 0);
        // A drag from (0, 0) to (2, 0) removes a capsule: a unit circle plus a 2 by 2 rectangle, π
        // + 4.
        Assert.InRange(area - ground.area, Math.PI + 4 - 0.1, Math.PI + 4);
    }

    [Fact]
    public void ADropInTheFailZoneIsRemovedAndSignalled()
    {
        var ground = LoadLevel(1);
        var zone = (WaterFail)Object.FindObjectOfType(typeof(WaterFail));
        // The zone's private signalBus is read by reflection so the test subscribes on the same
        // bus the zone fires on.
        var bus = (SignalBus)typeof(WaterFail).GetField("signalBus", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(zone);
        int fails = 0;
        bus.Subscribe<SignalWaterFail>(signal => fails++);

        // A collision with the ground gives no signal; only the drop from Program.Drop counts,
        // leaving one drop and the ground.
        Engine.Send(zone.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = ground.gameObject });
        Program.Drop();
        Program.Run(1);
        Assert.Equal(1, fails);
        Assert.Single(GameObject.FindGameObjectsWithTag("Metaball_liquid"));
        Assert.Single(GameObject.FindGameObjectsWithTag("LevelFigure"));
    }

    [Fact]
    public void LevelsAreBuiltClearedAndLoadedAgain()
    {
        LoadLevel(2);
        var moved = GameObject.FindGameObjectsWithTag("Metaball_liquid")[1].transform;
        moved.position = new Vector3(5, 6, 0);
        moved.rotation = new Quaternion(0, 0, 0.6f, 0.8f);
        moved.localScale = new Vector3(2, 2, 1);
        var level = new GameLevel();
        level.Build();
        // Build records the ground first, then the three drops of level 2.
        Assert.Equal(new[] { "Ground", "Drop", "Drop", "Drop" }, level.levelShapes.Select(s => s.prefabPath));

        LevelLoader.ClearLevel();
        Assert.Empty(GameObject.FindGameObjectsWithTag("Metaball_liquid"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("LevelFigure"));
        // The built GameLevel is registered as an asset so LoadLevel by path reads it back.
        Engine.AddAsset("Levels/Saved", level);
        LevelLoader.LoadLevel("Levels/Saved");
        var again = GameObject.FindGameObjectsWithTag("Metaball_liquid")[1].transform;
        // The reloaded second drop keeps the moved position, rotation and scale exactly.
        Assert.Equal((moved.position, moved.rotation, moved.localScale), (again.position, again.rotation, again.localScale));

        LevelLoader.ClearLevel();
        // Loading level 1 by number gives its two drops.
        LevelLoader.LoadLevel(1);
        Assert.Equal(2, GameObject.FindGameObjectsWithTag("Metaball_liquid").Length);
    }
}
