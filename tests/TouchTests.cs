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
    public void AFingerDragScrollsTheBoneListAndASwipeKeepsItMoving()
    {
        var app = new App().Click("Index", "Label").Run("wait 1");
        var menu = App.Body<guiMenu>();
        app.Run("touchdrag 500 500 500 300");
        float dragged = menu.boneScrollPosition.y;
        Assert.NotEqual(0, dragged);
        app.Run("swipe 500 600 500 300");
        float afterSwipe = menu.boneScrollPosition.y;
        app.Run("wait 0.5");
        Assert.NotEqual(afterSwipe, menu.boneScrollPosition.y);
    }
}
