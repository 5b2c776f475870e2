/*
 * Caches a boolean backed by a PlayerPrefs int. A key that is not stored yet loads as true, and
 * each set writes 1 or 0.
 */
using UnityEngine;

public class BoolPrefs
{
    bool _val;
    string tag;
    public BoolPrefs(string tag)
    {
        this.tag = tag;
        _val = PlayerPrefs.GetInt(tag, 1) == 1;
    }
    public bool val
    {
        get => _val;
        set
        {
            _val = value;
            PlayerPrefs.SetInt(tag, value ? 1 : 0);
        }
    }
}
