// Stand-in for UnityEngine's assets and scene components: textures, sprites, audio, camera, renderers, colliders, particles, curves.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

    public class Texture : Object
    {
        public virtual int width { get; set; }
        public virtual int height { get; set; }
    }

    /// <summary>A blank texture: it knows its size and keeps the pixels that are set on it.</summary>
    public class Texture2D : Texture
    {
        Color32[] mPixels;
        public TextureFormat format { get; }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
        {
            this.width = width; this.height = height; format = textureFormat;
            mPixels = new Color32[width * height];
        }
        /// <summary>
        /// Coordinates out of range are always clamped here, whereas Unity clamps or repeats them
        /// by the texture's wrap mode, which is repeat by default.
        /// </summary>
        public Color GetPixel(int x, int y) { return mPixels[Math.Clamp(y, 0, height - 1) * width + Math.Clamp(x, 0, width - 1)]; }
        /// <summary>
        /// Takes the one pixel at or below the point, whereas Unity blends the four nearest pixels.
        /// </summary>
        public Color GetPixelBilinear(float u, float v) { return GetPixel((int)(u * width), (int)(v * height)); }
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) mPixels[y * width + x] = c; }
        public Color32[] GetPixels32() { return (Color32[])mPixels.Clone(); }
        public void Apply() { }
        public void Apply(bool updateMipmaps) { }
        public bool Resize(int w, int h) { width = w; height = h; mPixels = new Color32[w * h]; return true; }

        /// <summary>Reads the size from a PNG or JPEG header; the pixels stay blank.</summary>
        public bool LoadImage(byte[] data)
        {
            if (!ImageConversion.TryReadSize(data, out var w, out var h)) return false;
            Resize(w, h);
            return true;
        }
        public byte[] EncodeToPNG() { return ImageConversion.EncodeToPNG(this); }
        /// <summary>
        /// The quality is ignored and PNG bytes come back, whereas Unity encodes a JPEG.
        /// </summary>
        public byte[] EncodeToJPG(int quality = 75) { return ImageConversion.EncodeToPNG(this); }
    }

    public static class ImageConversion
    {
        public static bool LoadImage(Texture2D tex, byte[] data) { return tex.LoadImage(data); }
        public static byte[] EncodeToJPG(Texture2D tex, int quality = 75) { return EncodeToPNG(tex); }

        internal static bool TryReadSize(byte[] d, out int w, out int h)
        {
            w = h = 0;
            if (d == null || d.Length < 24) return false;
            if (d[0] == 0x89 && d[1] == 'P' && d[2] == 'N' && d[3] == 'G')
            {
                w = (d[16] << 24) | (d[17] << 16) | (d[18] << 8) | d[19];
                h = (d[20] << 24) | (d[21] << 16) | (d[22] << 8) | d[23];
                return w > 0 && h > 0;
            }
            if (d[0] == 0xFF && d[1] == 0xD8)
            {
                int i = 2;
                while (i + 9 < d.Length)
                {
                    if (d[i] != 0xFF) return false;
                    int marker = d[i + 1], len = (d[i + 2] << 8) | d[i + 3];
                    if (marker >= 0xC0 && marker <= 0xC3)
                    {
                        h = (d[i + 5] << 8) | d[i + 6];
                        w = (d[i + 7] << 8) | d[i + 8];
                        return w > 0 && h > 0;
                    }
                    i += 2 + len;
                }
            }
            return false;
        }

        /// <summary>A true PNG of the texture's pixels.</summary>
        public static byte[] EncodeToPNG(Texture2D tex)
        {
            var raw = new MemoryStream();
            var px = tex.GetPixels32();
            for (int y = tex.height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < tex.width; x++) { var p = px[y * tex.width + x]; raw.WriteByte(p.r); raw.WriteByte(p.g); raw.WriteByte(p.b); raw.WriteByte(p.a); }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A });
            var ihdr = new byte[13];
            Put(ihdr, 0, tex.width); Put(ihdr, 4, tex.height); ihdr[8] = 8; ihdr[9] = 6;
            Chunk(png, "IHDR", ihdr); Chunk(png, "IDAT", z.ToArray()); Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static void Put(byte[] b, int at, int v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }
        static void Chunk(Stream s, string type, byte[] data)
        {
            var len = new byte[4]; Put(len, 0, data.Length); s.Write(len);
            var body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
            s.Write(body);
            uint crc = 0xFFFFFFFF;
            foreach (var b in body) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1; }
            var c = new byte[4]; Put(c, 0, (int)~crc); s.Write(c);
        }
    }

    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth) { this.width = width; this.height = height; }
        public static RenderTexture active { get; set; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Vector2 pivot { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, pivot = pivot, name = texture?.name };
        }
        /// <summary>A blank sprite with a name, for art that is not here.</summary>
        public static Sprite Blank(string name) { var t = new Texture2D(2, 2) { name = name }; return new Sprite { texture = t, rect = new Rect(0, 0, 2, 2), name = name }; }
    }

    public class TextAsset : Object
    {
        readonly byte[] mBytes;
        public TextAsset() : this("") { }
        public TextAsset(string text) { mBytes = System.Text.Encoding.UTF8.GetBytes(text); }
        internal TextAsset(byte[] bytes) { mBytes = bytes; }
        public string text { get { return System.Text.Encoding.UTF8.GetString(mBytes).TrimStart('\uFEFF'); } }
        public byte[] bytes { get { return mBytes; } }
    }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader here, whereas Unity returns null for a shader it cannot
        /// find.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        public Material(Shader shader) { this.shader = shader; }
        /// <summary>
        /// Only the shader and color are copied, whereas Unity copies every property of the source
        /// material.
        /// </summary>
        public Material(Material source) { shader = source?.shader; color = source?.color ?? Color.white; }
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Texture mainTexture { get; set; }
        /// <summary>
        /// Nothing set here is kept, so GetFloat always gives 0, whereas Unity reads set values
        /// back.
        /// </summary>
        public void SetFloat(string name, float value) { }
        public void SetFloat(int id, float value) { }
        public void SetInt(string name, int value) { }
        public float GetFloat(string name) { return 0f; }
    }

    public class Font : Object { }

    public class AudioClip : Object
    {
        /// <summary>
        /// length is a settable one-second default and samples a fixed 44100, whereas in Unity both
        /// come from the clip's audio data.
        /// </summary>
        public float length { get; set; } = 1f;
        public int samples { get { return 44100; } }
    }

    /// <summary>Plays nothing; what it is told to play is logged.</summary>
    public class AudioSource : Behaviour
    {
        float mStartedAt = -1f;
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public float volume { get; set; } = 1f;
        public float pitch { get; set; } = 1f;
        public bool playOnAwake { get; set; } = true;
        public float time { get; set; }
        public bool isPlaying
        {
            get { return mStartedAt >= 0f && (loop || clip == null || Time.unscaledTime - mStartedAt < clip.length); }
        }
        public void Play() { mStartedAt = Time.unscaledTime; Debug.Log("Audio play: " + (clip ? clip.name : "(none)") + (loop ? " (loop)" : "")); }
        /// <summary>
        /// The delay is ignored and play starts at once, whereas Unity waits that many samples
        /// first.
        /// </summary>
        public void Play(ulong delay) { Play(); }
        public void Stop() { if (mStartedAt >= 0f) Debug.Log("Audio stop: " + (clip ? clip.name : "(none)")); mStartedAt = -1f; }
        /// <summary>A disabled source stops; enabled again it plays its clip if it plays on awake.</summary>
        internal override void UpdateState(bool active)
        {
            base.UpdateState(active);
            if (!active) Stop();
            else if (playOnAwake && clip != null) Play();
        }
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }


    /// <summary>An orthographic camera whose screen is Screen.width x Screen.height around its position.</summary>
    public class Camera : Behaviour
    {
        /// <summary>
        /// Falls back to any camera when none is tagged MainCamera, whereas Unity then returns
        /// null.
        /// </summary>
        public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")) ?? Object.FindObjectOfType<Camera>(); } }
        public float orthographicSize { get; set; } = 5f;
        public float depth { get; set; }
        public float aspect { get { return (float)Screen.width / Screen.height; } }
        float UnitsPerPixel { get { return orthographicSize * 2f / Screen.height; } }
        /// <summary>
        /// The camera's rotation is ignored, whereas Unity projects through the camera's whole
        /// transform.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            var local = p - transform.position;
            return new Vector3(local.x / UnitsPerPixel + Screen.width / 2f, local.y / UnitsPerPixel + Screen.height / 2f, local.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s)
        {
            var c = transform.position;
            return new Vector3(c.x + (s.x - Screen.width / 2f) * UnitsPerPixel, c.y + (s.y - Screen.height / 2f) * UnitsPerPixel, c.z + s.z);
        }
        public void Render() { }
    }


    public static class RectTransformUtility
    {
        /// <summary>World units are the UI's units here, so a screen point maps to the rectangle's local space through the camera, or directly without one.</summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = cam != null ? cam.ScreenToWorldPoint(screenPoint) : (Vector3)(screenPoint - new Vector2(Screen.width / 2f, Screen.height / 2f));
            localPoint = rect.InverseTransformPoint(world);
            // Always true, whereas Unity returns false when the screen point's ray misses the
            // rectangle's plane.
            return true;
        }
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint)
        {
            // Without a camera the world origin sits at the screen's centre here, whereas Unity
            // returns the point's x and y unchanged.
            return cam != null ? (Vector2)cam.WorldToScreenPoint(worldPoint) : new Vector2(worldPoint.x + Screen.width / 2f, worldPoint.y + Screen.height / 2f);
        }
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        public int sortingOrder { get; set; }
        public Material material { get; set; }
        public Material[] materials { get; set; } = new Material[0];
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
        public bool flipX { get; set; }
        public Vector2 size { get; set; } = Vector2.one;
    }

    public class MeshRenderer : Renderer { }

    public class Collider2D : Behaviour
    {
        public Vector2 offset { get; set; }
    }
    public class BoxCollider2D : Collider2D { public Vector2 size { get; set; } = Vector2.one; }
    public class CircleCollider2D : Collider2D { public float radius { get; set; } = 0.5f; }
    public class PolygonCollider2D : Collider2D { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
    }


    /// <summary>Plays for its duration on the frame clock.</summary>
    public class ParticleSystem : Component
    {
        float mStartedAt = -1f;
        public float duration { get; set; } = 1f;
        public bool loop { get; set; }
        public bool isPlaying { get { return mStartedAt >= 0f && (loop || Time.time - mStartedAt < duration); } }
        public bool isStopped { get { return !isPlaying; } }
        public void Play() { mStartedAt = Time.time; }
        public void Play(bool withChildren) { Play(); }
        public void Stop() { mStartedAt = -1f; }
        public void Stop(bool withChildren) { Stop(); }
        public void Clear() { }
        public void Clear(bool withChildren) { }
    }

    [Serializable]
    public struct Keyframe
    {
        public float time, value, inTangent, outTangent;
        public Keyframe(float time, float value, float inTangent, float outTangent) { this.time = time; this.value = value; this.inTangent = inTangent; this.outTangent = outTangent; }
    }

    /// <summary>Linear between its keys.</summary>
    [Serializable]
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys ?? new Keyframe[0]; }
        public int length { get { return keys.Length; } }
        /// <summary>
        /// Tangents are ignored and the keys must already be in time order, whereas Unity
        /// interpolates with the tangents and keeps its keys sorted.
        /// </summary>
        public float Evaluate(float t)
        {
            if (keys.Length == 0) return 0f;
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time)
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, Mathf.InverseLerp(keys[i - 1].time, keys[i].time, t));
            return keys[keys.Length - 1].value;
        }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public Camera worldCamera { get; set; }
        public int sortingOrder { get; set; }
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1f;
        public bool interactable { get; set; } = true;
    }

    public class CanvasRenderer : Component
    {
    }

    public class Animator : Behaviour
    {
        public float speed { get; set; } = 1f;
        /// <summary>
        /// Play and SetFloat do nothing here, unlike Unity's Animator.
        /// </summary>
        public void Play(string stateName) { }
        public void Play(string stateName, int layer) { }
        public void SetFloat(string name, float value) { }
    }

}
