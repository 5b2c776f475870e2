/*
 * Plays the button sound, then loads the scene named LevelsScene when pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelsButton : MonoBehaviour
{
	public void OnButton()
	{
		SoundManager.Button();
		SceneManager.LoadScene("LevelsScene");
	}
}
