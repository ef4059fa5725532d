/*
 * Holds a debug-command flag on one persistent instance; the flag starts true and flips whenever
 * touch input 3 or the Z key fires in a frame.
 */
using UnityEngine;

[RequireComponent(typeof(DebugManager))]
public class ElnotecDebugManager : SingletonMonoBehaviour<ElnotecDebugManager> {

    public bool debugCommandFlag;

    private void Awake() {
        bool wasSingleton = SingletonMonoBehaviour<ElnotecDebugManager>.IsInitialized;
        base.Awake();
        // Kept across scene loads only if this Awake first set the instance; an
        // already-initialized singleton skips it.
        if (!wasSingleton && SingletonMonoBehaviour<ElnotecDebugManager>.IsInitialized) {
            DontDestroyOnLoad(this);
        }
    }

    private void Update()
    {
        // If both checks fire in the same frame, the flag toggles twice and ends unchanged.
        if(InputManager.IsTouch(3))
        {
            debugCommandFlag = !debugCommandFlag;
        }
        if(Input.GetKeyDown(KeyCode.Z))
        {
            debugCommandFlag = !debugCommandFlag;
        }
    }

    private void Start() {
        debugCommandFlag = true;
    }
}
