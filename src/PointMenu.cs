/*
 * A page dot that, when clicked, plays the button sound and scrolls the menu to the page matching
 * its own index.
 */
using UnityEngine;

public class PointMenu : MonoBehaviour
{
    public int number;
    public void OnClick()
    {
        SoundManager.Button();
        ScrollMenu.instance.SetPosition(number);
    }
}
