/*
 * Drives one level button of the current pack. Setting the number updates the label. UpdateView
 * reads the level's access and shows the button as open, locked, or done with its stars. OnLevel,
 * for any level that is not closed, makes it both the current and the last opened level, then
 * loads PlayScene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class LevelsUI : MonoBehaviour
{
    int _levelNumber;
    public GameObject doneIco;
    public StarsLevel stars;
    public GameObject levelText;

    public static string eOnClickLockedLevel = "eOnClickLockedLevel";
    public static string eOnUpdateLevelIco = "eOnUpdateLevelIco";

    public int levelNumber
    {
        get => _levelNumber;
        set
        {
            _levelNumber = value;
            // The label is the first TMP_Text found under this object.
            GetComponentInChildren<TMP_Text>().text = _levelNumber.ToString();
        }
    }
    void UpdateView()
    {
        var btn = GetComponent<Selectable>();
        GetComponentInChildren<TMP_Text>().text = levelNumber.ToString();

        // Access is looked up by the 1-based number within the pack, so levelNumber must lie
        // between 1 and the pack's slot count.
        var levelAccess = GameManager.curLevelsPack.GetLevelAccess(levelNumber);
        switch (levelAccess)
        {
            case LevelAccessType.open:
                doneIco.SetActive(false);
                levelText.SetActive(true);
                stars.gameObject.SetActive(false);
                btn.interactable = true;
                break;
            // A closed level hides its number and disables the button, so only open or done levels
            // can be clicked.
            case LevelAccessType.close:
                stars.gameObject.SetActive(false);
                levelText.SetActive(false);
                doneIco.SetActive(false);
                btn.interactable = false;
                break;
            case LevelAccessType.done:
                doneIco.SetActive(true);
                btn.interactable = true;
                levelText.SetActive(true);
                stars.gameObject.SetActive(true);
                // Stars are shown only for done levels, using the best count saved for that level.
                stars.SetStars(GameManager.curLevelsPack.GetLevelStars(levelNumber));
                break;
        }
    }
    void OnUpdate(object arg)
    {
        UpdateView();
    }
    void Start()
    {
        UpdateView();
    }

    public void OnLevel()
    {
        if (GameManager.curLevelsPack.GetLevelAccess(levelNumber) != LevelAccessType.close)
        {

            // IntPrefs saves both values to PlayerPrefs immediately, before the scene changes.
            GameManager.curLevelsPack.curLocalLevel.val = levelNumber;
            GameManager.curLevelsPack.lastOpenedLevel.val = levelNumber;

            SceneManager.LoadScene("PlayScene");
            // SoundManager persists across scene loads, and LoadScene finishes on a later frame,
            // so the click sound still plays.
            SoundManager.Button();
        }
    }

    private void OnDestroy()
    {
    }
}
