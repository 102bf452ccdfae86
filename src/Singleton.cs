using UnityEngine;

/// <summary>
/// The one live T: found in the scene, or made on a new object on first use and kept across scene
/// loads. Read inside the Awake that making it triggers, Instance finds that same object.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T _instance;

	public static T Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = (T) FindObjectOfType(typeof(T));
				if (_instance == null)
				{
					GameObject singleton = new GameObject(typeof(T).ToString());
					_instance = singleton.AddComponent<T>();
					DontDestroyOnLoad(singleton);
				}
			}
			return _instance;
		}
	}
}

public static class ComponentExtensions
{
	/// <summary>
	/// The T on the same object, added if it is missing.
	/// </summary>
	public static T GetOrAddComponent<T>(this Component child) where T : Component
	{
		T result = child.GetComponent<T>();
		if (result == null)
		{
			result = child.gameObject.AddComponent<T>();
		}
		return result;
	}
}
