/*
 * Overrides the click handler to erase every PlayerPrefs key and value.
 */
using UnityEngine;

public class ResetData : ButtonClick
{
	public override void OnButtonClick()
    {
		PlayerPrefs.DeleteAll();
	}
}
