using UnityEngine;

/// <summary>
/// 所有有单例的，不管是属于Manager还是不属于，都应该从这里继承
/// </summary>
/// <typeparam name="T"></typeparam>
public abstract class CommonBehaviour<T> : MonoBehaviour where T : MonoBehaviour
{
    /// <summary>
    /// Per closed type: each CommonBehaviour&lt;X&gt; has its own static slot, so different
    /// singletons never share this field.
    /// </summary>
    static T mInstance;
    static System.Action<T> mInstanceAccessOnce;


    /// <summary>
    /// override 的时候需要子类 base.awake()
    /// </summary>
    protected virtual void Awake()
    {
        // A second copy destroys its whole GameObject, not just this component, so keep singletons
        // on objects that carry nothing else needed.
        if (IsHaveInstance() && mInstance != this)
        {
            Debug.LogError("overlapping " + typeof(T) + " instance");
            Destroy(gameObject);
            return;
        }
        // The first Awake to run wins; subclasses that skip base.Awake() never register and leave
        // the slot empty.
        mInstance = GetComponent<T>();
    }
    public static void Access(System.Action<T> action)
    {
        if (!IsHaveInstance())
        {
            // The lookup result is cached, so later calls skip the search.
            mInstance = (T)FindObjectOfType(typeof(T));
            if (!IsHaveInstance())
            {
                Debug.LogError("missing " + typeof(T) + " instance");
                return;
            }
        }
        // A null action is swapped for a no-op so callers may pass null just to force the
        // lookup.
        if (action == null) action = (a) => { };
        action(mInstance);
    }
    public static T Access()
    {
        if (!IsHaveInstance())
        {
            // The lookup result is cached, so later calls skip the search.
            mInstance = (T)FindObjectOfType(typeof(T));
            if (!IsHaveInstance())
            {
                Debug.LogError("missing " + typeof(T) + " instance");
            }
        }
        return mInstance;
    }

    public static bool IsHaveInstance()
    {
        // Uses Unity's overloaded equality, so a destroyed component counts as no instance and a
        // later Access searches again.
        return mInstance != null;
    }
}
