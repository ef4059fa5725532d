using UnityEngine;

// 常駐オブジェクトの保持 (one kept instance of T, made on first use and kept across scenes)
public static class SingletonPrefibHolder<T> where T : Component
{
	private static T s_Instance;

	public static T Instance
	{
		get
		{
			if (s_Instance == null)
			{
				s_Instance = new GameObject(typeof(T).Name).AddComponent<T>();
				Object.DontDestroyOnLoad(s_Instance.gameObject);
			}
			return s_Instance;
		}
	}
}
