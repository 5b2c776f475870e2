/*
 * Shows the first count yellow stars and hides the rest. For example, count 2 of 3 shows stars 0
 * and 1. Count 0 hides all stars, and a count above the array size shows every star.
 */
using UnityEngine;

public class StarsLevel : MonoBehaviour
{
    public GameObject[] yellowStars;
    public void SetStars(int count)
    {
        for (int i = 0; i < yellowStars.Length; i++)
        {
            if (i < count)
            {
                yellowStars[i].SetActive(true);
            }
            else
            {
                yellowStars[i].SetActive(false);
            }
        }
    }
}
