using UnityEngine;
using Xunit;

public class AuthoringTests
{
    [Fact]
    public void QuickviewMakerSendsTheTimelineOfTheViewOnScreen()
    {
        var app = new App().Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh").Run("wait 2", "key q");
        Assert.Contains(app.output, l => l.StartsWith("ExternalCall quickviewResponse {0|1|cameraMove|3.5|-7|0|0|0|25}")
            && l.Contains("{0||disableRender|Skull#dummy~000100}") && !l.Contains("Lower limb"));
    }

    [Fact]
    public void QuizViewBuilderKeepsTheNamesTyped()
    {
        Scenes.tools.Add("QuizViewBuilder");
        try
        {
            var app = new App().Click("Skeleton", "Label").Click("Pelvis/Lower Limb").Click("thigh").Run("wait 2");
            app.Click("Anatomy\nQuickviews").Run("click 200 478", "type My quiz").Click("Output XML");   // 200 478: the Full field
            string xml = App.Body<QuizViewBuilder>().qvOutput;
            Assert.Contains("full=\"My quiz\"", xml);
            Assert.Contains("short=\"thigh\"", xml);
        }
        finally { Scenes.tools.Clear(); }
    }
}
