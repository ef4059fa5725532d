// Stand-in for the Unity engine (plain, nothing is drawn): the frame driver the host calls, its settings,
// and the life cycle (Awake/OnEnable/Start/Update/LateUpdate/OnDisable/OnDestroy, SendMessage, coroutines, Destroy).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.StandIn
{
    public static partial class Engine
    {
        // ---- settings the host sets ----
        public static float FrameTime = 1f / 30f;
        public static string DataFolder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "standin-data");
        public static RuntimePlatform Platform = RuntimePlatform.Android;
        public static string ServerBaseUrl;                       // every WWW/UnityWebRequest goes here, keeping path + query
        public static Func<string, IEnumerable<GameObject>> SceneTable;  // builds a scene's root objects by name
        public static List<string> BuildScenes = new();           // scene names by build index
        public static readonly Dictionary<string, Type> PrefabAliases = new(); // Resources path (or last segment, or "start*") -> component type
        public static Func<string, bool> ArtPath;                 // set by the host: whether an untyped Resources path with no file is a picture
        public static int FillDepth = 3;                          // depth of serialized-field filling
        public static double NetworkTimeoutSeconds = 60;          // real time the frame driver waits for an answer
        public static bool DebugBuild;                            // Debug.isDebugBuild
        public static int ScreenWidth = 1334, ScreenHeight = 750;
        public static SystemLanguage Language = SystemLanguage.Japanese;
        public static NetworkReachability Reachability = NetworkReachability.ReachableViaLocalAreaNetwork;

        // ---- what the scripts asked of the device (for the host/tests to read) ----
        public static readonly List<string> OpenedUrls = new(), ExternalCalls = new(), AndroidCalls = new();
        public static bool QuitRequested;
        public static int Vibrations;
        public static TouchScreenKeyboard Keyboard;               // the soft keyboard last opened

        /// <summary>Types into the open soft keyboard and closes it (confirmed, or canceled).</summary>
        public static void KeyboardClose(string text, bool canceled = false)
        {
            if (Keyboard == null) return;
            Keyboard.text = text; Keyboard.wasCanceled = canceled; Keyboard.done = true; Keyboard.active = false;
        }

        /// <summary>For tests: destroys every object (OnDisable/OnDestroy run) and clears the engine state (time, input, queues, requests, recorded calls), so each test starts clean.</summary>
        public static void Reset()
        {
            foreach (var go in Roots.ToArray()) DestroyNow(go);
            foreach (var co in running) co.Stop();
            Roots.Clear(); behaviours.Clear(); running.Clear(); ops.Clear(); destroyQueue.Clear();
            Http.pending.Clear(); Resources.loaded.Clear(); PlayerPrefs.Reload(); Application.ClearLogCallbacks();
            OpenedUrls.Clear(); ExternalCalls.Clear(); AndroidCalls.Clear();
            QuitRequested = false; Vibrations = 0; Keyboard = null;
            loadingScene = null; activeScene = "";
            Time.Reset(); Input.Reset();
        }

        // ---- input the host feeds before a Step (touches/presses last one frame) ----
        public static void Touch(Vector2 position, TouchPhase phase, int fingerId = 0)
        {
            int i = Input.touches.FindIndex(t => t.fingerId == fingerId);
            var touch = new Touch { fingerId = fingerId, position = position, phase = phase };
            if (i >= 0) Input.touches[i] = touch; else Input.touches.Add(touch);
            Input.mousePosition = new Vector3(position.x, position.y, 0);
            if (phase == TouchPhase.Began) Input.mouseDown.Add(0);
        }
        public static void MouseDown(Vector2 position, int button = 0) { Input.mousePosition = new Vector3(position.x, position.y, 0); Input.mouseDown.Add(button); }
        public static void KeyDown(KeyCode key, string text = "") { Input.keysDown.Add(key); Input.inputString += text; }
        public static void Acceleration(Vector3 value) => Input.acceleration = value;

        // ---- state ----
        internal static readonly List<GameObject> Roots = new();
        static readonly List<MonoBehaviour> behaviours = new();
        static readonly List<Coroutine> running = new();
        static readonly List<AsyncOperation> ops = new();
        static readonly List<(Object obj, float at)> destroyQueue = new();
        internal static string loadingScene, activeScene = "";

        public static IReadOnlyList<GameObject> RootObjects => Roots;

        /// <summary>One frame: answers of requests, pending operations (scene loads), Start, Update, coroutines, LateUpdate, destroy queue.</summary>
        public static void Step()
        {
            // Game time moves by the fixed FrameTime on each step, not by the wall clock as in
            // Unity. For example, with 1/30 a coroutine that yields WaitForSeconds(0.1) at time
            // 1.0 gets resumeAt 1.1, which is reached after about three steps, however long those
            // steps really take.
            Time.Advance(FrameTime);
            // Unlike Unity, where requests finish in real time across many frames, each step here
            // blocks until every request started before it has an answer or times out. So each
            // request is done by the next frame.
            Http.Settle();
            foreach (var op in ops.ToArray()) if (op.Poll()) ops.Remove(op);
            foreach (var b in Live()) if (!b.started) { b.started = true; Call(b, "Start"); }
            foreach (var b in Live()) if (b.started) Call(b, "Update");
            RunCoroutines();
            foreach (var b in Live()) if (b.started) Call(b, "LateUpdate");
            foreach (var d in destroyQueue.ToArray())
                if (d.at <= Time.time) { destroyQueue.Remove(d); DestroyNow(d.obj); }
            Input.EndFrame();
        }
        /// <summary>Runs frames until the predicate holds (or maxFrames pass); true when it held.</summary>
        public static bool StepUntil(Func<bool> done, int maxFrames = 10000)
        {
            for (int i = 0; i < maxFrames; i++) { if (done()) return true; Step(); }
            return done();
        }
        public static void ApplicationPause(bool paused) => Broadcast("OnApplicationPause", paused);
        public static void ApplicationFocus(bool focus) => Broadcast("OnApplicationFocus", focus);
        static void Broadcast(string method, object arg) { foreach (var b in Live()) Call(b, method, arg); }

        static IEnumerable<MonoBehaviour> Live() => behaviours.ToArray().Where(b => !b.destroyed && b.isActiveAndEnabled);

        // ---- reflection: lifecycle methods of any visibility, cached per type ----
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new();
        internal static MethodInfo FindMethod(Type type, string name, int args)
        {
            if (methods.TryGetValue((type, name, args), out var m)) return m;
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                     .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args);
            return methods[(type, name, args)] = m;
        }
        // a method of that name taking the argument (if one is given) or none; SendMessage also takes one for the other
        internal static bool Call(MonoBehaviour b, string name, object arg = null, bool message = false)
        {
            MethodInfo m0 = FindMethod(b.GetType(), name, 0), m1 = arg != null || message ? FindMethod(b.GetType(), name, 1) : null;
            var m = arg != null ? m1 ?? m0 : message ? m0 ?? m1 : m0;
            if (m == null) return false;
            try
            {
                var r = m.Invoke(b, m.GetParameters().Length == 1 ? new[] { arg } : null);
                if (r is IEnumerator e) StartCoroutine(b, e);
            }
            catch (TargetInvocationException ex) { Debug.LogException(ex.InnerException); }
            return true;
        }
        internal static void Send(IEnumerable<GameObject> gos, string method, object value, SendMessageOptions options)
        {
            bool any = false;
            foreach (var go in gos.ToArray())
                foreach (var c in go.components.ToArray())
                    if (c is MonoBehaviour b && !b.destroyed) any |= Call(b, method, value, true);
            if (!any && options == SendMessageOptions.RequireReceiver) Debug.LogError("SendMessage " + method + " has no receiver!");
        }

        // ---- object tree ----
        internal static void AddRoot(GameObject go)
        {
            if (!Roots.Contains(go)) Roots.Add(go);
            go.sceneName ??= loadingScene ?? activeScene;
        }
        internal static void MarkTemplate(GameObject go, bool template)
        {
            go.isTemplate = template;
            foreach (var t in go.transform.children) MarkTemplate(t.gameObject, template);
        }
        internal static void Activate(GameObject go)
        {
            MarkTemplate(go, false);
            if (go.activeInHierarchy) Wake(go);
        }
        // a component was added: Awake/OnEnable now when its object is active in the hierarchy
        internal static void Attached(Component c)
        {
            if (c is MonoBehaviour b && !c.go.isTemplate && c.go.activeInHierarchy) WakeOne(b);
        }
        static void WakeOne(MonoBehaviour b)
        {
            if (b.destroyed) return;
            if (!b.awoken) { b.awoken = true; behaviours.Add(b); Call(b, "Awake"); }
            if (b.enabled && !b.onEnabledCalled && !b.destroyed && b.go.activeInHierarchy) { b.onEnabledCalled = true; Call(b, "OnEnable"); }
        }
        static void Wake(GameObject go)
        {
            foreach (var c in go.components.ToArray()) if (c is MonoBehaviour b) WakeOne(b);
            foreach (var t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) Wake(t.gameObject);
        }
        static void Sleep(GameObject go)
        {
            foreach (var c in go.components.ToArray())
                if (c is MonoBehaviour b)
                {
                    b.StopAllCoroutines();
                    if (b.onEnabledCalled) { b.onEnabledCalled = false; Call(b, "OnDisable"); }
                }
            foreach (var t in go.transform.children.ToArray()) if (t.gameObject.activeSelf) Sleep(t.gameObject);
        }
        internal static void HierarchyActiveChanged(GameObject go, bool wasActive)
        {
            if (go.isTemplate || go.destroyed) return;
            bool now = go.activeInHierarchy;
            if (now && !wasActive) Wake(go);
            else if (!now && wasActive) Sleep(go);
        }
        internal static void EnabledChanged(Behaviour c)
        {
            if (!(c is MonoBehaviour b) || !b.awoken || b.destroyed || !b.go.activeInHierarchy || b.go.isTemplate) return;
            if (b.enabled && !b.onEnabledCalled) { b.onEnabledCalled = true; Call(b, "OnEnable"); }
            else if (!b.enabled && b.onEnabledCalled) { b.onEnabledCalled = false; Call(b, "OnDisable"); }
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj, float t) => destroyQueue.Add((obj, Time.time + t));
        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                if (go.activeInHierarchy && !go.isTemplate) Sleep(go);
                EndTree(go);
                go.transform.SetParentRaw(null);
                Roots.Remove(go);
            }
            else if (obj is Component c && !(c is Transform))
            {
                if (c is MonoBehaviour b) { b.StopAllCoroutines(); if (b.onEnabledCalled) { b.onEnabledCalled = false; Call(b, "OnDisable"); } }
                End(c);
                c.go.components.Remove(c);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else obj.destroyed = true;
        }
        static void EndTree(GameObject go)
        {
            foreach (var t in go.transform.children.ToArray()) EndTree(t.gameObject);
            foreach (var c in go.components.ToArray()) End(c);
            go.destroyed = true;
        }
        static void End(Component c)
        {
            if (c is MonoBehaviour b)
            {
                b.StopAllCoroutines();
                if (b.awoken) Call(b, "OnDestroy");
                behaviours.Remove(b);
            }
            c.destroyed = true;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (owner != null && (!owner.go.activeInHierarchy || owner.go.isTemplate))
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, root = routine };
            co.stack.Push(routine);
            owner?.coroutines.Add(co);
            running.Add(co);
            Advance(co);
            return co;
        }
        // moves the coroutine on until it yields something to wait for
        static void Advance(Coroutine co)
        {
            while (!co.done && co.stack.Count > 0)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); co.Stop(); running.Remove(co); return; }
                if (co.done) return;
                if (!more) { co.stack.Pop(); continue; }
                var y = top.Current;
                if (y is IEnumerator inner && !(y is CustomYieldInstruction)) { co.stack.Push(inner); continue; }
                co.wait = y;
                co.frame = Time.frameCount;
                if (y is WaitForSeconds w) co.resumeAt = Time.time + w.seconds;
                return;
            }
            co.done = true;
            co.owner?.coroutines.Remove(co);
            running.Remove(co);
        }
        static bool Ready(Coroutine co)
        {
            var w = co.wait;
            if (co.frame == Time.frameCount) return false;   // nothing resumes in the frame it yielded
            // Yielding null, or any value not matched below, resumes at the next frame's coroutine
            // pass, which runs after Update and before LateUpdate. So any other yield instruction
            // that Unity would resume at a different point of the frame is treated here as a plain
            // one-frame wait.
            return w switch
            {
                WaitForSeconds _ => Time.time >= co.resumeAt,
                CustomYieldInstruction c => !c.keepWaiting,
                Coroutine other => other.done,
                AsyncOperation op => op.isDone,
                _ => true,
            };
        }
        static void RunCoroutines()
        {
            foreach (var co in running.ToArray())
            {
                if (co.done) { running.Remove(co); continue; }
                if (co.owner != null && (co.owner.destroyed || !co.owner.go.activeInHierarchy)) { co.Stop(); running.Remove(co); continue; }
                bool ready;
                try { ready = Ready(co); }
                catch (Exception ex) { Debug.LogException(ex); co.Stop(); running.Remove(co); continue; }
                if (ready) { co.wait = null; Advance(co); }
            }
        }
        internal static void Track(AsyncOperation op) => ops.Add(op);
    }
}
