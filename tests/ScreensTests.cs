using System.Linq;
using UnityEngine;
using Xunit;

public class ScreensTests
{
    [Fact]
    public void ABoneViewsThumbnailOpensItsView()
    {
        var app = new App().Click("Index", "Label").Run("wait 1");
        Assert.True(App.Drawn("Study by Bone"));
        app.Click("thigh").Run("wait 2");
        Assert.True(App.Drawn("Thigh, anterior view"));
        Assert.False(App.Visible("Sternum#~000201"));
    }

    [Fact]
    public void AnIndexEntryOpensWhatItNames()
    {
        var app = new App().Click("IndexBtn").Run("wait 1");
        app.Click("Compact bone").Run("wait 1");
        Assert.True(App.Drawn("Compact bone is made of osteons."));
        Assert.Contains(GUI.drawn, d => d.texture == "compact_bone");
    }

    [Fact]
    public void AGalleryMoviePlaysPausesAndDoneReturnsToTheGallery()
    {
        var app = new App().Click("Gallery", "Label").Run("wait 1").Click("Bone growth").Run("wait 1");
        var movie = (MovieTexture)GUI.drawn.First(d => d.image is MovieTexture).image;
        Assert.True(movie.isPlaying);
        app.Click("PauseBtn");
        Assert.False(movie.isPlaying);
        app.Click("doneBtn").Run("wait 1");
        Assert.True(App.Drawn("Illustrations"));
    }

    [Fact]
    public void GalleryActionsOpenTheExplodingSkeletonAndTheCrossSectionViews()
    {
        var app = new App().Click("Gallery", "Label").Run("wait 1").Click("Exploding skeleton").Run("wait 1");
        Assert.Equal("exploding", App.RefMan.animationMan().getCurrentActionAnimationObject().uID);
        app.Click("MenuBtn").Run("wait 1").Click("Sagittal head").Run("wait 2");
        Assert.True(App.Drawn("Sagittal section of the head"));
        Assert.True(App.Visible("Parietal, L#~001097") && GameObject.Find("Parietal, L#~001097").renderer.material.color.a < 1);
        app.Click("MenuBtn").Run("wait 1");
        Assert.True(App.Drawn("Illustrations"));
    }
}
