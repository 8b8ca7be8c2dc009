// The start: runs the app's scenes on the engine stand-in and feeds it commands, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host
{
    public static void Start(string dataDir = null, int width = 1024, int height = 768)
    {
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Player.dataPath = Path.GetFullPath(dataDir ?? "skeleton-data");
        if (dataDir != null) Environment.SetEnvironmentVariable("HOME", Player.dataPath);   // the player's home: Desktop, Pictures
        Directory.CreateDirectory(Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? Player.dataPath, "Desktop"));   // as the OS account has it
        Directory.CreateDirectory(Player.dataPath);
        Player.Reset();
        Screen.SetResolution(width, height, false);
        Scenes.Register();
        Player.LoadLevel(0);
    }

    static void Frames(int n) { for (int i = 0; i < n; i++) Player.Frame(); }
    static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);
    static int Button(string[] a, int i) => a.Length > i ? Array.IndexOf(new[] { "left", "right", "middle" }, a[i]) : 0;

    /// Runs one command; false after quit.
    public static bool Run(string line)
    {
        string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (a.Length == 0 || a[0].StartsWith("#")) return true;
        string rest = line.Trim().Substring(a[0].Length).Trim();
        switch (a[0])
        {
            case "frames": Frames(int.Parse(a[1])); break;
            case "wait": Frames((int)Math.Ceiling(F(a[1]) / Time.fixedStep)); break;
            case "click":
            case "dblclick":
                Input.MoveMouse(F(a[1]), F(a[2]));
                for (int c = 1; c <= (a[0] == "click" ? 1 : 2); c++) { Input.PressMouse(0, c); Frames(1); Input.ReleaseMouse(0); Frames(1); }
                Frames(30);
                break;
            case "drag":
                int b = Button(a, 5);
                float x1 = F(a[1]), y1 = F(a[2]), x2 = F(a[3]), y2 = F(a[4]);
                Input.MoveMouse(x1, y1); Input.PressMouse(b); Frames(1);
                for (int s = 1; s <= 20; s++) { Input.MoveMouse(x1 + (x2 - x1) * s / 20, y1 + (y2 - y1) * s / 20); Frames(1); }
                Input.ReleaseMouse(b); Frames(5);
                break;
            case "scroll": Input.Scroll(F(a[1])); Frames(2); break;
            case "key": Input.PressKey(a.Length > 2 ? rest : a[1], KeyChar(rest)); Frames(1); Input.ReleaseKey(rest); Frames(2); break;
            case "hold": Input.PressKey(rest, KeyChar(rest)); Frames(1); break;
            case "release": Input.ReleaseKey(rest); Frames(1); break;
            case "type":
                foreach (char ch in rest) { string k = ch == ' ' ? "space" : ch.ToString().ToLowerInvariant(); Input.PressKey(k, ch); Frames(1); Input.ReleaseKey(k); }
                Frames(1);
                break;
            case "send":
                var target = GameObject.Find(a[1]);
                if (target == null) Player.Out("send: no object " + a[1]);
                else target.SendMessage(a[2], a.Length > 3 ? string.Join(" ", a.Skip(3)) : "");
                Frames(2);
                break;
            case "tap2":
                Fingers(F(a[1]), F(a[2]), 40, 40, 1);
                break;
            case "pinch":
                Fingers(F(a[1]), F(a[2]), F(a[3]), F(a[4]), 10);
                break;
            case "touchdrag":
            case "swipe":
                Finger(F(a[1]), F(a[2]), F(a[3]), F(a[4]), a[0] == "swipe" ? 5 : 40);
                break;
            case "rotate": Screen.orientation = Enum.Parse<ScreenOrientation>(a[1]); Frames(2); break;
            case "fullscreen": Screen.fullScreen = !Screen.fullScreen; Frames(2); break;
            case "screen": Describe(); break;
            case "quit": return false;
            default: Player.Out("unknown command: " + a[0]); break;
        }
        return true;
    }

    // Touches in GUI coordinates; the mouse follows the first finger, as on a touch screen.
    static Touch T(int id, float x, float y, TouchPhase phase, Vector2 delta = default) =>
        new Touch { fingerId = id, position = new Vector2(x, Screen.height - y), deltaPosition = delta, phase = phase, tapCount = 1 };

    static void Fingers(float x, float y, float from, float to, int steps)
    {
        Input.mousePosition = new Vector3(x - from / 2, Screen.height - y, 0);
        Input.touches = new[] { T(0, x - from / 2, y, TouchPhase.Began), T(1, x + from / 2, y, TouchPhase.Began) };
        Frames(1);
        for (int s = 1; s < steps; s++)
        {
            float d = from + (to - from) * s / steps, step = (to - from) / steps / 2;
            Input.touches = new[] { T(0, x - d / 2, y, TouchPhase.Moved, new Vector2(-step, 0)), T(1, x + d / 2, y, TouchPhase.Moved, new Vector2(step, 0)) };
            Frames(1);
        }
        Input.touches = new[] { T(0, x - to / 2, y, TouchPhase.Ended), T(1, x + to / 2, y, TouchPhase.Ended) };
        Frames(10);
    }

    static void Finger(float x1, float y1, float x2, float y2, int steps)
    {
        Input.mousePosition = new Vector3(x1, Screen.height - y1, 0);
        Input.touches = new[] { T(0, x1, y1, TouchPhase.Began) };
        Frames(1);
        for (int s = 1; s <= steps; s++)
        {
            float x = x1 + (x2 - x1) * s / steps, y = y1 + (y2 - y1) * s / steps;
            Input.mousePosition = new Vector3(x, Screen.height - y, 0);
            Input.touches = new[] { T(0, x, y, TouchPhase.Moved, new Vector2((x2 - x1) / steps, -(y2 - y1) / steps)) };
            Frames(1);
        }
        Input.touches = new[] { T(0, x2, y2, TouchPhase.Ended) };
        Frames(10);
    }

    static char KeyChar(string key) => key.Length == 1 ? key[0] : key == "space" ? ' ' : key == "return" ? '\n' : '\0';

    /// Prints what the last frame drew, the model and the camera, and what sound or movie plays.
    public static void Describe()
    {
        Player.Out($"== screen {Screen.width}x{Screen.height}{(Screen.fullScreen ? " fullscreen" : "")}, GUI controls: {GUI.drawn.Count}");
        foreach (var c in GUI.drawn) Player.Out("  " + c);
        var cam = GameObject.Find("Main Camera");
        var parts = new List<string>();
        foreach (var root in new[] { GameObject.Find("component"), GameObject.Find("Animation") })
            if (root != null && cam != null && cam.camera.cullingMask != 0) Walk(root.transform, parts);
        Player.Out($"== model: {parts.Count} visible parts");
        foreach (var p in parts) Player.Out("  " + p);
        if (cam != null)
        {
            var oic = cam.GetComponent<ObjectInspectionCamera>();
            Player.Out($"== camera x={oic.x:0.##} y={oic.y:0.##} distance={oic.distance:0.##} pivot={oic.pivotPosition} position={cam.transform.position}");
            var audio = cam.audio;
            if (audio != null && audio.clip != null) Player.Out($"== sound {audio.clip.name} {(audio.isPlaying ? "playing" : "stopped")} at {audio.time:0.##}s");
        }
        foreach (var c in GUI.drawn.Where(c => c.image is MovieTexture).Select(c => (MovieTexture)c.image).Distinct())
            Player.Out($"== movie {c.name} {(c.isPlaying ? "playing" : "paused")} at {c.time:0.##}s of {c.duration:0.##}s");
    }

    static void Walk(Transform t, List<string> parts)
    {
        if (!t.gameObject.activeInHierarchy) return;
        var r = t.renderer;
        if (r != null && r.enabled)
        {
            var m = r.material;
            Color e = m.GetColor("_Emission");
            parts.Add($"{t.name} shader={m.shader?.name} tag={t.tag}" + (m.mainTexture != null ? $" tex={m.mainTexture.name}" : "") + (m.color.a < 1 ? $" alpha={m.color.a:0.##}" : "")
                + (e.r + e.g + e.b > 0 ? " highlighted" : ""));
        }
        foreach (Transform c in t) Walk(c, parts);
    }

    public static int Main(string[] args)
    {
        string data = null, script = null;
        int w = 1024, h = 768;
        for (int i = 0; i < args.Length; i++)
        {
            if (args[i] == "--data") data = args[++i];
            else if (args[i] == "--tool") Scenes.tools.Add(args[++i]);
            else if (args[i] == "--updates") Scenes.updatesFile = args[++i];
            else if (args[i] == "--size") { var s = args[++i].Split('x'); w = int.Parse(s[0]); h = int.Parse(s[1]); }
            else script = args[i];
        }
        Start(data, w, h);
        TextReader input = script != null ? new StreamReader(script) : Console.In;
        string line;
        while ((line = input.ReadLine()) != null)
            if (!Run(line)) break;
        return 0;
    }
}
