// Stand-in for the Unity 4 engine (UnityEngine): application, preferences, log, resources and WWW. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor, OSXPlayer, WindowsPlayer, OSXWebPlayer, WindowsWebPlayer, WindowsEditor, IPhonePlayer, Android }
    public enum ThreadPriority { Low, BelowNormal, Normal, High }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.WindowsPlayer;
        public static string persistentDataPath => Player.dataPath;
        public static bool runInBackground { get; set; }
        public static int targetFrameRate { get; set; }
        public static ThreadPriority backgroundLoadingPriority { get; set; }
        public static int loadedLevel => Player.loadedLevel;

        static string Arg(object a) => a is UnityScript.Lang.Array arr ? string.Join(",", arr.Cast<object>()) : Convert.ToString(a, CultureInfo.InvariantCulture);
        // The browser page and the OS are hosts: print what they would receive.
        public static void OpenURL(string url) => Player.Out("OpenURL " + url);
        public static void ExternalCall(string function, params object[] args) => Player.Out("ExternalCall " + function + " " + string.Join(" ", args.Select(Arg)));
        public static void ExternalEval(string script) => Player.Out("ExternalEval " + script);
        public static void CaptureScreenshot(string path)
        {
            if (!Path.IsPathRooted(path)) path = Path.Combine(Player.dataPath, path);   // the player's own folder
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllBytes(path, new Texture2D(Screen.width, Screen.height).EncodeToPNG());
            Player.Out("CaptureScreenshot " + path);
        }
        public static bool CanStreamedLevelBeLoaded(int level) => level >= 0 && level < Player.levels.Count;
        public static bool CanStreamedLevelBeLoaded(string level) => Player.levelNames.Contains(level);
        public static void LoadLevel(int level) => Player.RequestLevel(level);
        public static AsyncOperation LoadLevelAsync(string level) => Player.RequestLevel(level);
    }

    public static class Debug
    {
        public static void Log(object message) => Player.Out("Debug.Log " + message);
    }

    /// Kept in a file in the data folder, written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values = new Dictionary<string, string>();
        static string File_ => Path.Combine(Player.dataPath, "playerprefs.txt");
        internal static void Load()
        {
            values = new Dictionary<string, string>();
            if (!File.Exists(File_)) return;
            foreach (var line in File.ReadAllLines(File_))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
            }
        }
        public static void Save()
        {
            Directory.CreateDirectory(Player.dataPath);
            File.WriteAllLines(File_, values.Select(kv => Uri.EscapeDataString(kv.Key) + "\t" + Uri.EscapeDataString(kv.Value)));
        }
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) { values.Remove(key); Save(); }
        public static int GetInt(string key, int fallback = 0) => values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : fallback;
        public static string GetString(string key, string fallback = "") => values.TryGetValue(key, out var v) ? v : fallback;
        public static void SetInt(string key, int value) { values[key] = value.ToString(CultureInfo.InvariantCulture); Save(); }
        public static void SetString(string key, string value) { values[key] = value ?? ""; Save(); }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; }
        public byte[] bytes { get; internal set; }
    }

    /// Resources.Load: the file under the Resources folder whose path without extension is the path.
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();
        public static Object Load(string path)
        {
            string key = path.Replace('\\', '/').ToLowerInvariant();
            if (cache.TryGetValue(key, out var hit)) return hit;
            string dir = Path.Combine(Player.resourcesRoot, Path.GetDirectoryName(path) ?? "");
            string file = Directory.Exists(dir) ? Directory.GetFiles(dir).FirstOrDefault(f =>
                string.Equals(Path.GetFileNameWithoutExtension(f), Path.GetFileName(path), StringComparison.OrdinalIgnoreCase)) : null;
            Object o = file == null ? null : FromFile(file);
            if (o != null) o.name = Path.GetFileName(path);
            return cache[key] = o;
        }
        public static T Load<T>(string path) where T : Object => Load(path) as T;
        public static void UnloadUnusedAssets() { }

        internal static Object FromFile(string file)
        {
            byte[] data = File.ReadAllBytes(file);
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".png": case ".jpg": return Texture2D.FromFile(data);
                case ".guiskin": return new GUISkin();
                case ".prefab": return Prefab.Asset(System.Text.Encoding.UTF8.GetString(data));
                case ".wav": case ".ogg": case ".mp3": return new AudioClip { length = Media.LengthOf(data) };
                case ".ogv": return new MovieTexture(Media.LengthOf(data));
                default: return new TextAsset { text = System.Text.Encoding.UTF8.GetString(data), bytes = data };
            }
        }
    }

    /// file:// reads the file; http:// fetches it; isDone once it arrived.
    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        readonly Task<byte[]> task;
        public string url { get; }
        public WWW(string url)
        {
            this.url = url;
            task = url.StartsWith("file://") ? Task.FromResult(0).ContinueWith(_ => File.ReadAllBytes(Uri.UnescapeDataString(url.Substring(7))))
                : http.GetByteArrayAsync(url);
            try { task.Wait(TimeSpan.FromSeconds(10)); } catch { }
        }
        public bool isDone => task.IsCompleted;
        public string error => task.IsFaulted ? task.Exception.InnerException.Message : null;
        public byte[] bytes => task.IsCompletedSuccessfully ? task.Result : new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        public Texture2D texture { get { var t = Texture2D.FromFile(bytes); t.name = Path.GetFileNameWithoutExtension(url); return t; } }
    }
}
