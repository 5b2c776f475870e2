using UnityEngine;

/// <summary>
/// A finger move on screen: posA is where the finger was, posB where it is now, in world space.
/// </summary>
public class SignalTouch
{
    public Vector2 posA;
    public Vector2 posB;
}
