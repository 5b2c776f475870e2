/*
 * Base component that sends its sibling Button's clicks to a virtual handler. The handler is empty
 * here, so subclasses override it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonClick : MonoBehaviour
{
    Button button;
    void Start()
    {
        button = GetComponent<Button>();
        button.onClick.AddListener(OnButtonClick);
    }

    public virtual void OnButtonClick()
    {
    }
}
