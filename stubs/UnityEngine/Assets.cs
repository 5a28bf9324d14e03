// Stand-in for the UnityEngine asset classes (art is a named placeholder).
using System.Text;

namespace UnityEngine
{
    public class Material : Object
    {
        public Texture mainTexture;
        public Color color = Color.white;

        internal Material() { }

        /// <summary>
        /// Copies only name, mainTexture and color; Unity's copy constructor takes every property,
        /// the shader included.
        /// </summary>
        public Material(Material source)
        {
            name = source.name;
            mainTexture = source.mainTexture;
            color = source.color;
        }
    }

    public class Texture : Object
    {
    }

    public class Texture2D : Texture
    {
        internal Texture2D() { }
    }

    public class TextAsset : Object
    {
        byte[] m_Bytes;

        internal TextAsset(byte[] bytes) { m_Bytes = bytes ?? new byte[0]; }

        public string text { get { return Encoding.UTF8.GetString(m_Bytes); } }
        public override string ToString() { return text; }
    }

    public class AnimationClip : Object
    {
        public float length { get; internal set; }
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; }
    }
}
