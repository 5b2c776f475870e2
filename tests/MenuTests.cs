/*
 * Drives the start screen, the level grid and the sound manager as a player would. Each test
 * resets saved progress with ProgressTests.FreshStart, loads a scene, then clicks, drags or runs
 * frames through Program, and checks either the rendered screen text, the current scene or the
 * sound lines printed to the console. Most scene changes need a further Program.Run after the
 * click before Engine.scene shows the new scene.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

public class MenuTests
{
    /// <summary>
    /// The static constructor registers the scenes once, before any test here runs; PlayTests
    /// reaches it through Load as well.
    /// </summary>
    static MenuTests() => Scenes.Register();

    /// <summary>Loads a scene as the example builds it and runs a second of frames.</summary>
    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Program.Run(1);
    }

    /// <summary>What the stand-in speaker prints while act runs.</summary>
    public static string Output(Action act)
    {
        // The previous writer is restored in finally, so a throwing act does not leave later
        // output captured.
        var console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try { act(); }
        finally { Console.SetOut(console); }
        return output.ToString();
    }

    [Fact]
    public void StartScreenShowsProgressAndOpensPlayAndLevels()
    {
        // Level 1 is finished with 3 stars, but the Play button follows lastOpenedLevel, so it
        // reads Level 2 while progress counts one finished level of 40.
        var pack = ProgressTests.FreshStart();
        PlayerData.LevelDone(3);
        pack.lastOpenedLevel.val = 2;
        Load("StartScene");
        Assert.Contains("Play: (Level 2)\nProgress: Level 1/40", Program.Screen());

        Assert.Contains("(sound: buttonClick)", Output(() => Program.Click("Levels")));
        Program.Run(1);
        Assert.Equal("LevelsScene", Engine.scene);
        // The Levels click left the start scene, so it is loaded again before testing Play.
        Load("StartScene");
        Assert.Contains("(sound: buttonClick)", Output(() => Program.Click("Play")));
        Program.Run(1);
        Assert.Equal("PlayScene", Engine.scene);
    }

    [Fact]
    public void SoundToggleShowsAndSavesTheSettingAndSilencesEffects()
    {
        ProgressTests.FreshStart();
        PlayerData.isSound.val = false;
        Load("StartScene");
        Assert.Contains("Sound: off", Program.Screen());
        // With sound off, a button effect prints nothing.
        Assert.Equal("", Output(SoundManager.Button));

        Program.Click("Sound");
        Assert.Equal(1, PlayerPrefs.GetInt("isSound"));
        Assert.Contains("(sound: buttonClick)", Output(SoundManager.Button));
    }

    [Fact]
    public void ResetClearsEverySavedKey()
    {
        ProgressTests.FreshStart();
        PlayerData.LevelDone(2);
        Load("StartScene");
        Program.Click("Reset");
        Assert.False(PlayerPrefs.HasKey("LevelAccess1"));
        Assert.False(PlayerPrefs.HasKey("isSound"));
        // A manager built afresh reads the cleared keys, so no level counts as completed.
        Assert.Equal(0, new LevelsPackManager("Pack 1", 256, 4, 0, 40).CompletedLevels());
    }

    [Fact]
    public void LevelGridShowsNumbersAndClosedOpenOrDone()
    {
        ProgressTests.FreshStart();
        PlayerData.LevelDone(2);
        Load("LevelsScene");
        // The grid holds one LevelsUI per level, found in order 1 to 40.
        Assert.Equal(Enumerable.Range(1, 40), Object.FindObjectsOfType<LevelsUI>().Select(l => l.levelNumber));
        // Finishing level 1 with 2 stars marks it done with two stars and opens levels 2 to 5; the
        // rest show closed.
        Assert.Contains("[1 done **] [2 open] [3 open] [4 open] [5 open]\n[closed] [closed]", Program.Screen());
    }

    [Fact]
    public void ChoosingAnOpenLevelOpensPlayAndAClosedOneDoesNothing()
    {
        var pack = ProgressTests.FreshStart();
        Load("LevelsScene");
        // Index 8 is level 9, closed on a fresh start: choosing it keeps the scene and leaves
        // lastOpenedLevel at 1.
        Object.FindObjectsOfType<LevelsUI>()[8].OnLevel();
        Program.Run(1);
        Assert.Equal("LevelsScene", Engine.scene);
        Assert.Equal(1, pack.lastOpenedLevel.val);

        Assert.Contains("(sound: buttonClick)", Output(() => Program.Click("Level 3")));
        Program.Run(1);
        Assert.Equal("PlayScene", Engine.scene);
        Assert.Equal(3, pack.curLocalLevel.val);
        Assert.Equal(3, pack.lastOpenedLevel.val);
    }

    [Fact]
    public void PagesOpenOnTheLastOpenedLevelAndStepSnapAndJump()
    {
        var pack = ProgressTests.FreshStart();
        pack.lastOpenedLevel.val = 20;
        Load("LevelsScene");
        // Level 20 opens on the first page and level 21 on the second, so each page is expected to
        // hold 20 levels.
        Assert.Contains("can press: Right, Back, Dot 1, Dot 2\npage 1, dots: (*) ( )", Program.Screen());
        pack.lastOpenedLevel.val = 21;
        Load("LevelsScene");
        Assert.Contains("can press: Left, Back, Dot 1, Dot 2\npage 2, dots: ( ) (*)", Program.Screen());

        Program.Click("Left");
        Program.Run(1);
        Assert.Contains("page 1", Program.Screen());
        // A drag of 0.7 from page 1 is expected to snap forward to page 2.
        Program.Drag(0.7f);
        Program.Run(1);
        Assert.Contains("page 2", Program.Screen());
        Program.Click("Dot 1");
        Program.Run(1);
        Assert.Contains("page 1", Program.Screen());
        Program.Click("Back");
        Program.Run(1);
        Assert.Equal("StartScene", Engine.scene);
    }

    [Fact]
    public void OneSoundManagerPlaysEffectsAndLoopsTheMusic()
    {
        ProgressTests.FreshStart();
        Load("StartScene");
        var manager = SoundManager.instance;
        Load("LevelsScene");
        Load("StartScene");
        // Loading scenes again keeps one SoundManager, the first instance.
        Assert.Same(manager, Assert.Single(Object.FindObjectsOfType<SoundManager>()));

        var played = Output(() => { SoundManager.WaterDrop(); SoundManager.Steam(); SoundManager.WaterDrop(); SoundManager.Win(); });
        // Only the first WaterDrop and the Win print: Steam and the repeated WaterDrop are
        // expected to stay silent.
        Assert.Equal("(sound: waterDrop)\n(sound: win)\n", played);
        // Within 31 seconds of frames the music is expected to start again.
        Assert.Contains("(sound: music)", Output(() => Program.Run(31)));
        manager.StopMusik();
        Assert.DoesNotContain("music", Output(() => Program.Run(31)));
        manager.PlayMusik(true);
        Assert.Contains("(sound: music)", Output(() => Program.Run(1)));
    }
}
