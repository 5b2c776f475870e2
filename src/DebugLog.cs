/*
 * Appends a line to a Text on the scene's DebugLog object and reassigns the whole accumulated log,
 * so the Text shows every line logged since the object loaded.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugLog : Singleton<DebugLog>
{
    Text log;
    string logData = string.Empty;
    void Awake()
    {
        log = GetComponent<Text>();
    }

    public static void Log(string data)
    {
        instance.logData += data + "\r\n";
        instance.log.text = instance.logData;
    }
}
