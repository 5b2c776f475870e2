/*
 * Checks that each DebugLog.Log call appends its message and a CRLF to the Text on DebugLog's own
 * GameObject, in call order.
 */
using UnityEngine;
using UnityEngine.UI;

public class DebugLogTests
{
    [Fact]
    public void LogAppendsALineToTheText()
    {
        var text = new GameObject("Log").AddComponent<Text>();
        text.gameObject.AddComponent<DebugLog>();
        DebugLog.Log("one");
        DebugLog.Log("two");
        Assert.Equal("one\r\ntwo\r\n", text.text);
    }
}
