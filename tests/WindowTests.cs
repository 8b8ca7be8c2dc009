using System.Linq;
using UnityEngine;
using Xunit;

public class WindowTests
{
    [Fact]
    public void TheWindowKeepsItsMinimumSizeAndFullScreenTakesTheLargestResolution()
    {
        var app = new App();
        Screen.SetResolution(800, 600, false);   // the user shrinks the window
        app.Run("frames 2");
        Assert.Equal((901, 643), (Screen.width, Screen.height));
        app.Run("fullscreen");
        var largest = Screen.resolutions.Last();
        Assert.Equal((largest.width, largest.height, true), (Screen.width, Screen.height, Screen.fullScreen));
        app.Run("fullscreen");
        Assert.Equal(((int)(Screen.currentResolution.width * 0.88f), false), (Screen.width, Screen.fullScreen));
    }
}
