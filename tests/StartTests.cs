using System.Collections;
using System.Linq;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartReachesTheHomeScreenPastTheLoadingScreen()
    {
        var app = new App();
        Assert.True(App.Drawn("Skeleton") && App.Drawn("Quiz") && App.Drawn("Joints") && App.Drawn("Help"));
        Assert.Contains(GUI.drawn, c => c.text != null && c.text.StartsWith("Version"));
        Assert.DoesNotContain(app.output, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void EveryPartGetsItsOwnSecretColourThatLeadsBackToIt()
    {
        new App();
        var main = App.Body<Main_VB>();
        var parts = GameObject.Find("component").GetComponentsInChildren(typeof(Renderer)).Select(r => r.gameObject).ToList();
        foreach (var part in parts)
        {
            Color c = part.renderer.material.GetColor("_SecretColor");
            var key = new Vector3(Mathf.Round(c.r * 255 / 15f) * 15f, Mathf.Round(c.g * 255 / 15f) * 15f, Mathf.Round(c.b * 255 / 15f) * 15f);
            Assert.Same(part, main.colorHash[key]);
        }
    }
}
