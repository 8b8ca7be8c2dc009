using System.IO;
using UnityEngine;
using Xunit;

public class DrawTests
{
    [Fact]
    public void AMarkerStrokePaintsTheDrawingAndEraseAllClearsIt()
    {
        var app = new App().Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh").Run("wait 2").Click("drawBtn").Run("wait 1");
        var tex = App.RefMan.telestrater().getTex();
        app.Run("drag 300 300 500 400");
        int painted = tex.paintedPixels;
        Assert.True(painted > 0);
        app.Run("drag 300 730 500 740");
        Assert.Equal(painted, tex.paintedPixels);   // the bottom bar is off limits
        app.Click("eraseAllBtn");
        Assert.Equal(0, tex.paintedPixels);
    }

    [Fact]
    public void SaveInDrawWritesAScreenshotToTheDesktop()
    {
        var app = new App().Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh").Run("wait 2").Click("drawBtn").Run("wait 1");
        app.Click("saveBtn").Run("wait 1");
        Assert.Single(Directory.GetFiles(Path.Combine(app.data, "Desktop"), "Screen Shot *.png"));
    }
}
