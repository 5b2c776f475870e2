using TMPro;
using UnityEngine;

public class LevelsProgress : MonoBehaviour
{
	public TMP_Text progressText;

    private void Start()
    {
		// Shows completed count over total levels, e.g. "Level 3/20".
		progressText.text = "Level " + PlayerData.CompletedLevels().ToString() + "/" + PlayerData.LevelsCount().ToString();
	}
}
