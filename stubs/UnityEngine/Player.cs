// Stand-in for the Unity 4 player (not Unity itself): levels, the player loop in Unity's order,
// coroutines and the input that a host program feeds in each frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static bool building;
        public static readonly List<Action> levels = new List<Action>();
        public static readonly List<string> levelNames = new List<string>();
        public static int loadedLevel = -1;
        static int pendingLevel = -1;
        static AsyncOperation pendingAsync;
        public static int frameCount;
        /// How long an asynchronous level load takes.
        public static float asyncLoadSeconds = 1;
        public static Action<string> output = Console.WriteLine;
        public static string resourcesRoot = Path.Combine(AppContext.BaseDirectory, "Resources");
        public static string dataPath = Path.Combine(Path.GetTempPath(), "skeleton-data");

        /// Forget every object, level, input and preference: a fresh start of the player.
        public static void Reset()
        {
            objects.Clear(); coroutines.Clear(); levels.Clear(); levelNames.Clear();
            loadedLevel = pendingLevel = -1; pendingAsync = null; frameCount = 0;
            Time.time = 0; Input.Clear(); Input.keysHeld.Clear(); Input.touches = new Touch[0];
            Input.buttons = new bool[3]; Input.mousePosition = Vector3.zero; Screen.orientation = ScreenOrientation.LandscapeLeft;
            GUI.keyboardFocus = null; GUIUtility.keyboardControl = 0; GUI.drawn.Clear();
            PlayerPrefs.Load(); Media.playing.Clear(); Resources.cache.Clear();
            UnityEngine.Random.rng = new System.Random(1);
        }

        public static void Out(string line) => output(line);

        internal static void Report(Exception e)
        {
            while (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Out("Exception: " + e.GetType().Name + ": " + e.Message + " " + (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim());
        }

        internal static IEnumerable<GameObject> Tree(GameObject g) => new[] { g }.Concat(g.transform.children.SelectMany(c => Tree(c.gameObject)));
        static IEnumerable<MonoBehaviour> Live() => objects.ToList().Where(o => !o.destroyed && o.activeInHierarchy)
            .SelectMany(o => o.components.ToList()).OfType<MonoBehaviour>().Where(b => !b.destroyed);

        internal static void Call(Component c, string method, params object[] args)
        {
            var m = c.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
                args.Select(a => a.GetType()).ToArray(), null);
            if (m == null) return;
            try
            {
                if (m.Invoke(c, args) is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
            }
            catch (Exception e) { Report(e); }
        }

        internal static void Awake(Component c)
        {
            if (!(c is MonoBehaviour b) || b.awoken || !c.gameObject.activeInHierarchy) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && !b.destroyed) Call(b, "OnEnable");
        }
        internal static void Wake(GameObject g) { foreach (var o in Tree(g).ToList()) foreach (var c in o.components.ToList()) Awake(c); }

        public static void LoadLevel(int level)
        {
            foreach (var o in objects.Where(o => o.transform.parent == null && !o.keep).ToList()) Object.Destroy(o);
            coroutines.RemoveAll(c => c.owner.destroyed);
            var before = new HashSet<GameObject>(objects);
            building = true;
            try { levels[level](); } finally { building = false; }
            loadedLevel = level;
            foreach (var o in objects.Where(o => !before.Contains(o)).ToList()) foreach (var c in o.components.ToList()) Awake(c);
            if (frameCount > 0) foreach (var b in Live().ToList()) Call(b, "OnLevelWasLoaded", level);
        }
        internal static void RequestLevel(int level) => pendingLevel = level;
        internal static AsyncOperation RequestLevel(string name)
        {
            pendingAsync = new AsyncOperation { level = levelNames.IndexOf(name), readyAt = Time.time + asyncLoadSeconds };
            return pendingAsync;
        }

        /// One frame of the player loop, in Unity's order.
        public static void Frame()
        {
            frameCount++;
            Time.deltaTime = Time.fixedStep;
            Time.time += Time.deltaTime;
            if (pendingLevel >= 0) { int l = pendingLevel; pendingLevel = -1; LoadLevel(l); }
            if (pendingAsync != null && !pendingAsync.isDone && Time.time >= pendingAsync.readyAt) { var a = pendingAsync; pendingAsync = null; if (a.level >= 0) LoadLevel(a.level); a.isDone = true; }
            foreach (var b in Live().Where(b => b.enabled && !b.started).ToList()) { b.started = true; Call(b, "Start"); }
            Event.current = Input.FrameEvent();
            foreach (var b in Live().Where(b => b.enabled).ToList()) Call(b, "FixedUpdate");
            Step(w => w is WaitForFixedUpdate);
            foreach (var b in Live().Where(b => b.enabled).ToList()) Call(b, "Update");
            Step(w => w == null || w is WaitForSeconds s && Time.time >= s.until || w is WWW www && www.isDone
                || w is AsyncOperation op && op.isDone || w is Coroutine c && c.done || !(w is YieldInstruction || w is Coroutine || w is WWW));
            foreach (var b in Live().Where(b => b.enabled).ToList()) Call(b, "LateUpdate");
            Media.Advance(Time.deltaTime);
            GUI.RunFrame(Live().Where(b => b.enabled).ToList());
            Step(w => w is WaitForEndOfFrame);
            Input.Clear();
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, Coroutine parent = null)
        {
            var c = new Coroutine { routine = routine, owner = owner, parent = parent };
            Resume(c);
            return c;
        }

        static void Resume(Coroutine c)
        {
            try
            {
                if (!c.routine.MoveNext()) { Finish(c); return; }
            }
            catch (Exception e) { Report(e); Finish(c); return; }
            object w = c.routine.Current;
            if (w is IEnumerator nested) w = StartCoroutine(c.owner, nested, c);
            if (w is Coroutine child && child.done) { Resume(c); return; }
            if (w is WaitForSeconds s) s.until = Time.time + s.seconds;
            c.waiting = w;
            if (!coroutines.Contains(c)) coroutines.Add(c);
        }
        static void Finish(Coroutine c) { c.done = true; coroutines.Remove(c); }

        static void Step(Func<object, bool> ready)
        {
            foreach (var c in coroutines.ToList())
            {
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { coroutines.Remove(c); continue; }
                if (coroutines.Contains(c) && ready(c.waiting)) Resume(c);
            }
        }
    }

    public class YieldInstruction { }
    public class WaitForSeconds : YieldInstruction { internal float seconds, until; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public class WaitForEndOfFrame : YieldInstruction { }
    public class WaitForFixedUpdate : YieldInstruction { }
    public class AsyncOperation : YieldInstruction { internal int level; internal float readyAt; public bool isDone { get; internal set; } public float progress => isDone ? 1 : 0; }

    public static class Time
    {
        public const float fixedStep = 0.02f;
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; } = fixedStep;
        public static float fixedDeltaTime => fixedStep;
        public static int frameCount => Player.frameCount;
        public static float realtimeSinceStartup => time;
    }
}
