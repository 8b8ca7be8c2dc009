using System.Linq;
using UnityEngine;
using Xunit;

public class TouchTests
{
    [Fact]
    public void ATwoFingerTapFadesTheSelectedPart()
    {
        var app = new App().Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh").Run("wait 2");
        app.Run("click " + App.Over("Femur, R#~000930"), "tap2 512 300");
        Assert.True(GameObject.Find("Femur, R#~000930").renderer.material.color.a < 1);
        app.Run("tap2 512 300");
        Assert.False(App.Visible("Femur, R#~000930"));
    }

    [Fact]
    public void ADoubleTapOnEmptySpaceInAJointAnimationIsTakenQuietly()
    {
        var app = new App().Click("Joints", "Label").Run("wait 1").Click("Hinge Joints").Run("wait 1");
        Input.MoveMouse(800, 300);
        var tap = new Touch { position = new Vector2(800, Screen.height - 300), phase = TouchPhase.Began, tapCount = 2 };
        Input.touches = new[] { tap }; Input.PressMouse(0); Player.Frame();
        tap.phase = TouchPhase.Ended;
        Input.touches = new[] { tap }; Input.ReleaseMouse(0); Player.Frame();
        app.Run("wait 1");
        Assert.DoesNotContain(app.output, l => l.StartsWith("Exception"));
        Assert.True(App.RefMan.animationMan().animationModeIsOn());
    }

    [Fact]
    public void AFingerDragScrollsAQuizRowAndASwipeKeepsItMovingToItsEnd()
    {
        var app = new App().Click("Quiz", "Label").Run("wait 1");
        var menu = App.Body<guiMenu>();
        app.Run("touchdrag 500 160 460 160");
        Assert.NotEqual(0, menu.quiz1Pos.x);
        app.Run("swipe 500 160 400 160");
        float afterSwipe = menu.quiz1Pos.x;
        app.Run("wait 0.1");
        Assert.NotEqual(afterSwipe, menu.quiz1Pos.x);
        app.Run("swipe 900 160 100 160", "wait 2");
        var row = GUI.drawn.First(d => d.kind == "ScrollView");
        Assert.InRange(GUI.drawn.Last(d => d.text == "Skull quiz 14").rect.xMax, row.rect.x, row.rect.xMax);
    }
}
