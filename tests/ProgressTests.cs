/*
 * Checks how finished levels, stars, best times and the level position are kept in a level pack,
 * saved to PlayerPrefs and read back. FreshStart empties the saved keys, builds pack 0 anew,
 * selects it and turns sound on, and each test starts from it. A second LevelsPackManager built
 * with the same arguments stands for the next start of the game.
 */
using UnityEngine;

// The game keeps its state in statics, as Unity scripts do: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProgressTests
{
    /// <summary>No saved keys, and the pack read anew, as at a first start.</summary>
    public static LevelsPackManager FreshStart()
    {
        PlayerPrefs.DeleteAll();
        // The pack is rebuilt because a manager kept from an earlier test would hold that test's
        // progress.
        PlayerData.packs[0] = new LevelsPackManager("Pack 1", 256, 4, 0, 40);
        GameManager.OnPack(0);
        PlayerData.isSound.val = true;
        return PlayerData.packs[0];
    }

    [Fact]
    public void LevelResultsAreSavedAndReadBackAtTheNextStart()
    {
        var pack = FreshStart();
        // Level 1 is finished with two stars, then again with one; the saved result keeps two.
        Assert.Equal(2, PlayerData.LevelDone(2));
        PlayerData.LevelDone(1);
        pack.SetLevelTime(1, 30);
        // The later, slower time 40 does not replace 30.
        pack.SetLevelTime(1, 40);
        GameManager.NextLevel();
        Assert.Equal(3, PlayerData.LevelDone(3));

        var next = new LevelsPackManager("Pack 1", 256, 4, 0, 40);
        Assert.Equal(LevelAccessType.done, next.GetLevelAccess(1));
        Assert.Equal(2, next.GetLevelStars(1));
        Assert.Equal(30, next.GetLevelTime(1));
        // Level 2 has no saved time, read as -1.
        Assert.Equal(-1, next.GetLevelTime(2));
        Assert.Equal(2, next.curLocalLevel.val);
        Assert.Equal(2, next.CompletedLevels());
        // Stars add up as 2 for level 1 and 3 for level 2.
        Assert.Equal(5, next.StarsCount());
        Assert.Equal(LevelAccessType.open, next.GetLevelAccess(6));
        // With levels 1 and 2 done, levels up to 6 are open and 7 is closed.
        Assert.Equal(LevelAccessType.close, next.GetLevelAccess(7));
    }

    [Fact]
    public void PackRules()
    {
        var pack = FreshStart();
        pack.curLocalLevel.val = 0;
        PlayerData.LevelDone(1);
        // A current level of 0 is moved to level 1 when it is finished.
        Assert.Equal(1, pack.curLocalLevel.val);
        Assert.Equal(LevelAccessType.done, pack.GetLevelAccess(1));

        pack.SetLevelAccess(3, LevelAccessType.done);
        Assert.Equal(LevelAccessType.done, pack.GetLevelAccess(3));
        // Marking level 3 done opens level 4.
        Assert.Equal(LevelAccessType.open, pack.GetLevelAccess(4));

        for (int level = 2; level < 40; level++)
        {
            pack.curLocalLevel.val = level;
            PlayerData.LevelDone(1);
        }
        // Levels 1 to 39 are done, but level 40 is still open, so the pack is not yet done.
        Assert.False(pack.isPackDone());
        Assert.True(pack.HaveNextLevel());
        pack.curLocalLevel.val = 40;
        Assert.Equal(40, PlayerData.LevelDone(1));
        Assert.False(pack.HaveNextLevel());
        Assert.Equal(40, new LevelsPackManager("Pack 2", 40, 4, 40, 40).LevelDone(1));
        Assert.True(pack.isPackDone());
        Assert.Equal(40, PlayerData.CompletedLevels());

        pack.curLocalLevel.val = 256;
        GameManager.NextLevel();
        // At level 256, NextLevel leaves the current level unchanged.
        Assert.Equal(256, pack.curLocalLevel.val);
    }
}
