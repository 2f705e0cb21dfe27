// Stand-in for the engine's cameras, renderers, materials and shaders. Nothing is drawn: each keeps
// the state it is given (aspect, render queue, shader, properties, keywords) and gives it back.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private static readonly List<Camera> s_cameras = new List<Camera>();
        private float m_aspect = -1f;

        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;
        public bool orthographic;
        public float orthographicSize = 5f;
        public Rect rect = new Rect(0, 0, 1, 1);

        public Camera() { s_cameras.Add(this); }

        // The first enabled, active camera tagged "MainCamera".
        public static Camera main
        {
            get
            {
                s_cameras.RemoveAll(c => c.m_destroyed);
                foreach (Camera c in s_cameras)
                    if (c.gameObject != null && c.isActiveAndEnabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }
        public static Camera current { get { return main; } }

        // Follows the screen until set.
        public float aspect
        {
            get { return m_aspect > 0f ? m_aspect : (float)pixelWidth / pixelHeight; }
            set { m_aspect = value; }
        }
        public int pixelWidth { get { return Mathf.RoundToInt(Screen.width * rect.width); } }
        public int pixelHeight { get { return Mathf.RoundToInt(Screen.height * rect.height); } }

        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 v = transform.InverseTransformPoint(p);
            float h = orthographic ? orthographicSize : Mathf.Max(v.z, 1e-5f) * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return new Vector3(0.5f + v.x / (2f * h * aspect), 0.5f + v.y / (2f * h), v.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 v)
        {
            float h = orthographic ? orthographicSize : v.z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            return transform.TransformPoint(new Vector3((v.x - 0.5f) * 2f * h * aspect, (v.y - 0.5f) * 2f * h, v.z));
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 v = WorldToViewportPoint(p);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) { return ViewportToWorldPoint(ScreenToViewportPoint(s)); }
        public Vector3 ScreenToViewportPoint(Vector3 s) { return new Vector3(s.x / pixelWidth, s.y / pixelHeight, s.z); }
        public Ray ScreenPointToRay(Vector3 s)
        {
            if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, nearClipPlane)), transform.forward);
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(s.x, s.y, 1f)) - transform.position);
        }
    }

    public class Shader : Object
    {
        private int m_renderQueue = 2000;

        /// <summary>
        /// Any name gives a new shader, and a name containing "Transparent" or "Particles" gets
        /// queue 3000 instead of 2000; Unity's Shader.Find returns null when no shader has that
        /// name.
        /// </summary>
        public static Shader Find(string name)
        {
            Shader s = new Shader();
            s.name = name;
            if (name.Contains("Transparent") || name.Contains("Particles") || name.Contains("Unlit/Transparent")) s.m_renderQueue = 3000;
            return s;
        }
        public int renderQueue { get { return m_renderQueue; } }
        /// <summary>
        /// Always true in this stub, while Unity reports whether the shader can run on the current
        /// graphics hardware.
        /// </summary>
        public bool isSupported { get { return true; } }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, object> m_props = new Dictionary<string, object>();
        private readonly List<string> m_keywords = new List<string>();
        private int m_renderQueue = -1;

        public Shader shader;

        public Material(Shader shader)
        {
            this.shader = shader;
            name = shader != null ? shader.name : string.Empty;
            m_props["_Color"] = Color.white;
            m_props["_MainTex"] = null;
        }
        public Material(Material source)
        {
            CopyPropertiesFromMaterial(source);
            shader = source.shader;
            name = source.name;
        }

        // -1 means the shader's own queue.
        public int renderQueue
        {
            get { return m_renderQueue >= 0 ? m_renderQueue : (shader != null ? shader.renderQueue : 2000); }
            set { m_renderQueue = value; }
        }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public string[] shaderKeywords { get { return m_keywords.ToArray(); } set { m_keywords.Clear(); m_keywords.AddRange(value); } }

        /// <summary>
        /// True only for properties set on this material or copied into it, plus the two defaults
        /// from the constructor; in Unity the answer comes from the properties the shader declares.
        /// </summary>
        public bool HasProperty(string prop) { return m_props.ContainsKey(prop); }
        public void SetFloat(string prop, float value) { m_props[prop] = value; }
        public float GetFloat(string prop) { object v; return m_props.TryGetValue(prop, out v) && v is float ? (float)v : 0f; }
        public void SetColor(string prop, Color value) { m_props[prop] = value; }
        public Color GetColor(string prop) { object v; return m_props.TryGetValue(prop, out v) && v is Color ? (Color)v : Color.clear; }
        public void SetVector(string prop, Vector4 value) { m_props[prop] = value; }
        public void SetTexture(string prop, Texture value) { m_props[prop] = value; }
        public Texture GetTexture(string prop) { object v; return m_props.TryGetValue(prop, out v) ? v as Texture : null; }
        public void EnableKeyword(string keyword) { if (!m_keywords.Contains(keyword)) m_keywords.Add(keyword); }
        public void DisableKeyword(string keyword) { m_keywords.Remove(keyword); }
        public bool IsKeywordEnabled(string keyword) { return m_keywords.Contains(keyword); }
        public void CopyPropertiesFromMaterial(Material source)
        {
            m_props.Clear();
            foreach (KeyValuePair<string, object> kv in source.m_props) m_props[kv.Key] = kv.Value;
            m_keywords.Clear();
            m_keywords.AddRange(source.m_keywords);
            m_renderQueue = source.m_renderQueue;
        }
    }

    public struct Ray
    {
        private Vector3 m_origin;
        private Vector3 m_direction;
        public Ray(Vector3 origin, Vector3 direction) { m_origin = origin; m_direction = direction.normalized; }
        public Vector3 origin { get { return m_origin; } set { m_origin = value; } }
        public Vector3 direction { get { return m_direction; } set { m_direction = value.normalized; } }
        public Vector3 GetPoint(float distance) { return m_origin + m_direction * distance; }
    }

    // Renderer.material and .materials hand out per-renderer copies of the shared materials on first use.
    public class Renderer : Component
    {
        private Material[] m_shared = new Material[0];
        private bool m_instanced;

        public Material sharedMaterial
        {
            get { return m_shared.Length > 0 ? m_shared[0] : null; }
            set { if (m_shared.Length == 0) m_shared = new Material[1]; m_shared[0] = value; }
        }
        public Material[] sharedMaterials
        {
            get { return (Material[])m_shared.Clone(); }
            set { m_shared = value != null ? (Material[])value.Clone() : new Material[0]; m_instanced = false; }
        }
        public Material material
        {
            get { Instance(); return sharedMaterial; }
            set { sharedMaterial = value; }
        }
        public Material[] materials
        {
            get { Instance(); return (Material[])m_shared.Clone(); }
            set { sharedMaterials = value; m_instanced = true; }
        }

        private void Instance()
        {
            if (m_instanced) return;
            for (int i = 0; i < m_shared.Length; i++)
            {
                if (m_shared[i] == null) continue;
                Material copy = new Material(m_shared[i]);
                copy.name = m_shared[i].name + " (Instance)";
                m_shared[i] = copy;
            }
            m_instanced = true;
        }
    }

    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    // Forces one of its levels or leaves the choice to the engine (-1).
    public class LODGroup : Component
    {
        private int m_forced = -1;
        public int forcedLOD { get { return m_forced; } }
        public void ForceLOD(int index) { m_forced = index; }
    }

    public struct LayerMask
    {
        private int m_Mask;
        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
        public static int NameToLayer(string layerName) { return System.Array.IndexOf(LayerNames.names, layerName); }
    }
}
