/*
 * Keeps one shared component of type T: Instance searches the scene once and caches the result,
 * Awake destroys the object of any duplicate, and OnDestroy clears the cache so the next read
 * searches again.
 */
using UnityEngine;

/// <summary>
/// Singleton mono behaviour.
/// </summary>
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T CachedInstance;

    public static Object WrapToInstantiate(Object prefab)
    {
        return Object.Instantiate(prefab);
    }

    public static Object WrapToInstantiate(Object prefab, Vector3 position, Quaternion rotation)
    {
        return Object.Instantiate(prefab, position, rotation);
    }

    public static T Instance
    {
        get
        {
            // Unity's null check is also true for destroyed objects, so a stale cache triggers a
            // new search.
            if (CachedInstance == null)
            {
                CachedInstance = (T)FindObjectOfType(typeof(T));
                if (CachedInstance == null)
                {
                    Debug.LogError(typeof(T) + " is nothing");
                }
            }
            return CachedInstance;
        }
    }

    public static bool IsInitialized
    {
        get
        {
            // Reads the cache only, without searching.
            if (null != CachedInstance)  { return true; }
            return false;
        }
    }

    protected virtual void OnDestroy()
    {
        if (this == Instance)
        {
            CachedInstance = null;
        }
    }

    protected virtual void Awake()
    {
        EnforceSingleton();
    }

    protected bool EnforceSingleton()
    {
		if (this == Instance) { return true; }
		// Removes the whole GameObject, not only this component.
		GameObject.Destroy(this.gameObject);
		return false;
    }
}
