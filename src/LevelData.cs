/*
 * Persists one level's access state, stars and best time in PlayerPrefs, under keys made of a
 * fixed prefix plus the level number, such as LevelStars5. Load must run after number is set.
 * Access and stars are cached in fields, while time is read from PlayerPrefs on every get.
 */
using UnityEngine;

public class LevelData
{
    string LevelAccessTag = "LevelAccess";
    string LevelStarsTag = "LevelStars";
    string LevelTimeTag = "LevelTime";
    public int number;
    LevelAccessType _access;
    int _stars;
    public LevelAccessType access
    {
        get => _access;
        set
        {
            _access = value;
            PlayerPrefs.SetInt(LevelAccessTag + number, (int)value);
            PlayerPrefs.Save();
        }
    }
    public int stars
    {
        get => _stars;
        set
        {
            _stars = value;
            PlayerPrefs.SetInt(LevelStarsTag + number, _stars);
            PlayerPrefs.Save();
        }
    }

    public float time
    {
        get
        {
            var tag = LevelTimeTag + number;
            if (PlayerPrefs.HasKey(tag))
            {
                return PlayerPrefs.GetFloat(tag);
            }
            // -1 marks a level with no stored time, and SetLevelTime checks for it.
            return -1;
        }
        set
        {
            PlayerPrefs.SetFloat(LevelTimeTag + number, value);
            PlayerPrefs.Save();
        }
    }
    public void Load()
    {
        // Levels with no stored access value start closed.
        _access = (LevelAccessType)PlayerPrefs.GetInt(LevelAccessTag + number, (int)LevelAccessType.close);
        // Level 1 is forced open on its first load. The assignment goes through the setter, so the
        // change is also saved.
        if (number == 1 && access == LevelAccessType.close)
        {
            access = LevelAccessType.open;
        }
        _stars = PlayerPrefs.GetInt(LevelStarsTag + number, 0);
    }
}
