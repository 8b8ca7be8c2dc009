using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class MyViewsTests
{
    static App SaveThighViewWithoutLeftFemur(App app)
    {
        app.Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh").Run("wait 2");
        app.Run("click " + App.Over("Femur, L#~000931")).Click("Hide");
        return app.Click("saveViewBtn").Click("resultsText", "TextField").Run("type My thigh").Click("OK").Run("wait 1");
    }

    [Fact]
    public void ASavedViewAppearsInMyViewsAndOpeningItRestoresTheModel()
    {
        var app = SaveThighViewWithoutLeftFemur(new App());
        Assert.Single(Directory.GetFiles(app.data, "*.png"));
        app.Click("homeBtn").Run("wait 1").Click("Skeleton", "Label").Click("Skull").Click("skull_anterior").Run("wait 2");
        Assert.True(App.Visible("Maxilla, R#~001078"));
        app.Click("myViews").Run("wait 1").Click("My thigh").Run("wait 2");
        Assert.False(App.Visible("Femur, L#~000931"));
        Assert.True(App.Visible("Femur, R#~000930"));
        Assert.False(App.Visible("Maxilla, R#~001078"));
        Assert.Equal(25, GameObject.Find("Main Camera").GetComponent<ObjectInspectionCamera>().distance, 1);
    }

    [Fact]
    public void NewViewNamesSkipEveryNameInUse()
    {
        var app = new App();
        var saver = App.Body<ViewSaver>();
        saver.viewList.Add(new CustomView("Saved View 2", "", "1", "female", false, "", "a"));
        saver.viewList.Add(new CustomView("Saved View 1", "", "2", "female", false, "", "b"));
        Assert.Equal("Saved View 3", saver.getNextViewName());
    }

    [Fact]
    public void OlderSavesAndANameWithQuestionMarkAndPercentLoadAfterARestart()
    {
        var first = new App();
        App.Body<ViewSaver>().preloadTestData();   // records in the older form: name$timeline
        PlayerPrefs.Save();
        var app = new App(first.data).Click("Skeleton", "Label").Click("skull_anterior").Run("wait 2");
        Assert.Equal(new[] { "Test View 1", "Test View 2", "Test View 3" }, App.Body<ViewSaver>().viewList.Select(v => v.name));
        app.Click("saveViewBtn").Click("resultsText", "TextField").Run("type Why? 100%").Click("OK").Run("wait 3");
        var restarted = new App(app.data);
        Assert.Contains("Why? 100%", App.Body<ViewSaver>().viewList.Select(v => v.name));
        Assert.Equal(4, App.Body<ViewSaver>().viewList.Count);
        Assert.DoesNotContain(first.output.Concat(app.output).Concat(restarted.output), l => l.StartsWith("Exception"));
    }

    static string Texture(string name) { var c = GUI.drawn.First(d => d.texture == name); return $"click {c.rect.x + c.rect.width / 2} {c.rect.y + c.rect.height / 2}"; }

    [Fact]
    public void AnEditSessionRenamesOneViewAndDeletesAnotherAndTheNamesSurviveARestart()
    {
        var app = new App().Click("Skeleton", "Label").Click("skull_anterior").Run("wait 2");
        foreach (var name in new[] { "Front skull", "Apple side", "" })
            app.Click("saveViewBtn").Click("resultsText", "TextField").Run("type " + name).Click("OK").Run("wait 3");
        app.Click("myViews").Run("wait 1", Texture("Edit-My-Views")).Click("Saved View 3", "TextField").Run("key backspace", "type Z");
        app.Run(Texture("Minus"), Texture("Done"), "wait 1");
        Assert.Equal(new[] { "Apple side", "Saved View Z" }, App.Body<ViewSaver>().viewList.Select(v => v.name));
        Assert.DoesNotContain(app.output, l => l.StartsWith("Exception"));
        new App(app.data);
        Assert.Equal(new[] { "Apple side", "Saved View Z" }, App.Body<ViewSaver>().viewList.Select(v => v.name));
    }
}
