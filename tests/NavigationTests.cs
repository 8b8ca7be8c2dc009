using UnityEngine;
using Xunit;

public class NavigationTests
{
    [Fact]
    public void OpeningARegionQuickviewAppliesItsTimeline()
    {
        var app = new App();
        app.Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh").Run("wait 2");
        Assert.False(App.Visible("Sternum#~000201"));
        Assert.True(App.Visible("Femur, R#~000930"));
        var cam = GameObject.Find("Main Camera").GetComponent<ObjectInspectionCamera>();
        Assert.Equal(25, cam.distance, 1);
        Assert.Equal(new Vector3(3.5f, -7, 0), cam.pivotPosition);
        Assert.False(App.Body<CameraFunctions>().animating);
    }

    [Fact]
    public void AViewThatSelectsAWholeBoneByIdSelectsTheVisibleBone()
    {
        var app = new App().Click("Skeleton", "Label").Click("mandible").Run("wait 2");
        Assert.Contains(GameObject.Find("Mandible, body#~001088_001"), App.Body<SelectionFunctions>().selectedObjects);
        Assert.True(App.Drawn("Explore Bone"));
        Assert.DoesNotContain(app.output, l => l.StartsWith("Exception"));
    }
}
