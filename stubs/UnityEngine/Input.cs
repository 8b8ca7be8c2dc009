// Stand-in for the Unity 4 engine (UnityEngine): input, screen and time as a host program sets them. Not Unity itself.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
        public int tapCount;
    }

    public static class Input
    {
        internal static readonly HashSet<string> keysHeld = new HashSet<string>(), keysDown = new HashSet<string>(), keysUp = new HashSet<string>();
        internal static bool[] buttons = new bool[3], buttonsDown = new bool[3], buttonsUp = new bool[3];
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        /// GUI events of this frame (mouse down/up/drag, keys, characters, wheel), in order.
        internal static readonly List<Event> events = new List<Event>();
        public static Vector3 mousePosition { get; set; }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int i) => touches[i];

        public static bool GetKey(string k) => keysHeld.Contains(k);
        public static bool GetKeyDown(string k) => keysDown.Contains(k);
        public static bool GetKeyUp(string k) => keysUp.Contains(k);
        public static bool GetMouseButton(int b) => buttons[b];
        public static bool GetMouseButtonDown(int b) => buttonsDown[b];
        public static bool GetMouseButtonUp(int b) => buttonsUp[b];
        public static float GetAxis(string name) => axes.TryGetValue(name, out var v) ? v : 0;

        static Vector2 Gui(Vector3 p) => new Vector2(p.x, Screen.height - p.y);

        // --- what the host does to the devices (GUI coordinates: top-left origin) ---
        public static void MoveMouse(float x, float y)
        {
            Vector3 p = new Vector3(x, Screen.height - y, 0), d = p - mousePosition;
            mousePosition = p;
            axes["Mouse X"] = GetAxis("Mouse X") + d.x * 0.1f;
            axes["Mouse Y"] = GetAxis("Mouse Y") + d.y * 0.1f;
            int held = Array.IndexOf(buttons, true);
            if (held >= 0 && (d.x != 0 || d.y != 0))
                events.Add(new Event { type = EventType.MouseDrag, mousePosition = Gui(p), delta = new Vector2(d.x, -d.y), button = held });
        }
        public static void PressMouse(int button, int clicks = 1)
        {
            buttons[button] = buttonsDown[button] = true;
            events.Add(new Event { type = EventType.MouseDown, mousePosition = Gui(mousePosition), button = button, clickCount = clicks });
        }
        public static void ReleaseMouse(int button)
        {
            buttons[button] = false; buttonsUp[button] = true;
            events.Add(new Event { type = EventType.MouseUp, mousePosition = Gui(mousePosition), button = button });
        }
        public static void PressKey(string key, char character = '\0')
        {
            keysHeld.Add(key); keysDown.Add(key);
            events.Add(new Event { type = EventType.KeyDown, keyCode = key, character = character, mousePosition = Gui(mousePosition) });
        }
        public static void ReleaseKey(string key)
        {
            keysHeld.Remove(key); keysUp.Add(key);
            events.Add(new Event { type = EventType.KeyUp, keyCode = key, mousePosition = Gui(mousePosition) });
        }
        public static void Scroll(float d)
        {
            axes["Mouse ScrollWheel"] = d;
            events.Add(new Event { type = EventType.ScrollWheel, delta = new Vector2(0, -d * 3), mousePosition = Gui(mousePosition) });
        }

        // The event that Event.current holds outside OnGUI this frame: the last one, or none.
        internal static Event FrameEvent() => events.LastOrDefault(e => e.type == EventType.MouseDrag) ?? events.LastOrDefault();

        internal static void Clear()
        {
            keysDown.Clear(); keysUp.Clear(); axes.Clear(); events.Clear();
            buttonsDown = new bool[3]; buttonsUp = new bool[3];
            touches = touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                .Select(t => { t.phase = TouchPhase.Stationary; t.deltaPosition = Vector2.zero; return t; }).ToArray();
        }
    }

    public struct Resolution { public int width, height, refreshRate; }
    public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static int width { get; private set; } = 1024;
        public static int height { get; private set; } = 768;
        static ScreenOrientation turned = ScreenOrientation.LandscapeLeft;
        /// Turning the device swaps the screen's width and height between portrait and landscape.
        public static ScreenOrientation orientation
        {
            get => turned;
            set
            {
                bool portrait = value == ScreenOrientation.Portrait || value == ScreenOrientation.PortraitUpsideDown;
                if (portrait == width > height) (width, height) = (height, width);
                turned = value;
            }
        }
        public static bool showCursor { get; set; } = true;
        static bool full;
        static Resolution windowed;
        public static bool fullScreen
        {
            get => full;
            set
            {
                if (value == full) return;
                if (value) { windowed = new Resolution { width = width, height = height }; SetResolution(currentResolution.width, currentResolution.height, true); }
                else SetResolution(windowed.width > 0 ? windowed.width : width, windowed.height > 0 ? windowed.height : height, false);
            }
        }
        /// The desktop's resolution (what full screen uses).
        public static Resolution currentResolution { get; set; } = new Resolution { width = 1920, height = 1080, refreshRate = 60 };
        public static Resolution[] resolutions => new[] { new Resolution { width = 1024, height = 768, refreshRate = 60 }, currentResolution };
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; full = fullscreen; }
    }
}
