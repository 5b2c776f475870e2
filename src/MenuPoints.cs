/*
 * Marks the current menu page with a row of dots. Awake collects the child Images and gives each
 * attached PointMenu its index. UpdateView colors the dot at the given step active and all the
 * others passive.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuPoints : Singleton<MenuPoints>
{
    public Color activeColor = Color.white;
    public Color passiveColor = Color.gray;
    Image[] points;

    void Awake()
    {
        // GetComponentsInChildren also returns an Image on this object itself, which would take
        // index 0 and shift the other indexes.
        points = transform.GetComponentsInChildren<Image>();

        for (int i = 0; i < points.Length; i++)
        {
            var pointMenu = points[i].GetComponent<PointMenu>();
            if (pointMenu != null)
            {
                pointMenu.number = i;
            }
        }
    }
    /// <summary>
    /// Показ черно-белых точек
    /// </summary>
    /// <param name="step">Шаг</param>
    public void UpdateView(int step)
    {
        // A step past the end lights the last dot; for example, step 7 with 5 dots lights dot 4. A
        // negative step leaves every dot passive.
        if (step >= points.Length)
        {
            step = points.Length - 1;
        }
        if (points != null && step < points.Length)
        {
            for (int i = 0; i < points.Length; i++)
            {
                if (i == step)
                {
                    points[i].color = activeColor;
                }
                else
                {
                    points[i].color = passiveColor;
                }
            }
        }
    }
}
