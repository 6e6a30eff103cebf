// Stand-in for the Unity engine (UnityEngine Renderer, SpriteRenderer, MeshRenderer, LineRenderer,
// ParticleSystemRenderer, MeshFilter, SortingLayer, ParticleSystem): plain components that keep the values
// set on them; nothing is drawn and no particle is simulated.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Renderer : Component
    {
        Material m_Shared, m_Instance;
        readonly MaterialPropertyBlock m_Block = new MaterialPropertyBlock();

        public bool enabled { get; set; } = true;
        public int sortingLayerID { get; set; }
        public int sortingOrder { get; set; }

        public Material sharedMaterial
        {
            get => m_Instance != null ? m_Instance : m_Shared;
            set { m_Shared = value; m_Instance = null; }
        }

        // Reading material gives this renderer its own copy of the shared one, made once.
        public Material material
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = m_Shared != null ? new Material(m_Shared) : new Material((Shader)null);
                    m_Instance.name = (m_Shared != null ? m_Shared.name : "Default-Material") + " (Instance)";
                }
                return m_Instance;
            }
            set { m_Shared = value; m_Instance = value; }
        }

        public void GetPropertyBlock(MaterialPropertyBlock properties) => properties.CopyFrom(m_Block);
        public void SetPropertyBlock(MaterialPropertyBlock properties)
        {
            if (properties == null) m_Block.m_Values.Clear();
            else m_Block.CopyFrom(properties);
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class MeshRenderer : Renderer { }
    public class LineRenderer : Renderer { }
    public class ParticleSystemRenderer : Renderer
    {
        public float sortingFudge { get; set; }
    }

    public class MeshFilter : Component
    {
        Mesh m_Shared, m_Instance;
        public Mesh sharedMesh { get => m_Instance != null ? m_Instance : m_Shared; set { m_Shared = value; m_Instance = null; } }
        // Reading mesh gives this filter its own copy of the shared mesh, made once.
        public Mesh mesh
        {
            get
            {
                if (m_Instance == null)
                {
                    m_Instance = new Mesh();
                    if (m_Shared != null)
                    {
                        m_Instance.name = m_Shared.name + " Instance";
                        m_Instance.vertices = (Vector3[])m_Shared.vertices.Clone();
                        m_Instance.uv = (Vector2[])m_Shared.uv.Clone();
                        m_Instance.triangles = (int[])m_Shared.triangles.Clone();
                    }
                }
                return m_Instance;
            }
            set { m_Shared = value; m_Instance = value; }
        }
    }

    public struct SortingLayer
    {
        static readonly Dictionary<string, int> s_Ids = new Dictionary<string, int> { { "Default", 0 } };
        // Each layer name gets its own id, the same on every call.
        public static int NameToID(string name)
        {
            lock (s_Ids)
            {
                if (!s_Ids.TryGetValue(name, out int id)) s_Ids[name] = id = s_Ids.Count;
                return id;
            }
        }
    }

    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            readonly ParticleSystem m_System;
            internal MainModule(ParticleSystem system) { m_System = system; }
            public bool useUnscaledTime { get => m_System.m_UnscaledTime; set => m_System.m_UnscaledTime = value; }
        }

        bool m_UnscaledTime;
        public MainModule main => new MainModule(this);
        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public float time { get; set; }

        // Like the engine, these act on the child systems too.
        IEnumerable<ParticleSystem> WithChildren() => GetComponentsInChildren<ParticleSystem>(true);

        public void Play() { foreach (var p in WithChildren()) { p.isPlaying = true; p.isPaused = false; } }
        public void Pause() { foreach (var p in WithChildren()) { if (p.isPlaying) { p.isPlaying = false; p.isPaused = true; } } }
        public void Stop() { foreach (var p in WithChildren()) { p.isPlaying = false; p.isPaused = false; p.time = 0f; } }
        // Moves the systems on by t seconds and leaves them paused, as the engine does.
        public void Simulate(float t) { foreach (var p in WithChildren()) { p.time += t; p.isPlaying = false; p.isPaused = true; } }
    }
}
