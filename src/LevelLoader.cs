/*
 * Instantiates a level from a GameLevel asset in Resources, either by number under Levels/Level or
 * by a full resource path. ClearLevel removes every object tagged LevelFigure or Metaball_liquid.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour
{
    public static void LoadLevel(int levelNumber)
    {
        // The asset must exist under Resources and be a GameLevel; otherwise level is null.
        var level = Resources.Load("Levels/Level" + levelNumber) as GameLevel;
        foreach (var item in level.levelShapes)
        {
            item.Clone();
        }
    }
    public static void LoadLevel(string levelname)
    {
        var level = Resources.Load(levelname) as GameLevel;
        foreach (var item in level.levelShapes)
        {
            item.Clone();
        }
    }

    public static void ClearLevel()
    {
        var go = GameObject.FindGameObjectsWithTag("LevelFigure");
        foreach (var item in go)
        {
            // DestroyImmediate removes the objects at once rather than at the end of the frame, so
            // a level loaded right after this does not find the old objects by tag.
            DestroyImmediate(item);
        }

        go = GameObject.FindGameObjectsWithTag("Metaball_liquid");
        foreach (var item in go)
        {
            DestroyImmediate(item);
        }
    }
}
