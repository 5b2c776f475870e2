using UnityEngine;
using Zenject;

/// <summary>
/// While the finger is down, sends its move since the last frame as a touch signal, in world
/// space; the first move starts where it went down.
/// </summary>
public class TouchController : MonoBehaviour
{
    [Inject] SignalBus signalBus;
    Vector2 lastPos;

    void Update()
    {
        if (!Input.GetMouseButton(0))
        {
            return;
        }
        Vector2 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            lastPos = pos;
        }
        signalBus.Fire(new SignalTouch() { posA = lastPos, posB = pos });
        lastPos = pos;
    }
}
