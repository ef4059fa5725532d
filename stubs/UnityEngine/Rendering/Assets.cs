// Stand-in for Unity's render assets (Texture, Texture2D, RenderTexture, Sprite, Material, Shader, AudioClip):
// plain placeholders that keep what the scripts set; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture2D : Texture
    {
        byte[] data;
        Texture2D() { }   // blank placeholder (see Engine.Placeholder)
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
        // Keeps the bytes; a PNG's size is read from its header.
        public bool LoadImage(byte[] data)
        {
            this.data = data;
            if (data != null && data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
                height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            }
            // Returns true whatever the bytes hold, where Unity's LoadImage returns false for data
            // it cannot decode.
            return true;
        }
        /// <summary>
        /// Hands back the bytes given to LoadImage rather than an encoding of pixels, where Unity
        /// encodes the texture's pixels.
        /// </summary>
        public byte[] EncodeToPNG() => data;
    }

    public class RenderTexture : Texture
    {
        RenderTexture() { }
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public bool Create() => true;
        public void Release() { }
    }

    public sealed class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height), name = texture != null ? texture.name : "" };
    }

    public class Shader : Object
    {
        /// <summary>
        /// Every name gives a new Shader here, where Unity's Shader.Find returns null for a shader
        /// it cannot find.
        /// </summary>
        public static Shader Find(string name) => new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> props = new Dictionary<string, object>();
        Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; props = new Dictionary<string, object>(source.props); name = source.name; }
        public Shader shader { get; set; }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public bool HasProperty(string name) => props.ContainsKey(name);
        public Color GetColor(string name) => props.TryGetValue(name, out var v) ? (Color)v : Color.white;
        public void SetColor(string name, Color value) => props[name] = value;
        public Texture GetTexture(string name) => props.TryGetValue(name, out var v) ? (Texture)v : null;
        public void SetTexture(string name, Texture value) => props[name] = value;
        public void SetTextureOffset(string name, Vector2 value) => props[name + "_ST.offset"] = value;
        public void SetTextureScale(string name, Vector2 value) => props[name + "_ST.scale"] = value;
        public bool SetPass(int pass) => true;
    }

    public sealed class AudioClip : Object
    {
        public float length { get; set; }
    }
}
