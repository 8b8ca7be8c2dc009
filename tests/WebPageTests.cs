using System.Globalization;
using UnityEngine;
using Xunit;

public class WebPageTests
{
    static App OpenThigh() => new App().Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh").Run("wait 2");
    static int Id(string part) => GameObject.Find(part).transform.GetInstanceID();

    [Fact]
    public void ALabelCreatedByIdIsDrawnAndSelectedPartsAreAnswered()
    {
        var app = OpenThigh();
        app.Run("send Body createLabelByID " + Id("Femur, R#~000930"), "send Body showLabels placeholder");
        Assert.Contains(GUI.drawn, d => d.style == "labelText" && d.text == "Femur, R#~000930");
        app.Run("send Body hideLabels placeholder");
        Assert.DoesNotContain(GUI.drawn, d => d.style == "labelText");
        app.Run("click " + App.Over("Tibia, R#~000502"), "send Body requestSelectedObjects placeholder");
        Assert.Contains("ExternalCall unitySetSelectedObjects " + Id("Tibia, R#~000502"), app.output);
        app.Run("send Body createPinByName Nowhere|Nowhere");
        Assert.DoesNotContain(app.output, l => l.StartsWith("Exception"));
    }

    [Fact]
    public void CameraFocusToAGroupCentresOnItsParts()
    {
        var app = OpenThigh();
        app.Run("send Body cameraFocusTo " + Id("Lower limb#dummy~000500") + ",0", "wait 1");
        var pivot = GameObject.Find("Main Camera").GetComponent<ObjectInspectionCamera>().pivotPosition;
        Assert.InRange(pivot.x, -1, 2);   // between the left and right legs, not on one part
    }

    [Fact]
    public void OnASystemWithDecimalCommasAViewAndThePagesCameraMoveStillPlaceTheCamera()
    {
        var app = new App().Click("Skeleton", "Label").Click("Pelvis/Lower Limb");
        var cam = GameObject.Find("Main Camera").GetComponent<ObjectInspectionCamera>();
        string thigh = "click " + App.At("thigh");
        var culture = CultureInfo.CurrentCulture;
        CultureInfo.CurrentCulture = new CultureInfo("de-DE");
        try
        {
            app.Run(thigh, "wait 2");
            Assert.Equal(new Vector3(3.5f, -7, 0), cam.pivotPosition);
            app.Run("send Body cameraMove 1.5,2,0,10,20,30.5,0");
            Assert.Equal(30.5f, cam.distance, 2);
            Assert.Equal(new Vector3(1.5f, 2, 0), cam.pivotPosition);
        }
        finally { CultureInfo.CurrentCulture = culture; }
    }

    [Fact]
    public void GetObjectIdAnswersKnownNamesAndAlertsUnknownOnes()
    {
        var app = OpenThigh().Run("send Body getObjectID Sacrum#~000404", "send Body getObjectID Nowhere");
        Assert.Contains("ExternalCall unityReturnObjectID " + Id("Sacrum#~000404") + "|Sacrum#~000404", app.output);
        Assert.Contains("ExternalCall unityAlert The object with name Nowhere does not exist.", app.output);
    }

    [Fact]
    public void DblClickByIdZoomsToThePartAsADoubleClickDoes()
    {
        var app = OpenThigh();
        var cam = GameObject.Find("Main Camera").GetComponent<ObjectInspectionCamera>();
        app.Run("dblclick " + App.Over("Patella, R#~000504"), "wait 3");
        Vector3 byClick = cam.pivotPosition;
        app.Click("Thigh, anterior view").Run("wait 2", "send Body dblClickByID " + Id("Patella, R#~000504"), "wait 3");
        Assert.Equal(byClick, cam.pivotPosition);
        Assert.Equal(GameObject.Find("Patella, R#~000504").renderer.bounds.center, cam.pivotPosition);
    }

    [Fact]
    public void PrepareToDieTearsTheAppDownAndAnswersReady()
    {
        var app = OpenThigh().Run("send Body prepareToDie", "wait 1");
        Assert.Contains("ExternalCall unityReadyToDie placeholder", app.output);
        Assert.DoesNotContain(app.output, l => l.StartsWith("Exception"));
    }
}
