// Stand-in for the Unity engine (UnityEngine.TextAsset): text or bytes of a loaded asset.
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] m_bytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        public TextAsset(byte[] bytes, string name) { m_bytes = bytes ?? new byte[0]; this.name = name; }
        public string text => Encoding.UTF8.GetString(m_bytes);
        public byte[] bytes => m_bytes;
        public long dataSize => m_bytes.Length;
        public override string ToString() => text;
    }
}
