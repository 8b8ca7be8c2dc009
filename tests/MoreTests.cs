using UnityEngine;
using Xunit;

public class MoreTests
{
    static App OpenMore() => new App().Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh").Run("wait 2").Click("moreBtn").Run("wait 1");

    [Fact]
    public void CheckForUpdatesOpensTheNewerVersionOrSaysThisOneIsUpToDate()
    {
        var app = OpenMore().Click("Help").Run("wait 1").Click("Check for Updates").Run("wait 1");
        Assert.Contains("OpenURL http://www.anatomyapp.example/download/skeleton-win-2.1.0", app.output);
        var checker = App.Body<VersionChecker>();
        checker.xmlURL = checker.xmlURL.Replace("app_latest.xml", "app_current.xml");
        app.Click("Check for Updates").Run("wait 1");
        Assert.True(App.Drawn("Your version is up-to-date."));
    }

    [Fact]
    public void TheStoreShowsTheServedProductsAndACellOpensItsLink()
    {
        var app = OpenMore().Click("Anatomy Store").Run("wait 1");
        Assert.True(App.Drawn("Anatomica Muscles") && App.Drawn("All titles"));
        app.Run("click " + App.At("Anatomica Nerves", "Box"));
        Assert.Contains("OpenURL http://store.anatomyapp.example/nerves", app.output);
    }

    [Fact]
    public void AStoreListingThatCannotBeFetchedLeavesTheHomeTilesUsable()
    {
        var app = new App();
        var store = App.Body<ExternalAssetFunctions>();
        store.storeURL = store.storeURL.Replace("listing.xml", "missing.xml");
        app.Click("More", "Label").Run("wait 1").Click("Skeleton", "Label").Run("wait 1");
        Assert.False(App.Body<guiMenu>().storeFlag);
        Assert.True(App.Drawn("skull_anterior"));
    }
}
