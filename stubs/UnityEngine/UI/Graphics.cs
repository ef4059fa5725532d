// Stand-in for Unity's UI graphics (Graphic, Image, RawImage, Text, mesh effects): plain data holders,
// nothing drawn; meshes are not built.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public enum HorizontalWrapMode { Wrap, Overflow }

    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
    }
}

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        [SerializeField] protected Color m_Color = Color.white;
        public virtual Color color { get => m_Color; set => m_Color = value; }
        public bool raycastTarget { get; set; } = true;
        public RectTransform rectTransform => transform as RectTransform;
        public virtual Texture mainTexture => null;
        public virtual Material material { get; set; }
        /// <summary>
        /// Does nothing here; in Unity it marks layout, vertices and material to be rebuilt.
        /// </summary>
        public virtual void SetAllDirty() { }
        /// <summary>
        /// Leaves the helper empty, where Unity's Graphic fills it with a quad over its rect in its
        /// colour.
        /// </summary>
        protected virtual void OnPopulateMesh(VertexHelper vh) { vh.Clear(); }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        float _fillAmount = 1f;
        public Sprite sprite { get; set; }
        public Sprite overrideSprite { get => _override ?? sprite; set => _override = value; }
        Sprite _override;
        public Type type { get; set; }
        public float fillAmount { get => _fillAmount; set => _fillAmount = Mathf.Clamp01(value); }
        public bool preserveAspect { get; set; }
        public override Texture mainTexture => overrideSprite != null ? overrideSprite.texture : null;
        // The rect takes the sprite's pixel size.
        public void SetNativeSize()
        {
            var s = overrideSprite;
            if (s != null && rectTransform != null) { rectTransform.anchorMax = rectTransform.anchorMin; rectTransform.sizeDelta = s.rect.size; }
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
        public Rect uvRect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public override Texture mainTexture => texture;
        public void SetNativeSize()
        {
            if (texture != null && rectTransform != null)
            { rectTransform.anchorMax = rectTransform.anchorMin; rectTransform.sizeDelta = new Vector2(texture.width * uvRect.width, texture.height * uvRect.height); }
        }
    }

    public class Text : MaskableGraphic
    {
        string _text = "";
        public virtual string text { get => _text; set => _text = value ?? ""; }
        public int fontSize { get; set; } = 14;
        public float lineSpacing { get; set; } = 1f;
        public TextAnchor alignment { get; set; }
        public HorizontalWrapMode horizontalOverflow { get; set; }
        public bool supportRichText { get; set; } = true;

        // No font is measured: a full-width character takes fontSize, a half-width one half of it.
        public float preferredWidth
        {
            get
            {
                float max = 0f;
                foreach (var line in Lines())
                {
                    float w = 0f;
                    foreach (char c in line) w += c < 0x2000 ? fontSize * 0.5f : fontSize;
                    max = Mathf.Max(max, w);
                }
                return max;
            }
        }
        public float preferredHeight => Lines().Length * fontSize * lineSpacing;
        string[] Lines()
        {
            var t = supportRichText ? System.Text.RegularExpressions.Regex.Replace(_text, "<[^>]+>", "") : _text;
            return t.Split('\n');
        }
    }

    public class VertexHelper
    {
        readonly List<UIVertex> vertices = new List<UIVertex>();
        readonly List<int> indices = new List<int>();
        public int currentVertCount => vertices.Count;
        public void Clear() { vertices.Clear(); indices.Clear(); }
        public void AddUIVertexStream(List<UIVertex> verts, List<int> idx)
        {
            int start = vertices.Count;
            vertices.AddRange(verts);
            foreach (var i in idx) indices.Add(start + i);
        }
        public void AddUIVertexTriangleStream(List<UIVertex> verts)
        {
            int start = vertices.Count;
            vertices.AddRange(verts);
            for (int i = 0; i < verts.Count; i++) indices.Add(start + i);
        }
        // One vertex per index, three per triangle.
        public void GetUIVertexStream(List<UIVertex> stream)
        {
            stream.Clear();
            foreach (var i in indices) stream.Add(vertices[i]);
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour
    {
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class Shadow : BaseMeshEffect
    {
        /// <summary>
        /// Adds nothing, where Unity's Shadow appends offset, tinted copies of the vertices;
        /// Outline inherits this.
        /// </summary>
        public override void ModifyMesh(VertexHelper vh) { }
    }

    public class Outline : Shadow { }
}
