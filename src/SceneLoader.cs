/*
 * Loads and unloads Unity scenes through static helpers, either directly through SceneManager or
 * as two-phase asynchronous loads that stop short of activation so the caller decides when the new
 * scene appears. Each StartSceneLoad method takes the shared coroutineHost from one of the lazy
 * getters, starts one of the LoadSceneRoutine coroutines on it, and returns the resulting
 * Coroutine as a YieldInstruction that a caller's own coroutine can wait on. The routine polls
 * until the load reaches 0.9 progress, then passes onReady an action that enables activation. All
 * getters read and write the same static field, so whichever getter runs first decides whether the
 * host is hidden in the Hierarchy.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
#pragma warning disable 665

/// <summary>
/// Holds no instance state; every member is static, and coroutineHost is the only state shared
/// between calls.
/// </summary>
public class SceneLoader
{
    /// <summary>
    /// The one host that all getters return; it stays null until the first StartSceneLoad call.
    /// Unity overloads == for destroyed objects, so if the host's GameObject is destroyed this
    /// field compares equal to null and the next getter builds a new host.
    /// </summary>
    static MonoBehaviour coroutineHost;

    /// <summary>
    /// Empty component that exists only so the host GameObject has a MonoBehaviour instance.
    /// StartCoroutine is an instance method, and this static class has no instance of its own.
    /// </summary>
    private class CoroutineHostBehaviour : MonoBehaviour
    {
    }

    /// <summary>
    /// Lazily creates the host with HideInHierarchy on first access. A host already made by a
    /// visible getter is returned unchanged, because the flags are applied only at creation.
    /// </summary>
    static MonoBehaviour HiddenHost
    {
        get
        {
            // This uses Unity's overloaded null check, so it is true both before the first
            // creation and after the host object has been destroyed.
            if (coroutineHost == null)
            {
                GameObject hostObject = new GameObject();
                // Keeps the host alive across LoadSceneMode.Single loads. Without it, the scene
                // that holds the host would be unloaded when a Single load activates, and the host
                // and its coroutines would go with it.
                MonoBehaviour.DontDestroyOnLoad(hostObject);
                // HideInHierarchy only keeps the object out of the Hierarchy window. The object
                // still exists and still runs coroutines.
                hostObject.hideFlags = HideFlags.HideInHierarchy;
                // Storing the component in the shared field makes every later call to any getter
                // skip this creation block.
                coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
            }
            return coroutineHost;
        }
    }
    /// <summary>
    /// Works like HiddenHost but creates the object with HideFlags.None. If a hidden getter ran
    /// first, the host returned here stays hidden.
    /// </summary>
    private static MonoBehaviour GetVisibleHostA()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.None;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    /// <summary>
    /// Same lazy creation as GetVisibleHostA, sharing the same field, so both return one object.
    /// </summary>
    private static MonoBehaviour GetVisibleHostB()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.None;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    /// <summary>
    /// Same lazy creation as the other visible getters; it is used by StartSceneLoadHotel and
    /// StartSceneLoadKilo.
    /// </summary>
    private static MonoBehaviour GetVisibleHostC()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.None;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    /// <summary>
    /// Starts an asynchronous unload and discards the AsyncOperation, so the caller cannot wait for
    /// it; the scene is removed over later frames.
    /// </summary>
    public static void UnloadSceneAsyncByName(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Loads by Build Settings index in the default Single mode, so the new scene replaces all
    /// loaded scenes. Only objects marked DontDestroyOnLoad, such as the coroutine host, survive.
    /// </summary>
    public static void LoadSceneByIndex(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
    /// <summary>
    /// Same lazy creation as the other visible getters; it is used by StartSceneLoadAlphaD and
    /// StartSceneLoadUniform.
    /// </summary>
    private static MonoBehaviour GetVisibleHostD()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.None;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    /// <summary>
    /// Loads by scene name or path in the default Single mode, without waiting for a caller's
    /// signal before activation.
    /// </summary>
    public static void LoadSceneByName(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Same behaviour as LoadSceneByName: a blocking Single-mode load by name.
    /// </summary>
    public static void LoadSceneByNameAlt(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Fire-and-forget unload by name, like UnloadSceneAsyncByName.
    /// </summary>
    public static void UnloadSceneAsyncByNameAlt(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Hidden-host variant, used by StartSceneLoadLima and StartSceneLoadAlphaE.
    /// </summary>
    private static MonoBehaviour GetHiddenHostA()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.HideInHierarchy;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    /// <summary>
    /// Another fire-and-forget unload by name; no completion can be observed here.
    /// </summary>
    public static void UnloadSceneAsyncByNameBeta(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Single-mode load by name, with no activation hold.
    /// </summary>
    public static void LoadSceneByNameBeta(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Additive two-phase load: the new scene is added next to the loaded ones once the caller
    /// invokes the action given to onReady.
    /// </summary>
    public static YieldInstruction StartSceneLoadAlpha(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostF();
        // A caller can write yield return StartSceneLoadAlpha(name, cb) inside its own coroutine
        // and resume after the routine has called cb, which may come before the scene activates.
        return host.StartCoroutine(LoadSceneRoutineN(sceneName, LoadSceneMode.Additive, onReady));
    }
    /// <summary>
    /// Additive two-phase load run on the host returned by GetVisibleHostB.
    /// </summary>
    public static YieldInstruction StartSceneLoadBravo(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostB();
        return host.StartCoroutine(LoadSceneRoutineL(sceneName, LoadSceneMode.Additive, onReady));
    }
    /// <summary>
    /// Direct Single-mode load by name.
    /// </summary>
    public static void LoadSceneByNameGamma(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Two-phase load in the mode the caller passes in, started on the host from GetHiddenHostB.
    /// </summary>
    public static YieldInstruction StartSceneLoadCharlie(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetHiddenHostB();
        return host.StartCoroutine(LoadSceneRoutineN(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Direct Single-mode load by name.
    /// </summary>
    public static void LoadSceneByNameDelta(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Additive two-phase load started on the host from GetHiddenHostG.
    /// </summary>
    public static YieldInstruction StartSceneLoadDelta(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetHiddenHostG();
        return host.StartCoroutine(LoadSceneRoutineM(sceneName, LoadSceneMode.Additive, onReady));
    }
    /// <summary>
    /// Starts the async load, holds it before activation, waits for the hold point, and then gives
    /// the caller a one-line action that releases it. The coroutine ends right after onReady
    /// returns, while the scene may still be waiting.
    /// </summary>
    private static IEnumerator LoadSceneRoutineA(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        // With activation disabled, Unity stops the operation at progress 0.9 and keeps the scene
        // loaded but inactive until the flag becomes true again.
        operation.allowSceneActivation = false;
        // Checked once per frame. For example, a read of 0.45 yields again, and a read of 0.9 (the
        // value Unity holds at) fails the < 0.9f test and leaves the loop.
        while (operation.progress < 0.9f)
        {
            // Yielding null resumes the coroutine on the next frame, so the wait spreads over
            // frames instead of blocking.
            yield return null;
        }
        // onReady runs once, on the main thread inside the coroutine. A null onReady throws
        // NullReferenceException here, which leaves the scene loaded but never activated.
        onReady(() =>
        {
            // The closure captures operation, so the caller can call it at any later frame, for
            // example after a fade. Activation finishes over the following frames.
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Same two-phase routine as LoadSceneRoutineA; it is started by StartSceneLoadMike,
    /// StartSceneLoadAlphaE and StartSceneLoadAlphaD.
    /// </summary>
    private static IEnumerator LoadSceneRoutineB(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Fire-and-forget asynchronous unload by name.
    /// </summary>
    public static void UnloadSceneAsyncByNameGamma(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Always uses Single mode, so releasing activation replaces every loaded scene; the host
    /// survives through DontDestroyOnLoad.
    /// </summary>
    public static YieldInstruction StartSceneLoadEcho(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostG();
        return host.StartCoroutine(LoadSceneRoutineO(sceneName, LoadSceneMode.Single, onReady));
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetVisibleHostB host.
    /// </summary>
    public static YieldInstruction StartSceneLoadFoxtrot(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostB();
        return host.StartCoroutine(LoadSceneRoutineK(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetHiddenHostF host.
    /// </summary>
    public static YieldInstruction StartSceneLoadGolf(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetHiddenHostF();
        return host.StartCoroutine(LoadSceneRoutineC(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Visible-flag getter used by StartSceneLoadTango and StartSceneLoadVictor.
    /// </summary>
    private static MonoBehaviour GetVisibleHostE()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.None;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    /// <summary>
    /// Same hold-at-0.9 routine; it is started by StartSceneLoadGolf and StartSceneLoadNovember.
    /// </summary>
    private static IEnumerator LoadSceneRoutineC(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Same hold-at-0.9 routine, started by StartSceneLoadAlphaC in Single mode.
    /// </summary>
    private static IEnumerator LoadSceneRoutineD(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Fire-and-forget unload by name.
    /// </summary>
    public static void UnloadSceneAsyncByNameDelta(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetVisibleHostC host.
    /// </summary>
    public static YieldInstruction StartSceneLoadHotel(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostC();
        return host.StartCoroutine(LoadSceneRoutineA(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Fire-and-forget unload by name.
    /// </summary>
    public static void UnloadSceneAsyncByNameEpsilon(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Blocking Single-mode load by name.
    /// </summary>
    public static void LoadSceneByNameEpsilon(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Single-mode load by Build Settings index.
    /// </summary>
    public static void LoadSceneByIndexAlt(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
    /// <summary>
    /// Blocking Single-mode load by name.
    /// </summary>
    public static void LoadSceneByNameZeta(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Hidden-flag getter used by StartSceneLoadCharlie and StartSceneLoadAlphaC.
    /// </summary>
    private static MonoBehaviour GetHiddenHostB()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.HideInHierarchy;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    /// <summary>
    /// Same hold-at-0.9 routine, started by StartSceneLoadAlphaB.
    /// </summary>
    private static IEnumerator LoadSceneRoutineE(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Same hold-at-0.9 routine, started by StartSceneLoadPapa and StartSceneLoadWhiskey through
    /// the HiddenHost property.
    /// </summary>
    private static IEnumerator LoadSceneRoutineF(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Visible-flag getter used by StartSceneLoadAlpha and StartSceneLoadYankee.
    /// </summary>
    private static MonoBehaviour GetVisibleHostF()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.None;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    /// <summary>
    /// Same hold-at-0.9 routine, started by StartSceneLoadOscar in Additive mode.
    /// </summary>
    private static IEnumerator LoadSceneRoutineG(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Fire-and-forget unload by name.
    /// </summary>
    public static void UnloadSceneAsyncByNameEta(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Single-mode load by index.
    /// </summary>
    public static void LoadSceneByIndexGamma(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
    /// <summary>
    /// Single-mode two-phase load on the GetHiddenHostF host; the old scenes stay until the caller
    /// releases activation.
    /// </summary>
    public static YieldInstruction StartSceneLoadIndia(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetHiddenHostF();
        return host.StartCoroutine(LoadSceneRoutineO(sceneName, LoadSceneMode.Single, onReady));
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetHiddenHostD host.
    /// </summary>
    public static YieldInstruction StartSceneLoadJuliet(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetHiddenHostD();
        return host.StartCoroutine(LoadSceneRoutineJ(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetVisibleHostC host.
    /// </summary>
    public static YieldInstruction StartSceneLoadKilo(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostC();
        return host.StartCoroutine(LoadSceneRoutineH(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetHiddenHostA host.
    /// </summary>
    public static YieldInstruction StartSceneLoadLima(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetHiddenHostA();
        return host.StartCoroutine(LoadSceneRoutineK(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetVisibleHostB host.
    /// </summary>
    public static YieldInstruction StartSceneLoadMike(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostB();
        return host.StartCoroutine(LoadSceneRoutineB(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Hidden-flag getter used by StartSceneLoadOscar.
    /// </summary>
    private static MonoBehaviour GetHiddenHostC()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.HideInHierarchy;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    /// <summary>
    /// Additive two-phase load on the GetVisibleHostA host.
    /// </summary>
    public static YieldInstruction StartSceneLoadNovember(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostA();
        return host.StartCoroutine(LoadSceneRoutineC(sceneName, LoadSceneMode.Additive, onReady));
    }
    /// <summary>
    /// Blocking Single-mode load by name.
    /// </summary>
    public static void LoadSceneByNameEta(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    public static void LoadSceneByNameTheta(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Fire-and-forget unload by name.
    /// </summary>
    public static void UnloadSceneAsyncByNameZeta(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Visible-flag getter used by StartSceneLoadEcho.
    /// </summary>
    private static MonoBehaviour GetVisibleHostG()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.None;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    /// <summary>
    /// Additive two-phase load on the GetHiddenHostC host.
    /// </summary>
    public static YieldInstruction StartSceneLoadOscar(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetHiddenHostC();
        return host.StartCoroutine(LoadSceneRoutineG(sceneName, LoadSceneMode.Additive, onReady));
    }
    /// <summary>
    /// Single-mode load by index.
    /// </summary>
    public static void LoadSceneByIndexBeta(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
    /// <summary>
    /// Goes through the HiddenHost property rather than a getter method. The result is the same
    /// shared host.
    /// </summary>
    public static YieldInstruction StartSceneLoadPapa(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = HiddenHost;
        return host.StartCoroutine(LoadSceneRoutineF(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Blocking Single-mode load by name.
    /// </summary>
    public static void LoadSceneByNameSigma(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Visible-flag getter used by StartSceneLoadQuebec, StartSceneLoadSierra and
    /// StartSceneLoadAlphaB.
    /// </summary>
    private static MonoBehaviour GetVisibleHostH()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.None;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    public static void LoadSceneByNameKappa(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetVisibleHostH host.
    /// </summary>
    public static YieldInstruction StartSceneLoadQuebec(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostH();
        return host.StartCoroutine(LoadSceneRoutineJ(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Same hold-at-0.9 routine, started by StartSceneLoadKilo.
    /// </summary>
    private static IEnumerator LoadSceneRoutineH(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetVisibleHostB host.
    /// </summary>
    public static YieldInstruction StartSceneLoadRomeo(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostB();
        return host.StartCoroutine(LoadSceneRoutineK(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetVisibleHostH host.
    /// </summary>
    public static YieldInstruction StartSceneLoadSierra(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostH();
        return host.StartCoroutine(LoadSceneRoutineA(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Single-mode load by index.
    /// </summary>
    public static void LoadSceneByIndexLambda(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
    /// <summary>
    /// Hidden-flag getter used by StartSceneLoadJuliet.
    /// </summary>
    private static MonoBehaviour GetHiddenHostD()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.HideInHierarchy;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    /// <summary>
    /// Fire-and-forget unload by name.
    /// </summary>
    public static void UnloadSceneAsyncByNameMu(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Hidden-flag getter used by StartSceneLoadZulu.
    /// </summary>
    private static MonoBehaviour GetHiddenHostE()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.HideInHierarchy;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    public static void LoadSceneByIndexDelta(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetHiddenHostA host.
    /// </summary>
    public static YieldInstruction StartSceneLoadAlphaE(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetHiddenHostA();
        return host.StartCoroutine(LoadSceneRoutineB(sceneName, loadMode, onReady));
    }
    public static void LoadSceneByNameIota(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    public static void UnloadSceneAsyncByNameTheta(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Single-mode two-phase load on the GetVisibleHostH host.
    /// </summary>
    public static YieldInstruction StartSceneLoadAlphaB(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostH();
        return host.StartCoroutine(LoadSceneRoutineE(sceneName, LoadSceneMode.Single, onReady));
    }
    public static void UnloadSceneAsyncByNameIota(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    public static void LoadSceneByIndexEpsilon(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetVisibleHostD host.
    /// </summary>
    public static YieldInstruction StartSceneLoadAlphaD(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostD();
        return host.StartCoroutine(LoadSceneRoutineB(sceneName, loadMode, onReady));
    }
    public static void LoadSceneByNameLambda(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Single-mode two-phase load on the GetHiddenHostB host.
    /// </summary>
    public static YieldInstruction StartSceneLoadAlphaC(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetHiddenHostB();
        return host.StartCoroutine(LoadSceneRoutineD(sceneName, LoadSceneMode.Single, onReady));
    }
    public static void LoadSceneByIndexZeta(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
    public static void LoadSceneByIndexEta(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
    /// <summary>
    /// Same hold-at-0.9 routine, started by StartSceneLoadVictor.
    /// </summary>
    private static IEnumerator LoadSceneRoutineI(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    public static void LoadSceneByIndexTheta(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
    public static void LoadSceneByNameMu(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Single-mode two-phase load on the HiddenHost property's host.
    /// </summary>
    public static YieldInstruction StartSceneLoadWhiskey(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = HiddenHost;
        return host.StartCoroutine(LoadSceneRoutineF(sceneName, LoadSceneMode.Single, onReady));
    }
    public static void LoadSceneByIndexIota(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
    /// <summary>
    /// Additive two-phase load on the GetHiddenHostF host.
    /// </summary>
    public static YieldInstruction StartSceneLoadXray(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetHiddenHostF();
        return host.StartCoroutine(LoadSceneRoutineM(sceneName, LoadSceneMode.Additive, onReady));
    }
    public static void LoadSceneByNameNu(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Additive two-phase load on the GetVisibleHostF host.
    /// </summary>
    public static YieldInstruction StartSceneLoadYankee(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostF();
        return host.StartCoroutine(LoadSceneRoutineP(sceneName, LoadSceneMode.Additive, onReady));
    }
    public static void LoadSceneByNameXi(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    public static void LoadSceneByNameOmicron(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
    /// <summary>
    /// Same hold-at-0.9 routine, started by StartSceneLoadJuliet and StartSceneLoadQuebec.
    /// </summary>
    private static IEnumerator LoadSceneRoutineJ(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Fire-and-forget unload by name.
    /// </summary>
    public static void UnloadSceneAsyncByNameKappa(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    public static void UnloadSceneAsyncByNameLambda(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Same hold-at-0.9 routine, started by StartSceneLoadFoxtrot, StartSceneLoadLima,
    /// StartSceneLoadRomeo and StartSceneLoadUniform.
    /// </summary>
    private static IEnumerator LoadSceneRoutineK(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Hidden-flag getter used by StartSceneLoadGolf, StartSceneLoadIndia and StartSceneLoadXray.
    /// </summary>
    private static MonoBehaviour GetHiddenHostF()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.HideInHierarchy;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    /// <summary>
    /// Additive two-phase load on the GetHiddenHostE host.
    /// </summary>
    public static YieldInstruction StartSceneLoadZulu(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetHiddenHostE();
        return host.StartCoroutine(LoadSceneRoutineA(sceneName, LoadSceneMode.Additive, onReady));
    }
    public static void UnloadSceneAsyncByNameNu(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Same hold-at-0.9 routine, started by StartSceneLoadBravo.
    /// </summary>
    private static IEnumerator LoadSceneRoutineL(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Hidden-flag getter used by StartSceneLoadDelta.
    /// </summary>
    private static MonoBehaviour GetHiddenHostG()
    {
        if (coroutineHost == null)
        {
            GameObject hostObject = new GameObject();
            MonoBehaviour.DontDestroyOnLoad(hostObject);
            hostObject.hideFlags = HideFlags.HideInHierarchy;
            coroutineHost = hostObject.AddComponent<CoroutineHostBehaviour>();
        }
        return coroutineHost;
    }
    /// <summary>
    /// Same hold-at-0.9 routine, started by StartSceneLoadDelta and StartSceneLoadXray.
    /// </summary>
    private static IEnumerator LoadSceneRoutineM(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    public static void UnloadSceneAsyncByNameXi(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    public static void UnloadSceneAsyncByNameOmicron(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Same hold-at-0.9 routine, started by StartSceneLoadAlpha and StartSceneLoadCharlie.
    /// </summary>
    private static IEnumerator LoadSceneRoutineN(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetVisibleHostE host.
    /// </summary>
    public static YieldInstruction StartSceneLoadTango(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostE();
        return host.StartCoroutine(LoadSceneRoutineP(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Single-mode two-phase load on the GetVisibleHostD host.
    /// </summary>
    public static YieldInstruction StartSceneLoadUniform(string sceneName, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostD();
        return host.StartCoroutine(LoadSceneRoutineK(sceneName, LoadSceneMode.Single, onReady));
    }
    public static void LoadSceneByIndexKappa(int sceneIndex)
    {
        SceneManager.LoadScene(sceneIndex);
    }
    /// <summary>
    /// Two-phase load in the caller's mode on the GetVisibleHostE host.
    /// </summary>
    public static YieldInstruction StartSceneLoadVictor(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        MonoBehaviour host;
        host = GetVisibleHostE();
        return host.StartCoroutine(LoadSceneRoutineI(sceneName, loadMode, onReady));
    }
    /// <summary>
    /// Same hold-at-0.9 routine, started in Single mode by StartSceneLoadEcho and
    /// StartSceneLoadIndia.
    /// </summary>
    private static IEnumerator LoadSceneRoutineO(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Same hold-at-0.9 routine, started by StartSceneLoadYankee and StartSceneLoadTango.
    /// </summary>
    private static IEnumerator LoadSceneRoutineP(string sceneName, LoadSceneMode loadMode, Action<Action> onReady)
    {
        var operation = SceneManager.LoadSceneAsync(sceneName, loadMode);
        operation.allowSceneActivation = false;
        while (operation.progress < 0.9f)
        {
            yield return null;
        }
        onReady(() =>
        {
            operation.allowSceneActivation = true;
        });
    }
    /// <summary>
    /// Fire-and-forget unload by name.
    /// </summary>
    public static void UnloadSceneAsyncByNamePi(string sceneName)
    {
        SceneManager.UnloadSceneAsync(sceneName);
    }
    /// <summary>
    /// Blocking Single-mode load by name.
    /// </summary>
    public static void LoadSceneByNameRho(string sceneName)
    {
        SceneManager.LoadScene(sceneName);
    }
}
#pragma warning restore 665
