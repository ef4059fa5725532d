// The start (the engine's part): the typed command stand-in for the screen and the touch panel. One command a line:
//   frames N | seconds S | until <text> [maxSeconds] | tree | press <path> | tap | flick dx dy | type <path> <text>
//   call <path> <Component> <Method> [args...] | pause | resume (print the native calls made)
//   web <message> (the shown web page sends a link message, e.g. load_scene/2) | quit        (# starts a comment)
// A path is an active object's hierarchy path "Root/Child/…" or a suffix of it ("Title/m_StartButton"); "#n" after it takes the n-th match.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.StandIn;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Host
{
    public sealed class CommandRunner
    {
        public bool Quit { get; private set; }
        /// <summary>Commands that failed (an until that timed out, a path not found, an error).</summary>
        public int Failures { get; private set; }

        /// <summary>Runs one command line and returns the text it prints.</summary>
        public string Run(string line)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) return "";
            int sp = line.IndexOf(' ');
            string cmd = sp < 0 ? line : line.Substring(0, sp), rest = sp < 0 ? "" : line.Substring(sp + 1).Trim();
            try
            {
                switch (cmd)
                {
                    case "frames": return Frames(int.Parse(rest));
                    case "seconds": return Frames((int)Math.Ceiling(float.Parse(rest, CultureInfo.InvariantCulture) / Engine.FrameTime));
                    case "until": return Until(rest);
                    case "tree": return Tree();
                    case "press": return Press(rest);
                    case "tap": Engine.MouseDown(Vector2.zero); return Frames(1);   // a touch on the screen outside any control (Input.GetMouseButtonDown)
                    case "flick": { var d = rest.Split(' '); Engine.Touch(Vector2.zero, TouchPhase.Began); Frames(1); Engine.Touch(new Vector2(float.Parse(d[0], CultureInfo.InvariantCulture), float.Parse(d[1], CultureInfo.InvariantCulture)), TouchPhase.Ended); return Frames(1); }   // a swipe by dx dy, released
                    case "type": { var (path, text) = Split(rest); return TypeInto(path, text); }
                    case "call": return Call(rest.Split(' ', StringSplitOptions.RemoveEmptyEntries));
                    case "pause": return Pause(true);
                    case "resume": return Pause(false);
                    case "web": return Web(rest);
                    case "quit": Quit = true; return "bye";
                    default: return Fail("unknown command " + cmd + " (frames, seconds, until, tree, press, tap, flick, type, call, pause, resume, web, quit)");
                }
            }
            catch (TargetInvocationException e) { return Fail("error: " + e.InnerException); }
            catch (Exception e) { return Fail(e.Message); }
        }

        string Fail(string message) { Failures++; return "FAIL: " + message; }
        // the app leaves or comes back to the foreground; prints the native (Android) calls the scripts made meanwhile
        static string Pause(bool paused)
        {
            int n = Engine.AndroidCalls.Count;
            Engine.ApplicationPause(paused);
            return (paused ? "paused" : "resumed") + string.Concat(Engine.AndroidCalls.Skip(n).Select(c => "\n  android " + c));
        }
        // the page's link message, taken by the web view on the next frame; prints the URLs the scripts opened outside
        static string Web(string message)
        {
            int n = Engine.OpenedUrls.Count;
            string at = WebMediator.Url;
            WebMediator.PushMessage(message);
            Engine.Step();
            return "web view at " + at + " sent " + message + string.Concat(Engine.OpenedUrls.Skip(n).Select(u => "\n  opened " + u));
        }
        static (string, string) Split(string s) { int i = s.IndexOf(' '); return i < 0 ? (s, "") : (s.Substring(0, i), s.Substring(i + 1)); }
        static string Status() => string.Format(CultureInfo.InvariantCulture, "frame {0} t={1:0.00}s scene {2}", Time.frameCount, Time.time, SceneManager.GetActiveScene().name);

        static string Frames(int n)
        {
            for (int i = 0; i < n; i++) Engine.Step();
            return Status();
        }

        // runs until an active Text contains the text; the last word, when a number, is the limit in seconds (default 30)
        string Until(string rest)
        {
            float max = 30;
            int i = rest.LastIndexOf(' ');
            if (i > 0 && float.TryParse(rest.Substring(i + 1), NumberStyles.Float, CultureInfo.InvariantCulture, out var m)) { max = m; rest = rest.Substring(0, i); }
            if (Engine.StepUntil(() => Shown(rest) != null, (int)Math.Ceiling(max / Engine.FrameTime)))
                return "shown at " + PathOf(Shown(rest).transform) + ": \"" + Flat(Shown(rest).text) + "\" (" + Status() + ")";
            return Fail("\"" + rest + "\" not shown within " + max + "s (" + Status() + ")");
        }
        static Text Shown(string text) => Object.FindObjectsOfType<Text>().FirstOrDefault(t => t.isActiveAndEnabled && t.text.Contains(text));

        /// <summary>The active objects (templates and inactive ones left out), depth first from each root.</summary>
        public static IEnumerable<Transform> Live() => Object.FindObjectsOfType<Transform>();
        public static string PathOf(Transform t) => t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
        static string Flat(string s) => s.Replace("\n", "\\n");

        /// <summary>The active object at the path (or the first whose path ends with it).</summary>
        public static GameObject Locate(string path)
        {
            int h = path.LastIndexOf('#'), n = 1;   // "path#2": the second active object at the path
            if (h > 0 && int.TryParse(path.Substring(h + 1), out n)) path = path.Substring(0, h); else n = 1;
            var hit = Live().Where(t => { var p = PathOf(t); return p == path || p.EndsWith("/" + path); }).Skip(n - 1).FirstOrDefault();
            return hit != null ? hit.gameObject : throw new ArgumentException("no active object at " + path);
        }

        static string Tree()
        {
            var sb = new StringBuilder();
            foreach (var t in Live())
            {
                sb.Append(PathOf(t));
                var own = t.GetComponents<MonoBehaviour>().Where(c => c.GetType().Assembly == Scenes.Game).Select(c => c.GetType().Name).ToArray();
                if (own.Length > 0) sb.Append(" [" + string.Join(", ", own) + "]");
                foreach (var c in t.GetComponents<Component>())
                    sb.Append(c switch
                    {
                        Text x when x.isActiveAndEnabled => " text \"" + Flat(x.text) + "\"",
                        Button x => x.interactable && x.enabled ? " button" : " button(not interactable)",
                        Toggle x => " toggle " + (x.isOn ? "on" : "off") + (x.interactable ? "" : "(not interactable)"),
                        Slider x => " slider " + x.value.ToString(CultureInfo.InvariantCulture),
                        InputField x => " input \"" + Flat(x.text) + "\"",
                        _ => "",
                    });
                sb.AppendLine();
            }
            return sb.ToString().TrimEnd();
        }

        // a tap: down, up and click go to the first object up from the path that handles them, as the event system does
        static string Press(string path)
        {
            var go = Locate(path);
            var t = go.transform;
            while (t != null && t.GetComponents<IEventSystemHandler>().Length == 0) t = t.parent;
            if (t == null) throw new ArgumentException(path + " takes no touch");
            var data = new PointerEventData(EventSystem.current) { pointerPress = t.gameObject };
            foreach (var h in t.GetComponents<IPointerDownHandler>()) h.OnPointerDown(data);
            foreach (var h in t.GetComponents<IPointerUpHandler>()) h.OnPointerUp(data);
            foreach (var h in t.GetComponents<IPointerClickHandler>()) h.OnPointerClick(data);
            var sel = t.GetComponent<Selectable>();
            return "pressed " + PathOf(t) + (sel != null && !(sel.interactable && sel.enabled) ? " (not interactable: nothing happens)" : "")
                + (t.GetComponent<Toggle>() is Toggle tg ? " toggle " + (tg.isOn ? "on" : "off") : "");
        }

        static string TypeInto(string path, string text)
        {
            var field = Locate(path).GetComponent<InputField>() ?? throw new ArgumentException(path + " has no InputField");
            field.text = text;
            field.onEndEdit.Invoke(field.text);
            return "typed \"" + field.text + "\" into " + PathOf(field.transform);
        }

        // the prefab's button wiring, which is not written, would call the handler: call it by name
        static string Call(string[] w)
        {
            if (w.Length < 3) throw new ArgumentException("call <path> <Component> <Method> [args...]");
            var go = Locate(w[0]);
            var comp = go.GetComponents<Component>().FirstOrDefault(c => Names(c.GetType()).Contains(w[1]))
                ?? throw new ArgumentException(w[0] + " has no " + w[1]);
            var args = w.Skip(3).ToArray();
            var method = Methods(comp.GetType()).FirstOrDefault(m => m.Name == w[2] && m.GetParameters().Length == args.Length)
                ?? throw new MissingMethodException(w[1] + "." + w[2] + " with " + args.Length + " argument(s) is not there");
            var values = method.GetParameters().Select((p, i) => Convert(args[i], p.ParameterType)).ToArray();
            var r = method.Invoke(method.IsStatic ? null : comp, values);
            if (r is IEnumerator e && comp is MonoBehaviour mb) mb.StartCoroutine(e);
            return "called " + comp.GetType().Name + "." + method.Name + (r != null && !(r is IEnumerator) ? " -> " + r : "");
        }
        static IEnumerable<string> Names(Type t) { for (; t != null; t = t.BaseType) yield return t.Name; }
        static IEnumerable<MethodInfo> Methods(Type t)
        {
            for (; t != null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return m;
        }
        static object Convert(string s, Type t)
        {
            if (t == typeof(string)) return s;
            if (s == "null" && !t.IsValueType) return null;
            if (t.IsEnum) return Enum.Parse(t, s, true);
            return System.Convert.ChangeType(s, t, CultureInfo.InvariantCulture);
        }
    }
}
