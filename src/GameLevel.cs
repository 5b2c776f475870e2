/*
 * Snapshots the current scene into a ScriptableObject level asset. Build finds the objects tagged
 * LevelFigure and Metaball_liquid and stores each one as a LevelShape, using the object's name as
 * the prefab path and copying its transform. Figures come first and liquids follow, in one array
 * sized to hold both.
 */
using UnityEngine;

public class GameLevel : ScriptableObject
{
    public LevelShape[] levelShapes;

    public GameLevel()
    {
    }

    /// <summary>
    /// The object's name is later loaded as Resources path "Prefabs/" + name, so it must match a
    /// prefab's name there.
    /// </summary>
    LevelShape ToShape(GameObject go)
    {
        var levelShape = new LevelShape()
        {
            prefabPath = go.name,
            position = go.transform.position,
            rotation = go.transform.rotation,
            scale = go.transform.localScale
        };
        return levelShape;
    }

    public void Build()
    {
        var figures = GameObject.FindGameObjectsWithTag("LevelFigure");
        var liquids = GameObject.FindGameObjectsWithTag("Metaball_liquid");
        levelShapes = new LevelShape[figures.Length + liquids.Length];

        int i;
        for (i = 0; i < figures.Length; i++)
        {

            levelShapes[i] = ToShape(figures[i]);
        }

        // i carries on from the figure count, so liquids fill the remaining slots. For example, 3
        // figures and 2 liquids put the liquids at indexes 3 and 4.
        for (int j = 0; i < levelShapes.Length; i++, j++)
        {
            levelShapes[i] = ToShape(liquids[j]);
        }
    }
}
