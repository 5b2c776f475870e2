using TMPro;
using UnityEngine;

public class LevelsProgress : MonoBehaviour
{
	public TMP_Text progressText;

    private void Start()
    {
		// Shows completed count over total levels, e.g. "Level 3/40".
		progressText.text = "Level " + PlayerData.CompletedLevels() + "/" + PlayerData.LevelsCount();
	}
}
