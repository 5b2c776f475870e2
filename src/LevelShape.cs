/*
 * Serializable record of one placed object: a prefab name under Resources/Prefabs and the
 * transform its instance should get. Clone instantiates the prefab, applies position, rotation and
 * local scale, activates the instance and returns it. It returns null when no prefab is found at
 * that path.
 */
using System;
using UnityEngine;

[Serializable]
public class LevelShape
{
    [SerializeField]
    public string prefabPath;
    [SerializeField]
    public Vector3 position;
    [SerializeField]
    public Quaternion rotation;
    [SerializeField]
    public Vector3 scale;

    public LevelShape()
    {
    }

    public GameObject Clone()
    {
        GameObject go = null;
        var prefab = Resources.Load("Prefabs/" + prefabPath);
        if (prefab != null)
        {
            go = UnityEngine.Object.Instantiate(prefab) as GameObject;
            go.transform.position = position;
            go.transform.rotation = rotation;
            go.transform.localScale = scale;
            go.SetActive(true);
        }
        return go;
    }
}
