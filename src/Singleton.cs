using UnityEngine;

/// <summary>
/// The cached instance is filled lazily from the scene on first access, and is null when no object
/// of type T exists.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T instance
	{
		get
		{
			// if _instance null then try Find in scene
			if (_instance == null)
			{
				// A destroyed cached object compares equal to null under Unity rules, so the
				// lookup runs again after a scene change.
				_instance = FindObjectOfType(typeof(T)) as T;
			}

			return _instance;
		}
	}
}
