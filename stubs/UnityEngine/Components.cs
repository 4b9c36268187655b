// Stand-in for the engine's rendering, sound, physics and animation components: they hold their values and draw nothing.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum CameraClearFlags { Skybox = 1, Color = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        static readonly List<Camera> gAll = new List<Camera>();
        public Camera() { gAll.Add(this); }
        /// <summary>
        /// Falls back to any active camera when none is tagged MainCamera, unlike Unity, which then
        /// gives null.
        /// </summary>
        public static Camera main { get { foreach (Camera c in gAll) if (alive(c) && c.gameObject.activeInHierarchy && c.tag == "MainCamera") return c; foreach (Camera c in gAll) if (alive(c) && c.gameObject.activeInHierarchy) return c; return null; } }
        public static Camera current { get { return main; } }
        public static Camera[] allCameras { get { return gAll.FindAll(c => alive(c)).ToArray(); } }
        public bool orthographic { get; set; } = true;
        public float orthographicSize { get; set; } = 1f;
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = -10f;
        public float farClipPlane { get; set; } = 10f;
        public float depth { get; set; }
        public int cullingMask { get; set; } = -1;
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        public Color backgroundColor { get; set; }
        public CameraClearFlags clearFlags { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);
        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }

        // an orthographic camera: orthographicSize world units from the centre to the top of the screen
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            // Always maps as orthographic, ignoring the orthographic flag, rotation and rect,
            // unlike Unity, which follows the camera's projection.
            float unit = 2f * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width * 0.5f) * unit, c.y + (p.y - Screen.height * 0.5f) * unit, p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float unit = 2f * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / unit + Screen.width * 0.5f, (p.y - c.y) / unit + Screen.height * 0.5f, p.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
        public Vector3 WorldToViewportPoint(Vector3 p) { Vector3 s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
        public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
        /// <summary>
        /// The ray always points along world z, whatever the camera's rotation, unlike Unity, where
        /// it follows the camera.
        /// </summary>
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), Vector3.forward); }
    }

    public struct Ray
    {
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
        public Vector3 origin { get; set; }
        public Vector3 direction { get; set; }
    }

    public struct LayerMask
    {
        static readonly string[] gNames = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "tile", "field", "fieldui", "ui", "highui", "topui" };
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
        public static string LayerToName(int layer) { return layer >= 0 && layer < gNames.Length ? gNames[layer] : string.Empty; }
        public static int NameToLayer(string name) { return Array.IndexOf(gNames, name); }
        public static int GetMask(params string[] names) { int m = 0; foreach (string n in names) { int l = NameToLayer(n); if (l >= 0) m |= 1 << l; } return m; }
    }

    public class Shader : Object
    {
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, float> vFloats = new Dictionary<string, float>();
        public Material(Shader shader) { this.shader = shader; name = shader == null ? "Material" : shader.name; }
        public Material(Material source) { shader = source.shader; color = source.color; name = source.name; foreach (var p in source.vFloats) vFloats[p.Key] = p.Value; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        public int renderQueue { get; set; }
        /// <summary>
        /// Always true here, unlike Unity, which checks the shader for the property.
        /// </summary>
        public bool HasProperty(string name) { return true; }
        public void SetFloat(string name, float value) { vFloats[name] = value; }
        public float GetFloat(string name) { float v; return vFloats.TryGetValue(name, out v) ? v : 0f; }
        /// <summary>
        /// The name is ignored: every colour property shares the one colour, unlike Unity, which
        /// keeps each by name.
        /// </summary>
        public void SetColor(string name, Color value) { color = value; }
        public Color GetColor(string name) { return color; }
        public void CopyPropertiesFromMaterial(Material m) { color = m.color; foreach (var p in m.vFloats) vFloats[p.Key] = p.Value; }
    }

    public class Texture : Object
    {
        public int width { get; set; } = 64;
        public int height { get; set; } = 64;
    }
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
        /// <summary>
        /// Gives an empty array, and LoadImage below reads nothing and leaves the size alone,
        /// unlike Unity, which encodes and decodes real images.
        /// </summary>
        public byte[] EncodeToPNG() { return new byte[0]; }
        public bool LoadImage(byte[] data) { return true; }
        public void Apply() { }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; set; }
        public Rect rect { get; set; } = new Rect(0f, 0f, 64f, 64f);
        public Rect textureRect { get { return rect; } }
        public Vector2 pivot { get; set; } = new Vector2(32f, 32f);
        public float pixelsPerUnit { get; set; } = 100f;
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0f)); } }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture == null ? "sprite" : texture.name }; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) { Sprite s = Create(texture, rect, pivot); s.pixelsPerUnit = pixelsPerUnit; return s; }
    }

    public class Renderer : Component
    {
        Material[] vMaterials = new Material[0];
        public bool enabled { get; set; } = true;
        /// <summary>
        /// Only checks enabled and active, unlike Unity, where it means some camera sees the
        /// renderer.
        /// </summary>
        public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
        public string sortingLayerName { get; set; } = "Default";
        public int sortingLayerID { get; set; }
        public int sortingOrder { get; set; }
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(new Vector3(1f, 1f, 0f), transform.lossyScale)); } }
        public Material sharedMaterial { get { return vMaterials.Length > 0 ? vMaterials[0] : null; } set { vMaterials = new[] { value }; } }
        /// <summary>
        /// Returns the shared material itself, unlike Unity, which copies it for this renderer on
        /// first read.
        /// </summary>
        public Material material { get { return sharedMaterial; } set { sharedMaterial = value; } }
        public Material[] sharedMaterials { get { return vMaterials; } set { vMaterials = value ?? new Material[0]; } }
        public Material[] materials { get { return vMaterials; } set { sharedMaterials = value; } }
    }
    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public bool flipY { get; set; }
        public override Bounds bounds
        {
            get
            {
                if (sprite == null) return new Bounds(transform.position, Vector3.zero);
                Bounds b = sprite.bounds;
                return new Bounds(transform.position + b.center, Vector3.Scale(b.size, transform.lossyScale));
            }
        }
    }
    public class MeshRenderer : Renderer { }
    public class Mesh : Object { }
    public class MeshFilter : Component
    {
        public Mesh mesh { get; set; }
        public Mesh sharedMesh { get; set; }
    }

    public class ParticleSystem : Component
    {
        public float startDelay { get; set; }
        public float duration { get; set; } = 1f;
        public float playbackSpeed { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }
        public bool isStopped { get { return !isPlaying; } }
        public void Play() { Play(true); }
        public void Play(bool withChildren) { isPlaying = true; }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { isPlaying = false; }
        public void Clear() { }
        public void Clear(bool withChildren) { }
        public void Simulate(float t) { }
    }

    public class RuntimeAnimatorController : Object { }
    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public float speed { get; set; } = 1f;
        public string playing { get; private set; }
        public void Play(string stateName) { playing = stateName; }
        public void Play(string stateName, int layer) { playing = stateName; }
        public void Play(string stateName, int layer, float normalizedTime) { playing = stateName; }
        public void SetTrigger(string name) { }
        public void SetBool(string name, bool value) { }
        public void SetFloat(string name, float value) { }
        public void SetInteger(string name, int value) { }
    }

    public class AudioClip : Object
    {
        public float length { get; set; } = 1f;
    }
    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
        public static bool pause { get; set; }
    }
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool loop { get; set; }
        public bool mute { get; set; }
        public bool playOnAwake { get; set; }
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Stays playing until Stop or Pause, unlike Unity, which stops at the clip's end unless
        /// looping.
        /// </summary>
        public void Play() { isPlaying = clip != null; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
    }
    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; }
        public Vector3 size { get; set; } = Vector3.one;
    }
    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
        public virtual bool OverlapPoint(Vector2 point) { return false; }
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        /// <summary>
        /// Tests an axis-aligned box, ignoring rotation, unlike Unity, which turns the box with the
        /// transform.
        /// </summary>
        public override bool OverlapPoint(Vector2 point)
        {
            Vector3 c = transform.TransformPoint(offset);
            Vector3 s = Vector3.Scale(size, transform.lossyScale);
            return Mathf.Abs(point.x - c.x) <= Mathf.Abs(s.x) * 0.5f && Mathf.Abs(point.y - c.y) <= Mathf.Abs(s.y) * 0.5f;
        }
    }
    public class Rigidbody2D : Component
    {
        public bool isKinematic { get; set; }
        public float gravityScale { get; set; } = 1f;
        public Vector2 velocity { get; set; }
    }
}
