// Stand-in for the Unity engine (UnityEngine Texture, Texture2D, RenderTexture, Sprite, Material,
// MaterialPropertyBlock, Shader, Font, Mesh): plain assets that keep what is set on them; nothing is drawn.
// Texture2D keeps its pixels; LoadImage reads the size from a PNG or JPEG header (no decoding).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    public class Texture2D : Texture
    {
        Color[] m_Pixels;
        public TextureFormat format { get; private set; }

        // Blank, for an asset loaded by name.
        Texture2D() : this(0, 0) { }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        /// <summary>
        /// mipChain is ignored here, and so is miplevel in GetPixels and SetPixels, unlike Unity,
        /// which builds and addresses mip levels when a mip chain is asked for.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            format = textureFormat;
            Resize(width, height);
        }

        void Resize(int w, int h)
        {
            base.width = w; base.height = h;
            m_Pixels = new Color[Math.Max(0, w) * Math.Max(0, h)];
        }

        public Color[] GetPixels(int miplevel) => (Color[])m_Pixels.Clone();
        public void SetPixels(Color[] colors, int miplevel)
        {
            if (colors.Length != m_Pixels.Length) throw new ArgumentException("Array size must match the texture's pixel count.");
            Array.Copy(colors, m_Pixels, colors.Length);
        }
        /// <summary>
        /// Out-of-range coordinates are always clamped to the edge in this stub, unlike Unity,
        /// which clamps or repeats them by the texture's wrap mode.
        /// </summary>
        public Color GetPixel(int x, int y)
        {
            if (width == 0 || height == 0) return default(Color);
            x = Mathf.Clamp(x, 0, width - 1); y = Mathf.Clamp(y, 0, height - 1);
            return m_Pixels[y * width + x];
        }
        // u, v in 0..1; the four nearest pixels blended.
        public Color GetPixelBilinear(float u, float v)
        {
            float x = u * width - 0.5f, y = v * height - 0.5f;
            int x0 = Mathf.FloorToInt(x), y0 = Mathf.FloorToInt(y);
            float fx = x - x0, fy = y - y0;
            Color a = Color.Lerp(GetPixel(x0, y0), GetPixel(x0 + 1, y0), fx);
            Color b = Color.Lerp(GetPixel(x0, y0 + 1), GetPixel(x0 + 1, y0 + 1), fx);
            return Color.Lerp(a, b, fy);
        }
        /// <summary>
        /// This has an empty body in this stub, unlike Unity, which uploads the changed pixels to
        /// the GPU. Here the pixel array is read directly, so changes show without it.
        /// </summary>
        public void Apply() { }

        internal bool LoadImageSize(byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            // PNG: signature, then the IHDR chunk with big-endian width and height.
            if (data[0] == 0x89 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G')
            {
                Resize(BigEndian(data, 16), BigEndian(data, 20));
                format = TextureFormat.RGBA32;
                return true;
            }
            // JPEG: walk the segments to a start-of-frame marker, which holds height then width.
            if (data[0] == 0xFF && data[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < data.Length && data[i] == 0xFF)
                {
                    byte marker = data[i + 1];
                    int len = (data[i + 2] << 8) | data[i + 3];
                    if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC)
                    {
                        Resize((data[i + 7] << 8) | data[i + 8], (data[i + 5] << 8) | data[i + 6]);
                        format = TextureFormat.RGB24;
                        return true;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }

        static int BigEndian(byte[] d, int o) => (d[o] << 24) | (d[o + 1] << 16) | (d[o + 2] << 8) | d[o + 3];
    }

    public static class ImageConversion
    {
        /// <summary>
        /// In this stub only the size is read and the pixels are left at default (all zero), unlike
        /// Unity, which decodes the image into the texture's pixels.
        /// </summary>
        public static bool LoadImage(this Texture2D tex, byte[] data) => tex.LoadImageSize(data);
    }

    public class RenderTexture : Texture
    {
        RenderTexture() { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format)
        {
            this.width = width; this.height = height; this.depth = depth; this.format = format;
        }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
            => new Sprite { texture = texture, rect = rect, pivot = new Vector2(pivot.x * rect.width, pivot.y * rect.height) };
    }

    public class Shader : Object
    {
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int>();
        public static int PropertyToID(string name)
        {
            lock (s_Ids)
            {
                if (!s_Ids.TryGetValue(name, out int id)) s_Ids[name] = id = s_Ids.Count + 1;
                return id;
            }
        }
    }

    // Named property values, as a material or a property block keeps them.
    public class MaterialPropertyBlock
    {
        internal readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();
        public void SetColor(int nameID, Color value) => m_Values[nameID] = value;
        public void SetFloat(int nameID, float value) => m_Values[nameID] = value;
        public void SetVector(int nameID, Vector4 value) => m_Values[nameID] = value;
        public Color GetColor(int nameID) => m_Values.TryGetValue(nameID, out var v) && v is Color c ? c : default;
        internal void CopyFrom(MaterialPropertyBlock other)
        {
            m_Values.Clear();
            foreach (var kv in other.m_Values) m_Values[kv.Key] = kv.Value;
        }
    }

    public class Material : Object
    {
        readonly Dictionary<int, object> m_Values = new Dictionary<int, object>();

        Material() { }
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source)
        {
            if (source == null) return;
            shader = source.shader;
            name = source.name;
            foreach (var kv in source.m_Values) m_Values[kv.Key] = kv.Value;
        }

        public Shader shader { get; set; }
        public void SetInt(string name, int value) => m_Values[Shader.PropertyToID(name)] = value;
        public void SetTextureScale(string name, Vector2 value) => m_Values[Shader.PropertyToID(name + "_ST.scale")] = value;
    }

    public class Font : Object { }

    public class Mesh : Object
    {
        public Mesh() { }
        public Vector3[] vertices { get; set; } = new Vector3[0];
        public Vector2[] uv { get; set; } = new Vector2[0];
        public int[] triangles { get; set; } = new int[0];
        public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; }
    }
}
