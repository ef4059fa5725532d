// Stand-in for the Unity engine (plain, nothing is drawn): the immediate-mode GUI (draws nothing and reports no
// clicks: OnGUI is never called) and the Android Java bridge (no Java here: calls are recorded, answers are defaults).
using System;
using System.Collections.Generic;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class GUIStyleState { public Color textColor { get; set; } }
    public class GUIStyle
    {
        public string name { get; set; }
        public GUIStyleState normal { get; set; } = new GUIStyleState();
        public TextAnchor alignment { get; set; }
        public int fontSize { get; set; }
        public GUIStyle() { }
        public GUIStyle(string styleName) { name = styleName; }
    }

    public enum EventType { MouseDown, MouseUp, MouseMove, MouseDrag, KeyDown, KeyUp, ScrollWheel, Repaint, Layout }
    // the GUI event being handled: nothing is drawn and no key reaches the GUI, so it is a layout pass
    public sealed class Event
    {
        public static Event current { get; } = new Event { type = EventType.Layout };
        public EventType type { get; set; }
        public KeyCode keyCode { get; set; }
    }

    public static class GUI
    {
        public static bool Button(Rect position, string text) => false;
        public static void Label(Rect position, string text, GUIStyle style = null) { }
        public static void Box(Rect position, string text) { }
        public static string TextField(Rect position, string text) => text;
        public static string TextField(Rect position, string text, int maxLength) => text;
        public static string TextArea(Rect position, string text) => text;
        public static void BeginGroup(Rect position) { }
        public static void EndGroup() { }
        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect) => scrollPosition;
        public static void EndScrollView() { }
        public static void SetNextControlName(string name) { }
        public static string GetNameOfFocusedControl() => "";   // nothing drawn, nothing has keyboard focus
    }

    public class AndroidJavaObject : IDisposable
    {
        public string className { get; }
        public AndroidJavaObject(string className, params object[] args) { this.className = className; Record("new", args); }
        protected void Record(string what, object[] args) => Engine.AndroidCalls.Add(className + "." + what + "(" + string.Join(", ", args ?? new object[0]) + ")");
        public void Call(string methodName, params object[] args) => Record(methodName, args);
        public T Call<T>(string methodName, params object[] args) { Record(methodName, args); return default; }
        public void CallStatic(string methodName, params object[] args) => Record(methodName, args);
        public T CallStatic<T>(string methodName, params object[] args) { Record(methodName, args); return default; }
        public T Get<T>(string fieldName) { Record(fieldName, null); return default; }
        public void Dispose() { }
    }
    public class AndroidJavaClass : AndroidJavaObject { public AndroidJavaClass(string className) : base(className) { } }
}
