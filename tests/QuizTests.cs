using UnityEngine;
using Xunit;

public class QuizTests
{
    static string Answer() => App.RefMan.quizManager().getCurrentQuestion().answers[0];
    static string PartWithId(string id) => ((GameObject)App.Body<XMLFunctions>().gameObjectIDHash[id]).name;

    [Fact]
    public void ARightThenAWrongAnswerGiveTheirFeedbackAndTheScore()
    {
        var app = new App().Click("Quiz", "Label").Run("wait 1").Click("Skull quiz 1").Run("wait 2");
        app.Run("click " + App.Over(PartWithId(Answer()))).Click("Submit");
        Assert.True(App.Drawn("That is correct."));
        app.Click("Next").Run("wait 2");
        string wrong = Answer() == "001078" ? "001063" : "001078";
        app.Run("click " + App.Over(PartWithId(wrong))).Click("Submit");
        Assert.True(App.Drawn("That is incorrect."));
        app.Click("Highlight");
        Assert.Equal(PartWithId(Answer()), App.Body<SelectionFunctions>().selectedObjects[0].name);
        app.Click("Next").Run("wait 1");
        Assert.True(App.Drawn("You got 1 of 2 questions correct."));
        app.Click("Home").Run("wait 1");
        Assert.True(App.Drawn("Skeleton"));
    }
}
