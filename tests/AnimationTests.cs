using UnityEngine;
using Xunit;

public class AnimationTests
{
    [Fact]
    public void AJointTypePlaysItsAnimationPauseStopsItAndMenuUnloadsIt()
    {
        var app = new App().Click("Joints", "Label").Run("wait 1").Click("Hinge Joints").Run("wait 1");
        var man = App.RefMan.animationMan();
        Assert.True(man.animationModeIsOn());
        Assert.Equal("PLAY", man.getPlayState());
        var animation = GameObject.Find("Animation").animation;
        var anim = animation[animation.clip.name];
        app.Click("PauseBtn");
        float t = anim.time;
        app.Run("wait 1");
        Assert.Equal("PAUSE", man.getPlayState());
        Assert.Equal(t, anim.time);
        app.Click("PlayBtn").Run("wait 0.5");
        Assert.True(anim.time > t);
        app.Click("MenuBtn").Run("wait 1");
        Assert.False(man.animationModeIsOn());
        Assert.True(App.Drawn("Hinge Joints"));
    }

    [Fact]
    public void PickingAnAnimatedPartDrawsItsBreadcrumbAndDefinitionAndRefreshKeepsItVisible()
    {
        var app = new App().Click("Joints", "Label").Run("wait 1").Click("Hinge Joints").Run("wait 1").Click("PauseBtn");
        app.Run("click " + App.Over("hinge bone A#~200005")).Click("DefinitionBtn");
        Assert.True(App.Drawn("hinge bone A") && App.Drawn("One bone swings on the other in one plane."));
        app.Click("Hinge joint").Run("wait 1");
        Assert.Equal(1, GameObject.Find("hinge bone B#~200105").renderer.material.color.a);
        Assert.DoesNotContain(app.output, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void LoopModeRepeatsTheAnimation()
    {
        var app = new App().Click("Joints", "Label").Run("wait 1").Click("Hinge Joints").Run("wait 1").Click("PlayOnceBtn");
        Assert.True(App.RefMan.animationMan().isLoopModeOn());
        app.Run("wait 5");
        Assert.Equal("PLAY", App.RefMan.animationMan().getPlayState());
    }
}
