// Stand-in for the Unity engine (plain, nothing is drawn): Resources, AssetBundle, and the building of objects
// for a scene or a prefab. No scene/prefab data is written, so a prefab path gives an inactive template carrying
// the component whose class name is the path's last segment (or a type the host registered), and the empty
// serialized fields of what the stand-in builds are filled with blank placeholders (see Engine.Fill).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> loaded = new();
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (!loaded.TryGetValue(path, out var asset) || !asset)
            {
                var type = Engine.PrefabType(path);
                if (type == null && typeof(Component).IsAssignableFrom(systemTypeInstance) && !systemTypeInstance.IsAbstract) type = systemTypeInstance;
                if (type != null) asset = Engine.Build(path.Substring(path.LastIndexOf('/') + 1), type, true);
                else if (systemTypeInstance == typeof(Object) || systemTypeInstance == typeof(TextAsset)) asset = TextAsset.Read(path) ?? (systemTypeInstance == typeof(Object) && Engine.ArtPath?.Invoke(path) == true ? Engine.Placeholder(typeof(Sprite), path.Substring(path.LastIndexOf('/') + 1)) : null);   // untyped, no file: art is a blank sprite
                else if (systemTypeInstance != typeof(Object) && !typeof(Component).IsAssignableFrom(systemTypeInstance) && systemTypeInstance != typeof(GameObject))
                    asset = Engine.Placeholder(systemTypeInstance, path.Substring(path.LastIndexOf('/') + 1));
                if (asset == null) return null;
                loaded[path] = asset;
            }
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(systemTypeInstance)) return go.GetComponent(systemTypeInstance);
            return systemTypeInstance.IsInstanceOfType(asset) ? asset : null;
        }
        public static AsyncOperation UnloadUnusedAssets() { foreach (var k in loaded.Where(p => !p.Value).Select(p => p.Key).ToArray()) loaded.Remove(k); return new AsyncOperation(() => 1f); }
    }

    /// <summary>A text asset: Resources.Load of a path no component class names reads the file of that path (any extension) under the persistent folder, where downloads land, else under the program's Resources folder (the built-in assets).</summary>
    public class TextAsset : Object
    {
        public byte[] bytes { get; private set; }
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        internal static TextAsset Read(string path) => Read(Application.persistentDataPath, path) ?? Read(System.IO.Path.Combine(AppContext.BaseDirectory, "Resources"), path);
        static TextAsset Read(string root, string path)
        {
            var dir = System.IO.Path.GetDirectoryName(System.IO.Path.Combine(root, path));
            var file = System.IO.Directory.Exists(dir) ? System.IO.Directory.GetFiles(dir, System.IO.Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { bytes = System.IO.File.ReadAllBytes(file), name = System.IO.Path.GetFileName(path) };
        }
    }

    public sealed class AssetBundle : Object
    {
        internal readonly Dictionary<string, Object> assets = new(StringComparer.OrdinalIgnoreCase);
        public Object LoadAsset(string name) => assets.TryGetValue(name, out var a) ? a : null;
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name) as T;
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects) foreach (var a in assets.Values) Destroy(a);
            assets.Clear();
            Destroy(this);
        }
    }
}

namespace UnityEngine.StandIn
{
    public static partial class Engine
    {
        /// <summary>The component type a Resources path names: a registered alias (full path, last segment or "start*"), else the Component class of that name.</summary>
        public static Type PrefabType(string path)
        {
            var last = path.Substring(path.LastIndexOf('/') + 1);
            if (PrefabAliases.TryGetValue(path, out var t) || PrefabAliases.TryGetValue(last, out t)) return t;
            foreach (var a in PrefabAliases) if (a.Key.EndsWith('*') && path.StartsWith(a.Key.TrimEnd('*'))) return a.Value;   // "path*": every path it starts
            return AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null); } })
                .FirstOrDefault(x => x.Name == last && typeof(Component).IsAssignableFrom(x) && !x.IsAbstract);
        }

        /// <summary>
        /// Builds a root GameObject carrying a component of the type, fills its empty serialized fields, then (unless a template)
        /// wakes it as a scene object is woken (Awake, OnEnable). A template stays asleep until instantiated.
        /// </summary>
        public static GameObject Build(string name, Type type, bool template = false)
        {
            var go = new GameObject(name, false, true) { isTemplate = true };
            AddRoot(go);
            var c = type == typeof(GameObject) ? null : go.AddComponent(type);
            if (c != null) { Fill(c); PrefabBuilt?.Invoke(c); }
            if (!template) Activate(go);
            return go;
        }
        public static T Build<T>(string name = null) where T : Component => Build(name ?? typeof(T).Name, typeof(T)).GetComponent<T>();

        /// <summary>A blank engine asset (Sprite, Texture, AudioClip, Material…) named after its path, or null if the type has no blank form.</summary>
        public static Object Placeholder(Type type, string name)
        {
            if (type.IsAbstract || type.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null) return null;
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return o;
        }

        static bool IsEngine(Type t) => t.Namespace?.StartsWith("UnityEngine") == true;
        internal static bool Serialized(FieldInfo f) => !f.IsStatic && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsInitOnly;

        /// <summary>
        /// Fills the empty serialized fields ([SerializeField] or public) of a project component: an engine component gets a
        /// blank child GameObject named after the field carrying it; a project component gets an inactive template
        /// (as a prefab asset would be); an engine asset gets a blank placeholder; arrays and lists become empty;
        /// strings become ""; [Serializable] classes are made and filled. Depth is bounded by FillDepth.
        /// </summary>
        public static void Fill(Component c) => Fill(c, c, 0);
        static void Fill(Component owner, object target, int depth)
        {
            if (depth > FillDepth) return;
            foreach (var f in Object.InstanceFields(target.GetType()))
            {
                if (IsEngine(f.DeclaringType) || !Serialized(f)) continue;
                var ft = f.FieldType;
                var v = f.GetValue(target);
                if (typeof(Object).IsAssignableFrom(ft))
                {
                    if (v is Object o && o) continue;
                    f.SetValue(target, Filler(owner, ft, f.Name, depth));
                }
                else if (v != null) continue;
                else if (ft == typeof(string)) f.SetValue(target, "");
                else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(ft));
                else if (ft.IsClass && ft.IsDefined(typeof(SerializableAttribute), false) && !ft.IsAbstract && !typeof(Delegate).IsAssignableFrom(ft) && ft.GetConstructor(Type.EmptyTypes) != null && ft.Assembly != typeof(int).Assembly)
                {
                    var inner = Activator.CreateInstance(ft);
                    f.SetValue(target, inner);
                    Fill(owner, inner, depth + 1);
                }
            }
        }
        /// <summary>Set by the host: adds the parts of a built prefab that its fields can't tell (numbered buttons, lists of texts).</summary>
        public static Action<Component> PrefabBuilt;
        /// <summary>A child object of a prefab part (a template while its parent is one).</summary>
        public static GameObject Part(Transform parent, string name)
        {
            var go = new GameObject(name, false, true) { isTemplate = parent.gameObject.isTemplate };
            go.transform.SetParentRaw(parent);
            return go;
        }
        /// <summary>Set by the host: whether a project component field (type, name) is a part of its prefab (a live child), not another prefab.</summary>
        public static Func<Type, string, bool> LivePart;
        /// <summary>Set by the host: whether a project component field (owner, name) is a component on the owner's own object.</summary>
        public static Func<Component, string, bool> OwnObjectPart;
        static Object Filler(Component owner, Type ft, string name, int depth)
        {
            bool engineType = IsEngine(ft) || ft.Assembly != owner.GetType().Assembly;   // engine and plugin types are live parts
            if (ft == typeof(GameObject) || (typeof(Component).IsAssignableFrom(ft) && !ft.IsAbstract))
            {
                if (!engineType && OwnObjectPart?.Invoke(owner, name) == true) { var own = owner.gameObject.AddComponent(ft); Fill(own, own, depth + 1); return own; }
                bool template = !engineType && LivePart?.Invoke(ft, name) != true;
                var go = new GameObject(name, false, true) { isTemplate = true };
                if (template) AddRoot(go); else go.transform.SetParentRaw(owner.transform);
                var c = ft == typeof(GameObject) ? null : ft == typeof(Transform) ? go.transform : go.AddComponent(ft);
                if (c != null && !engineType) { Fill(c, c, depth + 1); PrefabBuilt?.Invoke(c); }
                if (!template && !owner.go.isTemplate) Activate(go);
                return (Object)c ?? go;
            }
            return IsEngine(ft) ? Placeholder(ft, name) : null;
        }
    }
}
