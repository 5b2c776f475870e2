/*
 * Global store for player settings and progress, held in static fields that are initialized when
 * the class is first used. Flags and counters use BoolPrefs, IntPrefs, or properties that mirror a
 * static field into PlayerPrefs on set. The pack list holds one pack. The progress helpers forward
 * to packs[0], except LevelDone, which uses the current pack.
 */
using UnityEngine;

public class PlayerData
{
    /// <summary>
    /// Slots per pack. The first pack's playable count, 40, is passed separately as its last level.
    /// </summary>
    const int maxCountLevels = 256;

    public static string eOnDataLoaded = "OnDataLoaded";

    public static BoolPrefs isAds = new BoolPrefs("isAds");

    /// <summary>
    /// Building the pack reads the stored keys of all 256 level slots and may open levels. This
    /// happens on the first use of PlayerData.
    /// </summary>
    public static LevelsPackManager[] packs = new LevelsPackManager[]
    {
        new LevelsPackManager("Pack 1", maxCountLevels, 4, 0, 40)
    };

    public static string isRatedTag = "isRated";
    static bool _isRated;
    public static bool isRated
    {
        get => _isRated;
        set
        {
            _isRated = value;
            PlayerPrefs.SetInt(isRatedTag, value ? 1 : 0);
        }
    }

    public static string isHaveBillingTag = "isHaveBilling";
    
    static bool _isHaveBilling;
    public static bool isHaveBilling
    {
        get => _isHaveBilling;
        set
        {
            _isHaveBilling = value;
            PlayerPrefs.SetInt(isHaveBillingTag, value ? 1 : 0);
        }
    }
    
    public static BoolPrefs isMusik = new BoolPrefs("isMusik");
    public static BoolPrefs isSound = new BoolPrefs("isSound");
    public static IntPrefs openHelp = new IntPrefs("openHelp", 0);
    
    public static string isMagnifierTag = "isMagnifier";
    static bool _isMagnifier;
    public static bool isMagnifier
    {
        get => _isMagnifier;
        set
        {
            _isMagnifier = value;
            PlayerPrefs.SetInt(isMagnifierTag, value ? 1 : 0);
        }
    }

    public static string goldStarsTag = "goldStars";
    static int _goldStars;
    public static int goldStars
    {
        get => _goldStars;
        set
        {
            _goldStars = value;
            // Unlike the flag setters here, gold stars are saved to disk immediately.
            PlayerPrefs.SetInt(goldStarsTag, value);
            PlayerPrefs.Save();
        }
    }

    public static string isUWLockTag = "isUWLock";
    static bool _isUWLock;
    public static bool isUWLock
    {
        get => _isUWLock;
        set
        {
            _isUWLock = value;
            PlayerPrefs.SetInt(isUWLockTag, value ? 1 : 0);
        }
    }


    public static string isSpaceLockTag = "isSpaceLock";
    static bool _isSpaceLock;
    public static bool isSpaceLock
    {
        get => _isSpaceLock;
        set
        {
            _isSpaceLock = value;
            PlayerPrefs.SetInt(isSpaceLockTag, value ? 1 : 0);
        }
    }

    public static string isSQuestLockTag = "isSQuestLock";
    static bool _isSQuestLock;
    public static bool isSQuestLock
    {
        get => _isSQuestLock;
        set
        {
            _isSQuestLock = value;
            PlayerPrefs.SetInt(isSQuestLockTag, value ? 1 : 0);
        }
    }

    public static string newInfoMoreGamesTag = "newInfoMoreGamesTag";
    static int _newInfoMoreGames=-1;
    const int newInfoMoreGamesid = 3;
    /// <summary>
    /// Reads true while the cached value differs from newInfoMoreGamesid. Setting true stores the
    /// id; setting false has no effect.
    /// </summary>
    public static bool newInfoMoreGames
    {
        get => _newInfoMoreGames != newInfoMoreGamesid;
        set
        {
            if(value)
            {
                _newInfoMoreGames = newInfoMoreGamesid;
                PlayerPrefs.SetInt(newInfoMoreGamesTag, newInfoMoreGamesid);
            }
        }
    }

    /// <summary>
    /// Counts stars on done levels of the first pack only.
    /// </summary>
    public static int StarProgress()
    {
        return packs[0].StarsCount();
    }

    /// <summary>
    /// Получить вновь открывшейся уровень
    /// </summary>
    /// <param name="stars">Звезды за уровень</param>
    /// <returns></returns>
    public static int LevelDone(int stars)
    {
        // Returns 0 when no pack is current; otherwise it returns the next level number chosen by
        // that pack.
        if (GameManager.curLevelsPack != null)
        {
            return GameManager.curLevelsPack.LevelDone(stars);
        }
        return 0;
    }

    /// <summary>
    /// Колличество пройденых уровней
    /// </summary>
    /// <returns></returns>
    public static int CompletedLevels()
    {
        return packs[0].CompletedLevels();
    }

    /// <summary>
    /// Return short levels count
    /// </summary>
    /// <returns></returns>
    public static int LevelsCount()
    {
        // Returns the first pack's playable level count, 40 here, not its 256 slots.
        return packs[0].GetLastLevel();
    }

    /// <summary>
    /// Возвращает последний открытый уровень
    /// </summary>
    /// <returns></returns>
    public static int LastPlayedLevel()
    {
        return packs[0].GetLastOpenedLevel();
    }
}
