/*
 * Keeps one live component of type T: Awake registers the first one and destroys the GameObject of
 * any later one, and Instance searches the scene when nothing is registered.
 */
using UnityEngine;

public class MyTools_GenericSingleton<T> : MonoBehaviour where T : Component
{
	private static T instance;

	public bool singletonDestroyOnLoad;
	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
			}
			return instance;
		}
	}


	public virtual void Awake()
	{
		if (instance == null || instance == this as T)
		{
			instance = this as T;

			// Only root objects are kept across scene loads, so a parented singleton unloads with
			// its scene.
			if (!singletonDestroyOnLoad && transform.parent == null)
			{
				DontDestroyOnLoad(gameObject);
			}
		}
		else
		{
			Destroy(gameObject);
		}
	}
}
