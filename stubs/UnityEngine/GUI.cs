// Stand-in for the Unity 4 engine (UnityEngine): immediate-mode GUI that records what each control drew
// and hit-tests clicks through groups, windows, scroll views and GUI.matrix. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum EventType
    {
        MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, Used = 12,
        mouseDown = 0, mouseUp = 1, mouseMove = 2, mouseDrag = 3, keyDown = 4, keyUp = 5, scrollWheel = 6, repaint = 7, layout = 8, used = 12,
    }

    public class Event
    {
        public static Event current { get; set; }
        public EventType type;
        public Vector2 mousePosition, delta;
        public int button, clickCount;
        public string keyCode = "";
        public char character;
        public void Use() => type = EventType.Used;
    }

    /// What one control drew in the last frame: kind, screen rect, text, texture and style.
    public class DrawnControl
    {
        public string kind, text, texture, style;
        public Rect rect;
        public bool enabled;
        public Texture image;
        public override string ToString() =>
            $"{kind,-10} [{rect}]" + (text != null ? $" \"{text.Replace("\n", "\\n")}\"" : "") + (texture != null ? $" tex={texture}" : "")
            + (style != null ? $" style={style}" : "") + (enabled ? "" : " (disabled)");
    }

    public class GUIContent
    {
        public string text = "", tooltip = "";
        public Texture image;
        public GUIContent() { }
        public GUIContent(string text) { this.text = text; }
        public GUIContent(string text, string tooltip) { this.text = text; this.tooltip = tooltip; }
        public GUIContent(string text, Texture image) { this.text = text; this.image = image; }
        public GUIContent(Texture image) { this.image = image; }
    }

    public class GUIStyleState { public Texture2D background; public Color textColor = Color.black; }

    public class GUIStyle
    {
        // The fixed font metric of the stand-in: every character 7 px wide, every line 16 px high.
        public const float charWidth = 7, lineHeight = 16;
        public string name = "";
        public GUIStyleState normal = new GUIStyleState(), active = new GUIStyleState(), focused = new GUIStyleState(), hover = new GUIStyleState();
        public bool wordWrap;
        public int fontSize;
        public GUIStyle() { }
        public GUIStyle(GUIStyle other) { name = other.name; normal = other.normal; active = other.active; focused = other.focused; hover = other.hover; wordWrap = other.wordWrap; fontSize = other.fontSize; }
        public static implicit operator GUIStyle(string name) => (GUI.skin ?? GUI.defaultSkin).GetStyle(name);
        public Vector2 CalcSize(GUIContent c)
        {
            string[] lines = (c.text ?? "").Split('\n');
            return new Vector2(lines.Max(l => l.Length) * charWidth, lines.Length * lineHeight);
        }
        public float CalcHeight(GUIContent c, float width)
        {
            int count = 0;
            foreach (string para in (c.text ?? "").Split('\n'))
            {
                count++;
                float x = 0;
                foreach (string word in para.Split(' '))
                {
                    float w = (word.Length + 1) * charWidth;
                    if (x > 0 && x + word.Length * charWidth > width) { count++; x = 0; }
                    x += w;
                }
            }
            return count * lineHeight;
        }
    }

    public class GUISkin : Object
    {
        readonly Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// An unknown style name here creates an empty style and stores it in the skin; Unity's
        /// GetStyle does not add styles to a skin and reports the missing name instead.
        /// </summary>
        public GUIStyle GetStyle(string name) => styles.TryGetValue(name, out var s) ? s : styles[name] = new GUIStyle { name = name };
    }

    public static class GUIUtility
    {
        public static int keyboardControl
        {
            get => GUI.keyboardFocus == null ? 0 : GUI.keyboardFocus.GetHashCode() | 1;
            // In this stub only 0 has an effect, clearing focus, and any other value is ignored;
            // in Unity, assigning a control id gives that control keyboard focus.
            set { if (value == 0) GUI.keyboardFocus = null; }
        }
        public static void RotateAroundPivot(float angle, Vector2 pivot) =>
            GUI.matrix = Matrix4x4.TRS(pivot, Quaternion.identity, Vector3.one) * Matrix4x4.TRS(Vector3.zero, Quaternion.Euler(0, 0, angle), Vector3.one)
                * Matrix4x4.TRS(-(Vector3)pivot, Quaternion.identity, Vector3.one) * GUI.matrix;
    }

    public static class GUI
    {
        public delegate void WindowFunction(int id);
        internal static readonly GUISkin defaultSkin = new GUISkin { name = "default" };
        public static GUISkin skin;
        public static bool enabled = true;
        public static Color color = Color.white;
        public static Matrix4x4 matrix = Matrix4x4.identity;
        /// The controls drawn in the last frame, in drawing order.
        public static readonly List<DrawnControl> drawn = new List<DrawnControl>();
        internal static string keyboardFocus;
        static bool focusClaimed;
        static Vector2 pressAt;
        static readonly Stack<(Vector2 offset, Rect clip)> groups = new Stack<(Vector2, Rect)>();
        static Vector2 offset;
        static Rect clip;

        internal static void RunFrame(List<MonoBehaviour> behaviours)
        {
            var withGui = behaviours.Where(b => b.GetType().GetMethod("OnGUI", System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance) != null).ToList();
            foreach (var e in Input.events.Concat(new[] { new Event { type = EventType.Repaint, mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) } }).ToList())
            {
                Event.current = e;
                if (e.type == EventType.MouseDown) pressAt = e.mousePosition;
                if (e.type == EventType.Repaint) drawn.Clear();
                focusClaimed = false;
                foreach (var b in withGui)
                {
                    if (b.destroyed || !b.enabled) continue;
                    skin = null; enabled = true; color = Color.white; matrix = Matrix4x4.identity;
                    groups.Clear(); offset = Vector2.zero; clip = new Rect(-1e6f, -1e6f, 2e6f, 2e6f);
                    Player.Call(b, "OnGUI");
                }
                if (e.type == EventType.MouseDown && !focusClaimed) keyboardFocus = null;
            }
        }

        static Vector2 Mouse => Event.current.mousePosition;
        static bool Is(EventType t) => Event.current != null && Event.current.type == t;
        static Rect ToScreen(Rect r)
        {
            Vector3 a = matrix.MultiplyPoint(new Vector3(r.x + offset.x, r.y + offset.y, 0));
            Vector3 b = matrix.MultiplyPoint(new Vector3(r.x + offset.x + r.width, r.y + offset.y + r.height, 0));
            return new Rect(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Abs(b.x - a.x), Math.Abs(b.y - a.y));
        }
        static bool Hit(Rect r, Vector2 p) => ToScreen(r).Contains(p) && clip.Contains(p);
        static Vector2 ToLocal(Vector2 p) { Vector3 l = matrix.inverse.MultiplyPoint(p); return new Vector2(l.x - offset.x, l.y - offset.y); }

        static void Record(string kind, Rect r, string text, Texture tex, GUIStyle style)
        {
            if (!Is(EventType.Repaint)) return;
            string t = tex == null ? null : tex is Texture2D t2 && t2.runtime ? $"runtime {t2.width}x{t2.height} painted {t2.paintedPixels}" : tex.name;
            drawn.Add(new DrawnControl { kind = kind, rect = ToScreen(r), text = string.IsNullOrEmpty(text) ? null : text, texture = t, image = tex, style = style?.name, enabled = enabled });
        }

        static bool Clickable(string kind, Rect r, string text, Texture tex, GUIStyle style)
        {
            Record(kind, r, text, tex, style);
            if (!enabled || Event.current == null || Event.current.button != 0) return false;
            if (Is(EventType.MouseDown) && Hit(r, Mouse)) { Event.current.Use(); return false; }
            if (Is(EventType.MouseUp) && Hit(r, Mouse) && Hit(r, pressAt)) { Event.current.Use(); return true; }
            return false;
        }

        public static void Label(Rect r, string text) => Label(r, text, "label");
        public static void Label(Rect r, string text, GUIStyle style) => Record("Label", r, text, null, style);
        public static void Label(Rect r, Texture tex) => Record("Label", r, null, tex, "label");
        public static void Label(Rect r, GUIContent c, GUIStyle style) => Record("Label", r, c.text, c.image, style);
        public static void Box(Rect r, string text) => Box(r, text, "box");
        public static void Box(Rect r, string text, GUIStyle style) => Record("Box", r, text, null, style);
        public static void Box(Rect r, Texture tex) => Box(r, tex, "box");
        public static void Box(Rect r, Texture tex, GUIStyle style) => Record("Box", r, null, tex, style);
        public static void Box(Rect r, GUIContent c, GUIStyle style) => Record("Box", r, c.text, c.image, style);
        public static void DrawTexture(Rect r, Texture tex) => Record("Texture", r, null, tex, null);

        public static bool Button(Rect r, string text) => Button(r, text, "button");
        public static bool Button(Rect r, string text, GUIStyle style) => Clickable("Button", r, text, null, style);
        public static bool Button(Rect r, Texture tex) => Button(r, tex, "button");
        public static bool Button(Rect r, Texture tex, GUIStyle style) => Clickable("Button", r, null, tex, style);
        public static bool Button(Rect r, GUIContent c, GUIStyle style) => Clickable("Button", r, c.text, c.image, style);

        public static bool RepeatButton(Rect r, Texture tex, GUIStyle style) => RepeatButton(r, new GUIContent(tex), style);
        public static bool RepeatButton(Rect r, GUIContent c, GUIStyle style)
        {
            Clickable("RepeatBtn", r, c.text, c.image, style);
            return enabled && Is(EventType.Repaint) && Input.GetMouseButton(0) && Hit(r, Mouse) && Hit(r, pressAt);
        }

        public static string TextField(Rect r, string text) => TextField(r, text, -1, "textfield");
        public static string TextField(Rect r, string text, int maxLength, GUIStyle style) => Edit("TextField", r, text, maxLength, style, false);
        public static string TextArea(Rect r, string text, GUIStyle style) => Edit("TextArea", r, text, -1, style, true);
        static string Edit(string kind, Rect r, string text, int maxLength, GUIStyle style, bool multiline)
        {
            text ??= "";
            string id = kind + ToScreen(r);
            Record(kind, r, text + (keyboardFocus == id ? "|" : ""), null, style);
            if (!enabled) return text;
            if (Is(EventType.MouseDown) && Hit(r, Mouse)) { keyboardFocus = id; focusClaimed = true; Event.current.Use(); }
            else if (Is(EventType.KeyDown) && keyboardFocus == id)
            {
                char ch = Event.current.character;
                if (Event.current.keyCode == "backspace") { if (text.Length > 0) text = text.Substring(0, text.Length - 1); Event.current.Use(); }
                else if (ch == '\n' && multiline || ch >= ' ') { if (maxLength < 0 || text.Length < maxLength) text += ch; Event.current.Use(); }
            }
            return text;
        }

        public static float HorizontalSlider(Rect r, float value, float min, float max, GUIStyle slider, GUIStyle thumb)
        {
            Record("Slider", r, value.ToString("0.###"), null, slider);
            if (enabled && (Is(EventType.MouseDown) || Is(EventType.MouseDrag)) && Event.current.button == 0 && Hit(r, pressAt))
            {
                value = min + Mathf.Clamp01((ToLocal(Mouse).x - r.x) / r.width) * (max - min);
                Event.current.Use();
            }
            return value;
        }

        public static void BeginGroup(Rect r) => Push(r, new Vector2(r.x, r.y));
        public static void EndGroup() => Pop();
        static void Push(Rect r, Vector2 shift)
        {
            groups.Push((offset, clip));
            Rect s = ToScreen(r);
            float x0 = Math.Max(s.x, clip.x), y0 = Math.Max(s.y, clip.y);
            clip = new Rect(x0, y0, Math.Max(0, Math.Min(s.xMax, clip.xMax) - x0), Math.Max(0, Math.Min(s.yMax, clip.yMax) - y0));
            offset += shift;
        }
        static void Pop() { if (groups.Count > 0) (offset, clip) = groups.Pop(); }

        public static Vector2 BeginScrollView(Rect r, Vector2 pos, Rect view)
        {
            Record("ScrollView", r, null, null, null);
            if (Is(EventType.ScrollWheel) && Hit(r, Mouse))
            {
                pos.y += Event.current.delta.y * 10;
                Event.current.Use();
            }
            // as Unity: the position stays within the content less the view (0 when the content fits)
            pos.x = Mathf.Clamp(pos.x, 0, Math.Max(0, view.width - r.width));
            pos.y = Mathf.Clamp(pos.y, 0, Math.Max(0, view.height - r.height));
            Push(r, new Vector2(r.x - pos.x, r.y - pos.y));
            return pos;
        }
        public static void EndScrollView() => Pop();

        public static Rect Window(int id, Rect r, WindowFunction func, string title) => Window(id, r, func, title, "window");
        /// <summary>
        /// This stub calls the window function at once, inside the caller's OnGUI, and returns the
        /// rect unchanged. Unity runs window functions in a separate pass and can return a moved
        /// rect, for example after GUI.DragWindow.
        /// </summary>
        public static Rect Window(int id, Rect r, WindowFunction func, string title, GUIStyle style)
        {
            Record("Window", r, title, null, style);
            BeginGroup(r);
            try { func(id); } finally { EndGroup(); }
            return r;
        }
    }
}
