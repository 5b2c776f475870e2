/*
 * Numbers every child LevelsUI 1, 2, 3 and so on in hierarchy order, in edit mode as well. Each
 * assignment also updates that button's label.
 */
using UnityEngine;

[ExecuteInEditMode]
public class LevelsScreens : MonoBehaviour
{
    void Awake()
    {
        var levelsBtn = GetComponentsInChildren<LevelsUI>();
        int i = 1;
        foreach (var item in levelsBtn)
        {
            item.levelNumber = i;
            i++;
        }
    }
}
