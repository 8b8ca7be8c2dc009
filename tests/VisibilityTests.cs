using System.Threading.Tasks;
using UnityEngine;
using Xunit;

public class VisibilityTests
{
    static App OpenThighWithFemurSelected() => new App().Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh")
        .Run("wait 2").Run("click " + App.Over("Femur, R#~000930"));

    [Fact]
    public void HideThenShowAllChangesWhichPartsAreVisible()
    {
        var app = OpenThighWithFemurSelected();
        app.Click("Hide");
        Assert.False(App.Visible("Femur, R#~000930"));
        Assert.True(App.Visible("Femur, L#~000931"));
        app.Click("actionsBtn").Click("Show All");
        Assert.True(App.Visible("Femur, R#~000930"));
        Assert.False(App.Visible("Sternum#~000201"));   // Show All brings back the view, not what the view hides
    }

    [Fact]
    public void FadeMakesTheSelectionTransparent()
    {
        var app = OpenThighWithFemurSelected();
        app.Click("Fade");
        Assert.True(GameObject.Find("Femur, R#~000930").renderer.material.color.a < 1);
        Assert.Equal(1, GameObject.Find("Femur, L#~000931").renderer.material.color.a);
    }

    [Fact]
    public void ExploreBoneShowsTheChoppedBoneWithItsLandmarksTable()
    {
        var app = OpenThighWithFemurSelected();
        app.Click("Explore Bone").Run("wait 1");
        Assert.True(App.Drawn("Landmarks of the Femur, R"));
        Assert.True(App.Visible("Femur, R, head#~000930_001"));
        Assert.False(App.Visible("Femur, R#~000930"));
        Assert.Equal("Femur_rainbow", GameObject.Find("Femur, R, head#~000930_001").renderer.material.mainTexture.name);
        app.Click("     Medial condyle:");
        Assert.Contains(GameObject.Find("Femur, R, medial condyle#~000930_003"), App.Body<SelectionFunctions>().selectedObjects);
    }

    [Fact]
    public async Task ALandmarkTextWithAWordWiderThanTheTableIsStillDrawn()
    {
        var app = OpenThighWithFemurSelected();
        string link = "http://" + new string('w', 130) + ".org";
        GameObject.Find("systemLoadBarFill").GetComponent<systemLoadingBar>().getTableData("000930").tableData[0].text = "See " + link + " on the head.";
        var run = Task.Run(() => app.Click("Explore Bone").Run("wait 1"));
        Assert.Same(run, await Task.WhenAny(run, Task.Delay(30000)));   // no endless wrapping
        Assert.Contains(GUI.drawn, d => d.text != null && d.text.Trim() == link);
    }

    [Fact]
    public void ExploreBoneOnABoneOfSeveralPartsShowsItsChoppedCopy()
    {
        var app = new App().Click("Skeleton", "Label").Click("skull_anterior").Run("wait 2");
        app.Run("click " + App.Over("Mandible, body#~001088_001")).Click("Explore Bone").Run("wait 1");
        Assert.True(App.Drawn("Landmarks of the Mandible"));
        Assert.True(App.Visible("Mandible, coronoid process, R#~001088_012"));
        Assert.False(App.Visible("Mandible, body#~001088_001"));
        Assert.DoesNotContain(app.output, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void HideOthersOnOneBoneEntersOneBoneMode()
    {
        var app = OpenThighWithFemurSelected();
        app.Click("actionsBtn").Click("Hide Others").Run("wait 1");
        Assert.True(App.Body<VisibilityFunctions>().isOnlyOneObjectVisible);
        Assert.True(App.Visible("Femur, R, head#~000930_001"));
        Assert.True(App.Drawn("landmarkBtn"));
    }
}
