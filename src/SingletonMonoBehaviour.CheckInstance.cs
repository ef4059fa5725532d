/*
 * Generic singleton base for MonoBehaviours. Instance returns the registered T, finding one in the
 * scene on first use and logging an error if there is none. Awake keeps the first instance and
 * destroys the GameObject of any later one.
 */
using UnityEngine;
public class SingletonMonoBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T IsInitialized;

    static public T Instance
    {
        get
        {
            if (IsInitialized == null)
            {
                IsInitialized = (T)FindObjectOfType(typeof(T));
                if (IsInitialized == null)
                {
                    Debug.LogError(typeof(T) + "is nothing");
                }
            }

            return IsInitialized;
        }
    }

    protected virtual void Awake()
    {
        CheckInstance();
    }

    protected bool CheckInstance()
    {
        if (IsInitialized == null)
        {
            IsInitialized = (T)this;
            return true;
        }
        else if (Instance == this)
        {
            return true;
        }
        Destroy(this.gameObject);
        return false;
    }
}
