// Stand-in for the Unity engine (plain, nothing is drawn): Transform and RectTransform — the object tree
// (parent, children, sibling order) and the local/world placement values the scripts set and read.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal readonly List<Transform> children = new();
        Transform _parent;
        Vector3 _localEuler;
        Quaternion _localRotation = new Quaternion(0, 0, 0, 1);
        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);
        public Quaternion localRotation { get => _localRotation; set { _localRotation = value; _localEuler = ToEuler(value); } }
        public Vector3 localEulerAngles { get => _localEuler; set { _localEuler = value; _localRotation = Quaternion.Euler(value.x, value.y, value.z); } }

        public Transform parent { get => _parent; set => SetParent(value, true); }
        public Transform root { get { var t = this; while (t._parent != null) t = t._parent; return t; } }
        public int childCount => children.Count;
        public Transform GetChild(int index) => children[index];
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();

        public void SetParent(Transform p) => SetParent(p, true);
        public void SetParent(Transform p, bool worldPositionStays)
        {
            if (p == _parent) return;
            Vector3 pos = position, scale = lossyScale; Quaternion rot = rotation;
            bool was = gameObject.activeInHierarchy;
            SetParentRaw(p);
            if (p == null) Engine.AddRoot(gameObject); else Engine.Roots.Remove(gameObject);
            if (worldPositionStays)
            {
                position = pos; rotation = rot;
                var ps = p == null ? new Vector3(1, 1, 1) : p.lossyScale;
                localScale = new Vector3(Div(scale.x, ps.x), Div(scale.y, ps.y), Div(scale.z, ps.z));
            }
            Engine.HierarchyActiveChanged(gameObject, was);
        }
        internal void SetParentRaw(Transform p)
        {
            _parent?.children.Remove(this);
            _parent = p;
            p?.children.Add(this);
        }
        internal void TakeChildren(Transform from)
        {
            foreach (var c in from.children.ToArray()) c.SetParentRaw(this);
            if (from._parent != null) { int i = from.GetSiblingIndex(); from._parent.children[i] = this; _parent = from._parent; }
        }
        internal void CopyLocal(Transform t) { localPosition = t.localPosition; localRotation = t.localRotation; localScale = t.localScale; if (this is RectTransform a && t is RectTransform b) a.CopyRect(b); }

        public int GetSiblingIndex() => _parent == null ? Math.Max(0, Engine.Roots.IndexOf(gameObject)) : _parent.children.IndexOf(this);
        public void SetSiblingIndex(int index)
        {
            var list = _parent?.children;
            // Does nothing for a root object; Unity reorders root objects within their scene as
            // well.
            if (list == null) return;
            list.Remove(this);
            list.Insert(Math.Clamp(index, 0, list.Count), this);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);

        // Find: a child by name, or a path "a/b/c" below this transform (inactive children included)
        public Transform Find(string n)
        {
            var t = this;
            foreach (var part in n.Split('/'))
            {
                if (part == "") continue;
                t = part == ".." ? t._parent : t.children.FirstOrDefault(c => c.name == part);
                if (t == null) return null;
            }
            return t;
        }

        public Quaternion rotation
        {
            get => _parent == null ? localRotation : Mul(_parent.rotation, localRotation);
            set => localRotation = _parent == null ? value : Mul(Inv(_parent.rotation), value);
        }
        public Vector3 eulerAngles { get => ToEuler(rotation); set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
        public Vector3 lossyScale { get { var s = localScale; if (_parent == null) return s; var p = _parent.lossyScale; return new Vector3(s.x * p.x, s.y * p.y, s.z * p.z); } }
        public Vector3 position { get => _parent == null ? localPosition : _parent.TransformPoint(localPosition); set => localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        public Vector3 TransformPoint(Vector3 p)
        {
            var s = localScale;
            var v = Rot(localRotation, new Vector3(p.x * s.x, p.y * s.y, p.z * s.z)) + localPosition;
            return _parent == null ? v : _parent.TransformPoint(v);
        }
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
        public Vector3 InverseTransformPoint(Vector3 p)
        {
            if (_parent != null) p = _parent.InverseTransformPoint(p);
            var v = Rot(Inv(localRotation), p - localPosition);
            var s = localScale;
            return new Vector3(Div(v.x, s.x), Div(v.y, s.y), Div(v.z, s.z));
        }

        static float Div(float a, float b) => b == 0 ? 0 : a / b;
        internal static Quaternion Mul(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        internal static Quaternion Inv(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
        internal static Vector3 Rot(Quaternion q, Vector3 v)
        {
            var r = Mul(Mul(q, new Quaternion(v.x, v.y, v.z, 0)), Inv(q));
            return new Vector3(r.x, r.y, r.z);
        }
        // Unity's order (Z, then X, then Y), in degrees 0..360
        internal static Vector3 ToEuler(Quaternion q)
        {
            const double D = 180 / Math.PI;
            double sx = 2 * (q.w * q.x - q.y * q.z);
            double x = Math.Abs(sx) >= 1 ? Math.CopySign(Math.PI / 2, sx) : Math.Asin(sx);
            double y = Math.Atan2(2 * (q.w * q.y + q.x * q.z), 1 - 2 * (q.x * q.x + q.y * q.y));
            double z = Math.Atan2(2 * (q.w * q.z + q.x * q.y), 1 - 2 * (q.x * q.x + q.z * q.z));
            // Angles are rounded to four decimals, which Unity's eulerAngles does not do, so
            // 89.99999 reads as 90 here.
            static float N(double a) { var d = (float)Math.Round(a * D, 4) % 360f; return d < 0 ? d + 360f : d; }
            return new Vector3(N(x), N(y), N(z));
        }
    }

    public sealed class RectTransform : Transform
    {
        public enum Axis { Horizontal, Vertical }
        public Vector2 anchorMin { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 anchorMax { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 pivot { get; set; } = new Vector2(0.5f, 0.5f);
        public Vector2 sizeDelta { get; set; } = new Vector2(100, 100);
        /// <summary>
        /// Read and written as the local position itself; in Unity the two agree only when the
        /// anchor reference point lies on the parent's pivot, as with the default centred anchors
        /// and pivot.
        /// </summary>
        public Vector2 anchoredPosition { get => new Vector2(localPosition.x, localPosition.y); set => localPosition = new Vector3(value.x, value.y, localPosition.z); }
        public Vector3 anchoredPosition3D { get => localPosition; set => localPosition = value; }
        internal void CopyRect(RectTransform r) { anchorMin = r.anchorMin; anchorMax = r.anchorMax; pivot = r.pivot; sizeDelta = r.sizeDelta; }

        // the parent's size along an axis (the screen for a root)
        float ParentSize(int axis)
        {
            if (parent is RectTransform p) return axis == 0 ? p.rect.width : p.rect.height;
            return axis == 0 ? Screen.width : Screen.height;
        }
        public Rect rect
        {
            get
            {
                float w = sizeDelta.x + (anchorMax.x - anchorMin.x) * ParentSize(0);
                float h = sizeDelta.y + (anchorMax.y - anchorMin.y) * ParentSize(1);
                return new Rect(-pivot.x * w, -pivot.y * h, w, h);
            }
        }
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis;
            var s = sizeDelta;
            float v = size - (i == 0 ? anchorMax.x - anchorMin.x : anchorMax.y - anchorMin.y) * ParentSize(i);
            sizeDelta = i == 0 ? new Vector2(v, s.y) : new Vector2(s.x, v);
        }
    }
}
