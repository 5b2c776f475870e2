/*
 * Labels the play button with the last played level, and on click loads PlayScene and plays the
 * button sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class StartPlayButton : MonoBehaviour
{
	public TMP_Text playLevelText;

    private void Start()
    {
		playLevelText.text = "(Level " + PlayerData.LastPlayedLevel() + ")";
    }

    public void OnButtonClick()
	{
		SceneManager.LoadScene("PlayScene");
		SoundManager.Button();
	}
}
