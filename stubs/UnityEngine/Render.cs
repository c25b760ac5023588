// Stand-in for the Unity engine's rendering, audio, particles and animation: nothing is drawn or
// played. Materials, meshes, sprites, textures and clips are blank placeholders that keep what is
// set on them; components keep their settings.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, while Unity's Shader.Find returns null when no shader
        /// of that name is found.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; name = source.name; m_Values = new Dictionary<string, object>(source.m_Values); }
        public Material() { }
        public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
        public void SetFloat(string n, float v) { m_Values[n] = v; }
        public void SetColor(string n, Color v) { m_Values[n] = v; }
        public Color GetColor(string n) { object v; return m_Values.TryGetValue(n, out v) ? (Color)v : Color.white; }
        public void SetVector(string n, Vector4 v) { m_Values[n] = v; }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public Vector2[] uv = new Vector2[0];
        public int[] triangles = new int[0];
        public Color[] colors = new Color[0];
        public void Clear() { vertices = new Vector3[0]; uv = new Vector2[0]; triangles = new int[0]; colors = new Color[0]; }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
        /// <summary>
        /// Copies no pixels: Unity reads the given rectangle of the active render target into the
        /// texture, but here the texture stays blank.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { }
        public void Apply() { }
    }
    public enum TextureFormat { RGB24 = 3, ARGB32 = 5, RGBA32 = 4 }

    public class RenderTexture : Texture
    {
        public static RenderTexture active;
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        public Rect rect;
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect }; }
    }


    public class Renderer : Component
    {
        public bool enabled = true;
        Material m_Material;
        /// <summary>As in Unity, reading the material of a renderer without one gives it its own.</summary>
        public Material material { get { return m_Material ?? (m_Material = new Material()); } set { m_Material = value; } }
        public Material[] materials = new Material[0];
    }
    public class MeshRenderer : Renderer { }
    public class MeshFilter : Component
    {
        Mesh m_Mesh;
        public Mesh mesh { get { return m_Mesh ?? (m_Mesh = new Mesh()); } set { m_Mesh = value; } }
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }
    public enum ParticleSystemRenderMode { Billboard = 0, Stretch = 1, HorizontalBillboard = 2, VerticalBillboard = 3, Mesh = 4, None = 5 }
    public class ParticleSystemRenderer : Renderer
    {
        public ParticleSystemRenderMode renderMode;
        public Mesh mesh;
    }
    public class LineRenderer : Renderer { }
    public class TrailRenderer : Renderer { public float time = 5f; }

    public class ParticleSystem : Component
    {
        public float emissionRate = 10f, startSize = 1f, startRotation, startSpeed = 5f, startLifetime = 5f, duration = 5f;
        public bool loop = true, playOnAwake = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void Clear() { }
        /// <summary>
        /// Emits nothing, and Clear above removes nothing, unlike Unity, where Emit spawns count
        /// particles at once.
        /// </summary>
        public void Emit(int count) { }
    }

    public class AudioClip : Object { public float length; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float time;
        public bool loop, mute, playOnAwake = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; time = 0; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        /// <summary>The triggers the scripts set, kept as given.</summary>
        readonly List<string> m_Triggers = new List<string>();
        public void SetTrigger(string n) { m_Triggers.Add(n); }
        public void Play(string state) { m_Triggers.Add(state); }
        /// <summary>
        /// The value is dropped, whereas Unity sets the named float parameter that transitions can
        /// test; Play above also only records the state name instead of switching to that state.
        /// </summary>
        public void SetFloat(string n, float v) { }
    }

    public class Light : Behaviour
    {
        public Color color = Color.white;
        public float range = 10f;
    }


    public class Camera : Behaviour
    {
        public bool orthographic;
        public float orthographicSize = 5f, fieldOfView = 60f, depth;
        public Color backgroundColor = Color.black;
        public RenderTexture targetTexture;
        public static Camera main
        {
            get { GameObject g = GameObject.FindWithTag("MainCamera"); return g == null ? null : g.GetComponent<Camera>(); }
        }
        public int pixelWidth { get { return targetTexture != null ? targetTexture.width : Screen.width; } }
        public int pixelHeight { get { return targetTexture != null ? targetTexture.height : Screen.height; } }
        /// <summary>
        /// Draws nothing, where Unity renders the camera's view at once into its target texture.
        /// </summary>
        public void Render() { }

        /// <summary>Orthographic (or, plainly, perspective seen as orthographic at fieldOfView) projection looking along +z.</summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float half = orthographic ? orthographicSize : Math.Max(local.z, 0.01f) * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
            float aspect = (float)pixelWidth / pixelHeight;
            return new Vector3((local.x / (half * aspect) + 1f) * 0.5f * pixelWidth, (local.y / half + 1f) * 0.5f * pixelHeight, local.z);
        }
    }
}
