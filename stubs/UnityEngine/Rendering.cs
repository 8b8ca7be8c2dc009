// Stand-in for the Unity 4 engine (UnityEngine): renderers, materials, textures, cameras, sound, movie and
// animation clocks. There is no image renderer: the math is real, screen pixels are blank. Not Unity itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
    public class Shader : Object
    {
        static readonly Dictionary<string, Shader> all = new Dictionary<string, Shader>();
        public static Shader Find(string name) => all.TryGetValue(name, out var s) ? s : all[name] = new Shader { name = name };
    }

    public class Material : Object
    {
        readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
        readonly Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
        public Shader shader;
        public Material(Shader shader) { this.shader = shader; colors["_Color"] = Color.white; }
        public Material(Material m) { name = m.name; shader = m.shader; colors = new Dictionary<string, Color>(m.colors); textures = new Dictionary<string, Texture>(m.textures); }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }
        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Color GetColor(string p) => colors.TryGetValue(p, out var c) ? c : Color.clear;
        public void SetColor(string p, Color c) => colors[p] = c;
        public Texture GetTexture(string p) => textures.TryGetValue(p, out var t) ? t : null;
        public void SetTexture(string p, Texture t) => textures[p] = t;
        public bool HasProperty(string p) => colors.ContainsKey(p) || textures.ContainsKey(p);
    }

    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;
        /// The placeholder mesh's size in its own space (set by whoever builds the model).
        public Vector3 meshSize = Vector3.one;
        Material[] shared = new Material[0], instances;
        public Material[] sharedMaterials { get => shared; set { shared = value; instances = null; } }
        public Material sharedMaterial { get => shared.FirstOrDefault(); set => sharedMaterials = new[] { value }; }
        // As in Unity, touching .material(s) gives this renderer its own copies, named "<name> (Instance)".
        public Material[] materials
        {
            get => instances ??= shared.Select(m => new Material(m) { name = m.name + " (Instance)" }).ToArray();
            set { instances = value; }
        }
        public Material material { get => materials.FirstOrDefault(); set => materials = new[] { value }; }
        public Bounds bounds => new Bounds(transform.position, Vector3.Scale(transform.lossyScale, meshSize));
    }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public enum TextureFormat { Alpha8, ARGB32, RGB24, RGBA32 }

    public class Texture2D : Texture
    {
        Color[] pixels;
        public TextureFormat format { get; }
        /// Made at run time (not loaded from a file).
        public bool runtime { get; private set; } = true;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, false) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap)
        {
            this.width = width; this.height = height; this.format = format; pixels = new Color[width * height];
        }
        internal static Texture2D FromFile(byte[] data)
        {
            bool png = data.Length >= 24 && data[1] == 'P' && data[2] == 'N' && data[3] == 'G';
            int w = png ? data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19] : 0;
            int h = png ? data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23] : 0;
            return new Texture2D(w, h) { runtime = false };
        }
        public Color GetPixel(int x, int y) => x >= 0 && y >= 0 && x < width && y < height ? pixels[y * width + x] : Color.clear;
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
        public void Apply() { }
        public int paintedPixels => pixels.Count(p => p.a > 0);
        // The screen holds no image here: what is read is blank (opaque black).
        public void ReadPixels(Rect source, int destX, int destY)
        {
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++) SetPixel(destX + x, destY + y, Color.black);
        }

        public byte[] EncodeToPNG()
        {
            var raw = new MemoryStream();
            for (int y = height - 1; y >= 0; y--)
            {
                raw.WriteByte(0);
                for (int x = 0; x < width; x++)
                {
                    Color c = pixels[y * width + x];
                    foreach (float f in new[] { c.r, c.g, c.b, c.a }) raw.WriteByte((byte)Mathf.Clamp(f * 255 + 0.5f, 0, 255));
                }
            }
            var z = new MemoryStream();
            using (var zs = new ZLibStream(z, CompressionLevel.Fastest, true)) raw.WriteTo(zs);
            var png = new MemoryStream();
            png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 });
            Chunk(png, "IHDR", Be(width).Concat(Be(height)).Concat(new byte[] { 8, 6, 0, 0, 0 }).ToArray());
            Chunk(png, "IDAT", z.ToArray());
            Chunk(png, "IEND", new byte[0]);
            return png.ToArray();
        }
        static byte[] Be(int v) => new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v };
        static void Chunk(Stream s, string type, byte[] data)
        {
            byte[] t = System.Text.Encoding.ASCII.GetBytes(type);
            s.Write(Be(data.Length)); s.Write(t); s.Write(data);
            uint crc = 0xFFFFFFFF;
            foreach (byte b in t.Concat(data))
            {
                crc ^= b;
                for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
            }
            s.Write(Be((int)~crc));
        }
    }

    /// Sound, movie and animation clocks that the player loop advances.
    internal interface IClock { void Advance(float dt); }
    internal static class Media
    {
        internal static readonly List<IClock> playing = new List<IClock>();
        internal static void Advance(float dt) { foreach (var c in playing.ToList()) c.Advance(dt); }
        // A placeholder sound or movie may hold its length in seconds as text.
        internal static float LengthOf(byte[] data) =>
            float.TryParse(System.Text.Encoding.ASCII.GetString(data).Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float f) ? f : 0;
    }

    public class AudioClip : Object { public float length { get; internal set; } }

    public class AudioSource : Behaviour, IClock
    {
        public AudioClip clip;
        public bool loop;
        public float time;
        public bool isPlaying { get; private set; }
        public void Play() { if (clip == null) return; isPlaying = true; if (!Media.playing.Contains(this)) Media.playing.Add(this); }
        public void Pause() { isPlaying = false; Media.playing.Remove(this); }
        public void Stop() { Pause(); time = 0; }
        void IClock.Advance(float dt)
        {
            if (destroyed) { Media.playing.Remove(this); return; }
            time += dt;
            if (time >= clip.length) { if (loop) time -= clip.length; else Stop(); }
        }
    }

    public class MovieTexture : Texture, IClock
    {
        public float duration { get; }
        public float time { get; private set; }
        public bool loop;
        public bool isPlaying { get; private set; }
        public AudioClip audioClip { get; }
        internal MovieTexture(float length) { duration = length; audioClip = new AudioClip { length = length }; width = 640; height = 360; }
        public void Play() { isPlaying = true; if (!Media.playing.Contains(this)) Media.playing.Add(this); }
        public void Pause() { isPlaying = false; Media.playing.Remove(this); }
        public void Stop() { Pause(); time = 0; }
        void IClock.Advance(float dt)
        {
            time += dt;
            if (time >= duration) { if (loop) time -= duration; else { isPlaying = false; Media.playing.Remove(this); time = duration; } }
        }
    }

    public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }

    public class AnimationClip : Object { public float length { get; internal set; } }

    /// Where an Animation's clip stands: its time along the clip's length.
    public class AnimationState { public string name; public float time; public float length { get; internal set; } }

    /// An Animation with one clip, its default, played by its state.
    public class Animation : Behaviour, IClock
    {
        AnimationClip defaultClip;
        AnimationState state;
        public AnimationClip clip
        {
            get => defaultClip;
            internal set { defaultClip = value; state = new AnimationState { name = value.name, length = value.length }; }
        }
        public AnimationState this[string name] => state != null && state.name == name ? state : null;
        public WrapMode wrapMode = WrapMode.Once;
        public bool isPlaying { get; private set; }
        public bool Play() { isPlaying = true; if (!Media.playing.Contains(this)) Media.playing.Add(this); return true; }
        public void Stop() { isPlaying = false; Media.playing.Remove(this); }
        void IClock.Advance(float dt)
        {
            if (destroyed) { Media.playing.Remove(this); return; }
            state.time += dt;
            if (state.time >= state.length) { if (wrapMode == WrapMode.Loop && state.length > 0) state.time %= state.length; else { state.time = state.length; Stop(); } }
        }
    }

    public class Light : Behaviour { public int cullingMask = -1; public float intensity = 1; }
    public class GUITexture : Behaviour { public Texture texture; public Rect pixelInset; public Color color = Color.white; }
    public class GUIText : Behaviour { public string text = ""; }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public Color backgroundColor;
        public int cullingMask = -1;
        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000, orthographicSize = 5, depth;
        public bool orthographic;
        Rect Pixels => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
        float Aspect => Pixels.width / Pixels.height;
        // Half extents of the view at distance 1 (perspective) or the ortho half size.
        Vector2 Half(float z) => orthographic ? new Vector2(orthographicSize * Aspect, orthographicSize)
            : new Vector2((float)Math.Tan(fieldOfView * Math.PI / 360) * Aspect * z, (float)Math.Tan(fieldOfView * Math.PI / 360) * z);
        Vector2 Ndc(Vector3 p) { Rect r = Pixels; return new Vector2((p.x - r.x) / r.width * 2 - 1, (p.y - r.y) / r.height * 2 - 1); }

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector2 n = Ndc(p), h = Half(p.z);
            return transform.position + transform.rotation * new Vector3(n.x * h.x, n.y * h.y, p.z);
        }
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            return new Ray(near, orthographic ? transform.forward : near - transform.position);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 l = Quaternion.Inverse(transform.rotation) * (w - transform.position);
            Vector2 h = Half(l.z); Rect r = Pixels;
            return new Vector3((l.x / h.x + 1) / 2 * r.width + r.x, (l.y / h.y + 1) / 2 * r.height + r.y, l.z);
        }
    }

    public static class Physics
    {
        // Hits the bounds of every visible renderer.
        public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
        {
            hit = new RaycastHit();
            float best = distance;
            foreach (var g in Player.objects.ToList())
            {
                var r = g.renderer;
                if (r == null || !r.enabled || !g.activeInHierarchy) continue;
                float d = r.bounds.Intersect(ray);
                if (d >= 0 && d <= best) { best = d; hit = new RaycastHit { collider = new Collider { gameObject = g }, distance = d, point = ray.GetPoint(d) }; }
            }
            return hit.collider != null;
        }
        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray, out hit, float.MaxValue);
    }
}
