using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Starts the app as the host does and drives it with the host's commands; keeps what it printed.
public class App
{
    public readonly List<string> output = new List<string>();
    public readonly string data = Path.Combine(Path.GetTempPath(), "skeleton-test-" + Guid.NewGuid().ToString("N"));

    public App(string dataDir = null)
    {
        if (dataDir != null) data = dataDir;
        Player.output = output.Add;
        Host.Start(data);
        Run("wait 3");
    }

    public App Run(params string[] commands)
    {
        foreach (var c in commands) Host.Run(c);
        return this;
    }

    public App Click(string textOrStyle, string kind = "Button") => Run("click " + At(textOrStyle, kind));

    public static T Body<T>() where T : Component => GameObject.Find("Body").GetComponent<T>();
    public static ReferenceManager RefMan => GameObject.Find("RefMan").GetComponent<ReferenceManager>();

    /// The centre of the last drawn control of that kind whose text or style is the given one.
    public static string At(string textOrStyle, string kind = "Button")
    {
        var c = GUI.drawn.Last(d => d.kind == kind && (d.text == textOrStyle || d.style == textOrStyle));
        return $"{c.rect.x + c.rect.width / 2} {c.rect.y + c.rect.height / 2}";
    }
    public static bool Drawn(string textOrStyle) => GUI.drawn.Any(d => d.text == textOrStyle || d.style == textOrStyle);

    /// The GUI point over the centre of a part of the model.
    public static string Over(string part)
    {
        var g = GameObject.Find(part);
        Vector3 s = GameObject.Find("Main Camera").camera.WorldToScreenPoint(g.renderer.bounds.center);
        return $"{s.x} {Screen.height - s.y}";
    }
    public static bool Visible(string part) { var g = GameObject.Find(part); return g.renderer.enabled; }
}
