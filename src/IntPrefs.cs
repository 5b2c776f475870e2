/*
 * Caches an int backed by PlayerPrefs. It is read once, with a default, at construction, and each
 * set writes the value and saves it immediately.
 */
using UnityEngine;

public class IntPrefs
{
    int _val;
    string tag;
    public IntPrefs(string tag, int startValue)
    {
        this.tag = tag;
        _val = PlayerPrefs.GetInt(this.tag, startValue);
    }
    public int val
    {
        get => _val;
        set
        {
            _val = value;
            PlayerPrefs.SetInt(tag, value);
            PlayerPrefs.Save();
        }
    }
}
