/*
 * Gives lazy access to one T: Instance reuses a scene object of type T, or creates a persistent
 * one named after the type.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T s_Instance;
	private static bool s_IsDestroyed;

	public static T Instance
	{
		get
		{
			if (s_IsDestroyed)
			{
				return default(T);
			}

			if (s_Instance == null)
			{
				s_Instance = FindObjectOfType(typeof(T)) as T;
				if (s_Instance == null)
				{
					var obj = new GameObject(typeof(T).Name);

					DontDestroyOnLoad(obj);
					s_Instance = obj.AddComponent(typeof(T)) as T;
				}
			}

			return s_Instance;
		}
	}

	/// <summary>
	/// Sets s_IsDestroyed, after which Instance returns null for T, since the flag is never
	/// cleared.
	/// </summary>
	protected virtual void OnDestroy()
	{
		if (s_Instance)
		{
			Destroy(s_Instance);
		}
		s_Instance = null;
		s_IsDestroyed = true;
	}
}
