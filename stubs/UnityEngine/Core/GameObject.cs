// Stand-in for the Unity engine (plain, nothing is drawn): GameObject — components, active state, layer, Find.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new();
        internal bool dontDestroy, isTemplate;
        internal string sceneName;
        bool _activeSelf = true;
        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        /// <summary>
        /// The layer is a plain number with no range check. Unity accepts only 0 to 31 and logs an
        /// error for any other value.
        /// </summary>
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public bool CompareTag(string tag) => this.tag == tag;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, false, true) { Engine.AddRoot(this); }
        internal GameObject(string name, bool rect, bool active)
        {
            this.name = name;
            _activeSelf = active;
            transform = rect ? new RectTransform() : new Transform();
            transform.go = this;
            components.Add(transform);
        }

        public bool activeSelf => _activeSelf;
        public bool activeInHierarchy => _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (_activeSelf == value) return;
            bool was = activeInHierarchy;
            _activeSelf = value;
            Engine.HierarchyActiveChanged(this, was);
        }

        internal Component AttachRaw(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            components.Add(c);
            return c;
        }
        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type componentType)
        {
            if (typeof(RectTransform) == componentType && !(transform is RectTransform))
            {   // swap a plain Transform for a RectTransform, as the engine does
                var rt = new RectTransform { go = this };
                rt.CopyLocal(transform); rt.TakeChildren(transform);
                components[0] = rt; transform = rt;
                return rt;
            }
            if (typeof(Transform).IsAssignableFrom(componentType)) return null;
            foreach (RequireComponent rc in componentType.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var t in new[] { rc.m_Type0, rc.m_Type1, rc.m_Type2 })
                    if (t != null && GetComponent(t) == null) AddComponent(t);
            var c = AttachRaw(componentType);
            Engine.Attached(c);
            return c;
        }

        static bool Match(Component c, Type t) => !c.destroyed && t.IsInstanceOfType(c);
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.FirstOrDefault(c => Match(c, type));
        public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();
        public Component[] GetComponents(Type type) => components.Where(c => Match(c, type)).ToArray();

        public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive = false) => GetComponentsInChildren(type, includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            var found = new List<Component>();
            void Walk(GameObject g)
            {
                if (!includeInactive && !g.activeInHierarchy) return;
                found.AddRange(g.components.Where(c => Match(c, type)));
                foreach (var child in g.transform.children.ToArray()) Walk(child.gameObject);
            }
            Walk(this);
            return found.ToArray();
        }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) => Engine.Send(new[] { this }, methodName, value, options);

        // Find: active objects only; a path "a/b" walks from a root
        public static GameObject Find(string name)
        {
            if (string.IsNullOrEmpty(name)) return null;
            var path = name.TrimStart('/');
            foreach (var root in Engine.Roots.ToArray())
            {
                if (root.isTemplate || !root.activeInHierarchy) continue;
                if (name.Contains('/'))
                {
                    var first = path.Split('/')[0];
                    if (root.name != first) continue;
                    var hit = path.Length == first.Length ? root.transform : root.transform.Find(path.Substring(first.Length + 1));
                    if (hit != null && hit.gameObject.activeInHierarchy) return hit.gameObject;
                }
                else
                {
                    var hit = root.GetComponentsInChildren<Transform>().FirstOrDefault(t => t.name == name);
                    if (hit != null) return hit.gameObject;
                }
            }
            return null;
        }
        public static GameObject CreatePrimitive(PrimitiveType type) => new GameObject(type.ToString());
    }
}
