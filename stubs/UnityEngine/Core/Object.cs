// Stand-in for the Unity engine (plain, nothing is drawn): UnityEngine.Object — names, ids, Instantiate
// (clones a GameObject tree, remapping references inside the clone), Destroy (end of frame), and the engine's
// == that makes a destroyed object equal null.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Object
    {
        static int nextId;
        int id = ++nextId;
        internal bool destroyed;
        string _name;
        public string name
        {
            get => this is Component c ? c.go?._name : _name;
            set { if (this is Component c) { if (c.go != null) c.go._name = value; } else _name = value; }
        }
        public HideFlags hideFlags { get; set; }

        /// <summary>
        /// Gives the short type name, as in "Cube (GameObject)", where Unity gives the full one, as
        /// in "Cube (UnityEngine.GameObject)".
        /// </summary>
        public override string ToString() => name + " (" + GetType().Name + ")";
        public override int GetHashCode() => id;
        public override bool Equals(object other) => other is Object o ? this == o : other == null && destroyed;

        static bool Alive(Object o) => (object)o != null && !o.destroyed;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b)
        {
            if (!Alive(a) && (object)a == null) return !Alive(b);
            if (!Alive(b) && (object)b == null) return !Alive(a);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static void Destroy(Object obj) => Destroy(obj, 0f);
        public static void Destroy(Object obj, float t) { if (Alive(obj)) Engine.QueueDestroy(obj, t); }
        public static void DestroyImmediate(Object obj) => Engine.DestroyNow(obj);
        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            if (go != null) go.transform.root.gameObject.dontDestroy = true;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object FindObjectOfType(Type type) => FindObjectsOfType(type).FirstOrDefault();
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = new List<Object>();
            foreach (var go in Engine.Roots.ToArray())
            {
                if (go.isTemplate) continue;
                found.AddRange(go.GetComponentsInChildren(type, false));
            }
            return found.ToArray();
        }

        public static Object Instantiate(Object original) => Clone(original, null, true, null);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, null);
        public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) => Clone(original, parent, instantiateInWorldSpace, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, true, (position, rotation));
        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, true, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays, null);

        static Object Clone(Object original, Transform parent, bool worldStays, (Vector3, Quaternion)? at)
        {
            if (!Alive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {   // assets (ScriptableObject, placeholders): shallow copy
                var copy = (Object)original.MemberwiseClone();
                copy.name = original.name + "(Clone)";
                copy.id = ++nextId;
                return copy;
            }
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var newGo = CloneTree(srcGo, map);
            newGo.name = srcGo.name + "(Clone)";
            foreach (var pair in map.ToArray())
                if (pair.Key is Component sc && pair.Value is Component dc && !(sc is Transform)) CopyFields(sc, dc, map);
                else if (pair.Key is Transform st) ((Transform)pair.Value).CopyLocal(st);
            var t = newGo.transform;
            if (parent == null) Engine.AddRoot(newGo);
            else
            {
                t.SetParentRaw(parent);
                if (worldStays) { t.position = srcGo.transform.position; t.rotation = srcGo.transform.rotation; }
            }
            if (at.HasValue) { t.position = at.Value.Item1; t.rotation = at.Value.Item2; }
            if (parent == null || !parent.gameObject.isTemplate) Engine.Activate(newGo);   // Awake/OnEnable once placed
            return map[original] as Object;
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name, src.transform is RectTransform, src.activeSelf) { layer = src.layer, tag = src.tag, isTemplate = true };
            map[src] = go;
            map[src.transform] = go.transform;
            foreach (var c in src.components)
                if (!(c is Transform)) map[c] = go.AttachRaw(c.GetType());
            foreach (Transform child in src.transform)
                CloneTree(child.gameObject, map).transform.SetParentRaw(go.transform);
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new();
        internal static FieldInfo[] InstanceFields(Type t)
        {
            if (fieldCache.TryGetValue(t, out var f)) return f;
            var list = new List<FieldInfo>();
            for (var x = t; x != null && x != typeof(Object); x = x.BaseType)
                list.AddRange(x.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly));
            return fieldCache[t] = list.ToArray();
        }

        static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            // Copies every instance field declared below Component, Behaviour and MonoBehaviour,
            // including private fields the engine would not serialize; Unity's Instantiate copies
            // only serialized fields and leaves the others as a fresh instance has them.
            foreach (var f in InstanceFields(from.GetType()))
                if (!IsCoreState(f)) f.SetValue(to, Copied(f.GetValue(from), f, map));
        }
        // a field's value in the copy: references inside the clone remapped; a serialized field's nested [Serializable]
        // classes (alone, in arrays or lists) copied by value, as the engine copies them
        static object Copied(object v, FieldInfo f, Dictionary<object, object> map)
        {
            if (v != null && map.TryGetValue(v, out var mapped)) return mapped;
            if (v is Events.UnityEventBase) return Activator.CreateInstance(v.GetType()); // runtime listeners stay with the original
            var et = v is Array ? v.GetType().GetElementType() : v is System.Collections.IList && v.GetType().IsGenericType ? v.GetType().GetGenericArguments()[0] : null;
            bool copies = et != null && (typeof(Object).IsAssignableFrom(et) || Engine.Serialized(f) && ByValue(et));
            if (copies && v is Array arr)
            {
                var na = (Array)arr.Clone();
                for (int i = 0; i < na.Length; i++) na.SetValue(Copied(na.GetValue(i), f, map), i);
                return na;
            }
            if (copies && v is System.Collections.IList list)
            {
                var nl = (System.Collections.IList)Activator.CreateInstance(v.GetType());
                foreach (var e in list) nl.Add(Copied(e, f, map));
                return nl;
            }
            if (v == null || !Engine.Serialized(f) || !ByValue(v.GetType())) return v;
            var copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(v.GetType());
            map[v] = copy;
            foreach (var inner in InstanceFields(v.GetType())) inner.SetValue(copy, Copied(inner.GetValue(v), inner, map));
            return copy;
        }
        static bool ByValue(Type t) => t.IsClass && !typeof(Object).IsAssignableFrom(t) && !typeof(Delegate).IsAssignableFrom(t)
            && t.IsDefined(typeof(SerializableAttribute), false) && t.Assembly != typeof(int).Assembly && t.Namespace?.StartsWith("System") != true;
        // engine bookkeeping of Component/Behaviour/MonoBehaviour is per instance, never copied
        static bool IsCoreState(FieldInfo f) => f.DeclaringType == typeof(Component) || f.DeclaringType == typeof(Behaviour) || f.DeclaringType == typeof(MonoBehaviour);
    }
}
