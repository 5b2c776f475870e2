/*
 * Tracks progress for one pack of levels. The constructor creates a LevelData for each slot,
 * numbered from levelNumberShift + 1, and loads each from PlayerPrefs. It then opens closed levels
 * until at least countOpenedLevels are open. Methods that take shortNumber are 1-based within the
 * pack and index levels at shortNumber - 1. LevelDone marks the current level done, keeps the
 * higher star count and opens more levels; NextLevel and LevelsUI move curLocalLevel, which is
 * persisted.
 */
using UnityEngine;

public class LevelsPackManager
{
    LevelData[] levels;
    int maxCountLevels;
    public IntPrefs lastOpenedLevel;

    public int levelNumberShift;
    public int lastLevel;
    public int nextLevel;
    public string packsName = string.Empty;
    /// <summary>
    /// Converts the current 1-based level within the pack to a global level number. For example,
    /// local level 3 with a shift of 40 gives 43.
    /// </summary>
    public int curGlobalLevel => curLocalLevel.val + levelNumberShift;
    int countOpenedLevels = 4;
    /// <summary>
    /// The key has no pack name, so every pack instance reads and writes the same stored value.
    /// </summary>
    public IntPrefs curLocalLevel = new IntPrefs("curLocalLevel",1);
    public LevelsPackManager(string packsName, int maxCountLevels, int countOpenedLevels, int levelNumberShift, int lastLevel)
    {
        this.countOpenedLevels = countOpenedLevels;
        this.packsName = packsName;
        this.maxCountLevels = maxCountLevels;
        this.levelNumberShift = levelNumberShift;
        // Stored as a global number; GetLastLevel subtracts the shift again. For example, 40 with
        // shift 0 stays 40.
        this.lastLevel = lastLevel + levelNumberShift;
        // Keyed by pack name, with a default of 1.
        lastOpenedLevel = new IntPrefs("lastOpenedLevel" + packsName, 1);

        levels = new LevelData[maxCountLevels];
        for (int i = 0; i < maxCountLevels; i++)
        {
            levels[i] = new LevelData();
            // Levels use global numbers in their PlayerPrefs keys, so packs with different shifts
            // store under different keys.
            levels[i].number = i + 1 + levelNumberShift;
            levels[i].Load();
        }

        UpdateOpenedLevels();
    }

    /// <summary>
    /// Counts only open levels, not done ones, then opens closed levels in order from the first
    /// until the count reaches countOpenedLevels. For example, with 4 wanted, level 1 done and
    /// level 2 open, the count is 1, so levels 3, 4 and 5 are opened.
    /// </summary>
    void UpdateOpenedLevels()
    {
        int countOpen = 0;
        for (int i = 0; i < maxCountLevels; i++)
        {
            if (levels[i].access == LevelAccessType.open)
            {
                countOpen++;
            }
        }
        if (countOpen < countOpenedLevels)
        {
            int needMore = countOpenedLevels - countOpen;
            for (int i = 0; i < maxCountLevels; i++)
            {
                if (needMore > 0)
                {
                    if (levels[i].access == LevelAccessType.close)
                    {
                        levels[i].access = LevelAccessType.open;
                        needMore--;
                    }
                }
                else
                {
                    break;
                }
            }
        }
    }

    #region interface
    public bool isPackDone()
    {
        // True once the number of done levels reaches the pack's last-level count. With lastLevel
        // 40 and shift 0, that means 40 done levels.
        return CompletedLevels() >= lastLevel - levelNumberShift;
    }

    /// <summary>
    /// Получить количество набраных звезд на уровне
    /// </summary>
    /// <param name="shortNumber">Порядковый номер уровня</param>
    /// <returns></returns>
    public int GetLevelStars(int shortNumber)
    {
        // shortNumber is 1-based. A value of 0, or one above maxCountLevels, throws
        // IndexOutOfRangeException.
        return levels[shortNumber - 1].stars;
    }

    /// <summary>
    /// Получить время прохождения уровня
    /// </summary>
    /// <param name="shortNumber">Порядковый номер уровня</param>
    /// <returns></returns>
    public float GetLevelTime(int shortNumber)
    {
        return levels[shortNumber - 1].time;
    }

    /// <summary>
    /// Записать время прохождения уровня
    /// </summary>
    /// <param name="shortNumber">Номер уровня</param>
    /// <param name="value">Время прохождения</param>
    public void SetLevelTime(int shortNumber, float value)
    {
        // Keeps the best (lowest) time. The new value is stored only when no time is saved yet
        // (-1) or when it beats the saved time. For example, with 12.5 saved, a new 10 is stored
        // and a new 15 is ignored.
        var time = GetLevelTime(shortNumber);
        if (time > value || time == -1)
        {
            levels[shortNumber - 1].time = value;
        }
    }

    /// <summary>
    /// Получить статус доступа
    /// </summary>
    /// <param name="shortNumber">Порядковый номер уровня</param>
    /// <returns></returns>
    public LevelAccessType GetLevelAccess(int shortNumber)
    {
        return levels[shortNumber - 1].access;
    }

    /// <summary>
    /// Получить вновь открывшейся уровень
    /// </summary>
    /// <param name="stars">Звезды за уровень</param>
    /// <returns></returns>
    public int LevelDone(int stars)
    {
        // A stored 0 would index -1, so it is treated as level 1.
        if (curLocalLevel.val == 0)
        {
            curLocalLevel.val = 1;
        }
        levels[curLocalLevel.val - 1].access = LevelAccessType.done;
        // Stars only go up, so replaying a level with fewer stars keeps the earlier best.
        if (levels[curLocalLevel.val - 1].stars < stars)
        {
            levels[curLocalLevel.val - 1].stars = stars;
        }

        // The next level is capped at the last-level count. For example, finishing level 40 of 40
        // returns 40.
        nextLevel = curLocalLevel.val + 1;
        if (nextLevel > GetLastLevel())
        {
            nextLevel--;
        }
        // Marking a level done lowers the open count, so this call opens further closed levels to
        // restore it.
        UpdateOpenedLevels();
        return nextLevel;
    }
    /// <summary>
    /// Установить статус доступа
    /// </summary>
    /// <param name="shortNumber">Порядковый номер уровня</param>
    /// <param name="access">Доступ: LevelAccessType</param>
    public void SetLevelAccess(int shortNumber, LevelAccessType access)
    {
        levels[shortNumber - 1].access = access;
    }

    /// <summary>
    /// Есть ли еще уровни в наличии
    /// </summary>
    /// <returns></returns>
    public bool HaveNextLevel()
    {
        // Compares the 1-based current level against the last-level count: 39 < 40 is true, but 40
        // is not.
        return curLocalLevel.val < GetLastLevel();
    }

    /// <summary>
    /// Переход к следущему уровню
    /// </summary>
    public void NextLevel()
    {
        curLocalLevel.val++;
        // Clamped to the array size, maxCountLevels, rather than to the last-level count.
        if (curLocalLevel.val > maxCountLevels)
        {
            curLocalLevel.val = maxCountLevels;
        }
    }

    /// <summary>
    /// Колличество пройденых уровней
    /// </summary>
    /// <returns></returns>
    public int CompletedLevels()
    {
        int countLevels = 0;
        for (int i = 0; i < maxCountLevels; i++)
        {
            // Only done levels count; open levels do not.
            if (levels[i].access == LevelAccessType.done)
            {
                countLevels++;
            }
        }
        return countLevels;
    }

    public string CompletedText()
    {
        return string.Empty;
    }

    /// <summary>
    /// Возвращает порядковый номер последнего открытого уровня (короткий)
    /// </summary>
    /// <returns></returns>
    public int GetLastOpenedLevel()
    {
        return lastOpenedLevel.val - levelNumberShift;
    }
    public int GetLastLevel()
    {
        return lastLevel - levelNumberShift;
    }

    /// <summary>
    /// Счетчик звезд за всю игру
    /// </summary>
    /// <returns></returns>
    public int StarsCount()
    {
        int countStars = 0;
        for (int i = 0; i < maxCountLevels; i++)
        {
            // Stars are summed only for done levels.
            if (levels[i].access == LevelAccessType.done)
            {
                countStars += levels[i].stars;
            }
        }
        return countStars;
    }
    #endregion
}
