/*
 * Mirrors a UI Toggle into the PlayerData sound setting and back.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundButton : MonoBehaviour
{
	Toggle toggle;

	private void Awake()
	{
		toggle = GetComponent<Toggle>();
	}

	void OnValueChanged(bool val)
	{
		PlayerData.isSound.val = toggle.isOn;
	}

    void Start()
	{
		toggle.isOn = PlayerData.isSound.val;
		// Subscribing after the initial assignment keeps that load from writing the value straight
		// back.
		toggle.onValueChanged.AddListener(OnValueChanged);
	}
}
