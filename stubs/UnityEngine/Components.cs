// Stand-in for the UnityEngine built-in components: Camera, renderers, colliders, audio.
namespace UnityEngine
{
    public class Camera : Behaviour
    {
        [SerializeField] float m_FieldOfView = 60f;

        public float fieldOfView { get { return m_FieldOfView; } set { m_FieldOfView = value; } }
    }

    public class Renderer : Component
    {
        /// <summary>
        /// One material only, unlike Unity's Renderer, which also keeps a materials array.
        /// </summary>
        [SerializeField] Material m_Material;
        [System.NonSerialized] bool m_Instanced;

        public Material sharedMaterial
        {
            get { return m_Material; }
            set { m_Material = value; m_Instanced = false; }
        }

        // Like Unity, the first read makes this renderer its own copy of the shared material.
        public Material material
        {
            get
            {
                if (!m_Instanced && m_Material != null)
                {
                    m_Material = new Material(m_Material) { name = m_Material.name + " (Instance)" };
                    m_Instanced = true;
                }
                return m_Material;
            }
            set { m_Material = value; m_Instanced = true; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class BoxCollider : Component
    {
        [SerializeField] Vector3 m_Center = Vector3.zero;
        [SerializeField] Vector3 m_Size = Vector3.one;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        [System.NonSerialized] bool m_Playing;
        [System.NonSerialized] float m_StartTime;

        // Playing from Play until Stop, or until the clip's length has passed unless looping.
        public bool isPlaying
        {
            // Measured on scaled Time.time here; Unity's audio ignores Time.timeScale, so at
            // timeScale 0 this stub keeps reporting playing.
            get { return m_Playing && clip != null && (loop || Time.time - m_StartTime < clip.length); }
        }

        public void Play()
        {
            m_Playing = true;
            m_StartTime = Time.time;
        }

        public void Stop() { m_Playing = false; }
    }
}
