using UnityEngine;
using Xunit;

public class CameraTests
{
    [Fact]
    public void ADragOrbitsTheCameraAndAPresetKeyTurnsItToThatSide()
    {
        var app = new App().Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh").Run("wait 2");
        var cam = GameObject.Find("Main Camera").GetComponent<ObjectInspectionCamera>();
        app.Run("drag 600 300 700 300");
        Assert.True(cam.x > 10);
        app.Run("key 2", "wait 2");
        Assert.Equal(180, cam.x, 1);
        Assert.Equal(new Vector3(3.5f, -7, 25), GameObject.Find("Main Camera").transform.position);
    }

    [Fact]
    public void AStoredViewIsRecalledAfterMovingAway()
    {
        var app = new App().Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh").Run("wait 2");
        var cam = GameObject.Find("Main Camera").GetComponent<ObjectInspectionCamera>();
        app.Run("key 3", "wait 2", "hold left ctrl", "key 7", "release left ctrl", "key 1", "wait 2");
        Assert.Equal(0, cam.x, 1);
        app.Run("key 7", "wait 2");
        Assert.Equal(90, cam.x, 1);
    }
}
