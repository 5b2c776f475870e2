/*
 * Pages a horizontal ScrollRect between equally spaced menu sheets. Each sheet is one child of
 * menuContainer and sits at normalized position page × menuStep. Start measures the sheets, resets
 * to page 0, then jumps to the sheet holding the last opened level. Arrows, dots and drag release
 * all snap through GotoFixPosition, which also refreshes the arrows and the page dots. Arrow and
 * dot moves stop running coroutines first, so an earlier snap does not keep pulling the view.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

[RequireComponent(typeof(ScrollRect))]
public class ScrollMenu : Singleton<ScrollMenu>
{
    ScrollRect scroll;
    public Button buttonLeft;
    public Button buttonRight;

    public GameObject menuContainer;

    public float menuStep;
    public int curMenu;
    public int countMenu = 5;

    public MenuPoints mpoints;
    public float pos;

    int levelsPerSheet = 20;

    void Awake()
    {
        // Makes the first pack current during Awake, before the Start methods that read
        // GameManager.curLevelsPack.
        GameManager.OnPack(0);
    }

    void OnApplicationQuit()
    {
    }

    void Start()
    {
        scroll = GetComponent<ScrollRect>();
        countMenu = menuContainer.transform.childCount;
        // Normalized distance between pages. For example, 5 pages give 1 / 4 = 0.25.
        menuStep = 1f / (countMenu - 1f);
        scroll.horizontalNormalizedPosition = 0;
        UpdateButtons(0);

        ShowLastOpenedLevel();
    }

    /// <summary>
    /// Page index from a 0-based level. For example, with 20 per page, levels 0 to 19 give page 0.
    /// </summary>
    int GetSheetByLastLevel(int level)
    {
        return level / levelsPerSheet;
    }
    void ShowLastOpenedLevel()
    {
        int lastLevel = GameManager.curLevelsPack.GetLastOpenedLevel();
        // Level numbers are 1-based and each sheet holds levelsPerSheet levels, so subtracting 1
        // maps level 20 to sheet 0 and level 21 to sheet 1.
        var sheet = GetSheetByLastLevel(lastLevel - 1);

        // isMove is false, so the view jumps to the sheet without animating.
        StartCoroutine(GotoFixPosition(sheet,false));
    }
    int GetStepByPos()
    {
        // Truncates the position to a page index, then moves one page up or down if the position
        // lies more than half a step from that page, staying within 0 and countMenu - 1. For
        // example, with menuStep 0.25 and position 0.4, truncation gives 1 (at 0.25). Since 0.4 >
        // 0.375, the result is step 2.
        int step = (int)(scroll.horizontalNormalizedPosition / menuStep);
        float fixPos = step * menuStep;
        if (scroll.horizontalNormalizedPosition > fixPos + menuStep / 2f)
        {
            if (step < countMenu - 1)
            {
                step++;
            }
        }
        else
        {
            if (scroll.horizontalNormalizedPosition < fixPos - menuStep / 2f)
            {
                if (step > 0)
                {
                    step--;
                }
            }
        }
        return step;
    }

    /// <summary>
    /// Update buttons prev/next, show black-white points
    /// </summary>
    /// <param name="step">Menu order index</param>
    void UpdateButtons(int step)
    {
        // The left arrow is disabled on the first page, the right arrow on the last page, and both
        // are enabled in between.
        if (step == 0)
        {
            buttonLeft.interactable = false;
            buttonRight.interactable = true;
        }
        else
        {
            if (step == countMenu - 1)
            {
                buttonLeft.interactable = true;
                buttonRight.interactable = false;
            }
            else
            {
                buttonLeft.interactable = true;
                buttonRight.interactable = true;
            }
        }
        if (mpoints != null)
        {
            mpoints.UpdateView(step);
        }
    }

    /// <summary>
    /// Automove to fix position
    /// </summary>
    /// <param name="step">Menu order index</param>
    IEnumerator GotoFixPosition(int step,bool isMove=true)
    {
        Debug.Log("GotoFixPosition");
        float fixPosition = step * menuStep;
        UpdateButtons(step);
        if (isMove)
        {
            float dt = 0f;
            while (dt < 1f)
            {

                // Each frame lerps from the current position with a factor that grows with elapsed
                // time, so the motion speeds up toward the target over about one second. The line
                // after the loop then sets the exact position.
                scroll.horizontalNormalizedPosition = Mathf.Lerp(scroll.horizontalNormalizedPosition, fixPosition, dt);
                dt += Time.deltaTime;
                yield return 0;
            }
        }
        scroll.horizontalNormalizedPosition = fixPosition;
    }
    /// <summary>
    /// set Menu Position on demand
    /// </summary>
    /// <param name="step">Menu order index</param>
    public void SetPosition(int step)
    {
        // Stops an earlier snap so two coroutines do not both move the position.
        StopAllCoroutines();
        StartCoroutine(GotoFixPosition(step));
    }

    public void OnDrag(bool isDrag)
    {
        if (isDrag)
        {
            // Dragging cancels any snap in progress; releasing snaps to the nearest page.
            StopAllCoroutines();
        }
        else
        {
            StartCoroutine(GotoFixPosition(GetStepByPos()));
        }
    }

    public void OnButtonLeft()
    {
        // Starts from the page nearest the current position, so pressing during a snap moves
        // relative to where the view is now.
        int step = GetStepByPos();
        if (step > 0)
        {
            step--;
            StopAllCoroutines();
            StartCoroutine(GotoFixPosition(step));
            SoundManager.Button();
        }
    }

    public void OnButtonRight()
    {
        int step = GetStepByPos();

        if (step < countMenu - 1)
        {
            step++;
            StopAllCoroutines();
            StartCoroutine(GotoFixPosition(step));
            SoundManager.Button();
        }
    }
    public void OnButtonBack()
    {
        SoundManager.Button();
        SceneManager.LoadScene("StartScene");
    }
}
