using System.Linq;
using UnityEngine;
using Xunit;

public class SearchTests
{
    static App OpenSearch() => new App().Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh").Run("wait 2").Click("searchBtn");

    static string RowButton(string part, string button)
    {
        var row = GUI.drawn.Last(d => d.text == part);
        var b = GUI.drawn.Last(d => d.text == button && d.rect.y == row.rect.y);
        return $"click {b.rect.x + b.rect.width / 2} {b.rect.y + 5}";
    }

    [Fact]
    public void TypingANameListsItAndGoToSelectsIt()
    {
        var app = OpenSearch().Click("SearchText", "TextArea").Run("type femur", "key return", "wait 1");
        Assert.True(App.Drawn("Femur, R") && App.Drawn("Femur, L"));
        app.Run(RowButton("Femur, L", "Go To"), "wait 2");
        Assert.Equal(new[] { GameObject.Find("Femur, L#~000931") }, App.Body<SelectionFunctions>().selectedObjects);
    }

    [Fact]
    public void AddShowsAHiddenPartAndSaysSo()
    {
        var app = OpenSearch().Click("SearchText", "TextArea").Run("type sternum", "key return", "wait 1");
        Assert.False(App.Drawn("Sacrum"));   // one letter shorter than the word, without it
        app.Run(RowButton("Sternum", "Add"));
        Assert.True(App.Visible("Sternum#~000201"));
        Assert.Contains(GUI.drawn, d => d.text != null && d.text.Contains("Sternum") && d.kind != "Button");
    }

    [Fact]
    public void ATwoLetterSearchShowsTheNoticeAndSearchOpensAgain()
    {
        var app = OpenSearch().Click("SearchText", "TextArea").Run("type fe", "key return", "wait 1");
        Assert.True(App.Drawn("Please provide a search string of at least 3 characters."));
        app.Run("click 500 300", "wait 1").Click("searchBtn");
        Assert.True(App.Drawn("SearchText"));
        app.Click("SearchText", "TextArea").Run("key backspace", "key backspace", "type ab cd", "key return", "wait 1");   // only short words: nothing matches
        Assert.False(App.Drawn("Go To"));
    }

    [Fact]
    public void BrowseByNameListsThePartsAToZ()
    {
        OpenSearch().Click("Browse by Name").Run("wait 1");
        var names = GUI.drawn.Where(d => d.style == "resultsText" && d.kind == "Button" && d.text != "Select" && d.text != "Go To" && d.text != "Add" && !d.text.StartsWith("  ")).Select(d => d.text).ToList();
        Assert.True(names.Count > 10);
        Assert.Equal(names.OrderBy(n => n, System.StringComparer.Ordinal), names);
    }
}
