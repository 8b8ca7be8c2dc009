using UnityEngine;
using Xunit;

public class SelectionTests
{
    static App OpenThigh() => new App().Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh").Run("wait 2");

    [Fact]
    public void ClickingAPartSelectsItAndShowsItsBreadcrumbAndDefinition()
    {
        var app = OpenThigh();
        app.Run("click " + App.Over("Femur, L#~000931"));
        Assert.Contains(GameObject.Find("Femur, L#~000931"), App.Body<SelectionFunctions>().selectedObjects);
        Assert.True(App.Drawn("Lower limb") && App.Drawn("Femur, L"));
        app.Click("definitionBtn");
        Assert.True(App.Drawn("The femur is the thigh bone, the longest bone of the body."));
        app.Run("click 800 200");
        Assert.Empty(App.Body<SelectionFunctions>().selectedObjects);
    }

    [Fact]
    public void ShiftClickAddsAPartAndAPlainClickReplacesTheSelection()
    {
        var app = OpenThigh();
        app.Run("click " + App.Over("Femur, L#~000931"), "hold left shift", "click " + App.Over("Femur, R#~000930"), "release left shift");
        Assert.Equal(2, App.Body<SelectionFunctions>().selectedObjects.Count);
        app.Run("click " + App.Over("Patella, R#~000504"));
        Assert.Equal(new[] { GameObject.Find("Patella, R#~000504") }, App.Body<SelectionFunctions>().selectedObjects);
    }
}
