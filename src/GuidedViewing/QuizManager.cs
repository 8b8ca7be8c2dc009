/*
 * Loads quizzes from an XML text resource into Quiz objects, each with ordered questions and their
 * accepted answer IDs, then runs one chosen quiz at a time. A run goes startQuiz (shuffle, reset
 * counters, set up the timeline), then Submit grades the current selection, then feedback, then
 * advanceQuestion, until the final results show. The flags quizInProgress, showingFeedback,
 * showingFinalResults, remainingTries and sawAnswer are shared by the grading methods and OnGUI,
 * and they decide which panel layout is drawn each frame. startQuiz must run before
 * getCurrentQuestion or displayQuiz, because it fills randomQuestions and sets questionIdx to 0.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;

[Serializable]
public class QuizManager : MonoBehaviour
{
    /// <summary>
    /// Found by object name in Awake; selection, visibility, timeline and menu calls all go through
    /// it, so every method except the XML loader depends on it.
    /// </summary>
    public ReferenceManager refMan;

    /// <summary>
    /// Rebuilt from scratch by prepareQuizviewsFromXML; the id lookups below walk it in file order.
    /// </summary>
    public List<Quiz> quizviews;
    public bool quizInProgress;
    public bool showingFeedback;
    public bool showingFinalResults;
    public bool lastQuestionCorrect;
    /// <summary>
    /// Set to 3 at the start of each question and lowered by one per wrong Submit; at 0 the
    /// feedback panel switches to its out-of-tries layout.
    /// </summary>
    public int remainingTries;
    /// <summary>
    /// Set once Highlight is pressed; it hides the "incorrect" label and changes which feedback
    /// buttons appear.
    /// </summary>
    public bool sawAnswer;

    public Quiz chosenQuiz;
    /// <summary>
    /// Stays -1 until startQuiz and indexes randomQuestions; once it reaches the question count the
    /// quiz switches to final results.
    /// </summary>
    public int questionIdx = -1;
    public int correctQuestions;
    /// <summary>
    /// Shuffled working copy of the chosen quiz's questions; the same list object is cleared and
    /// refilled on each start.
    /// </summary>
    public List<QuizQuestion> randomQuestions;
    public bool showingQuizviews;

    private int rowCount = 6;
    private int qvStart, qvEnd;
    private int quizPage = 1;

    /// <summary>
    /// Starts as a 100x100 placeholder and is replaced with a full-width bottom strip on each draw,
    /// so touchingQuizPanel tests against the most recently drawn frame.
    /// </summary>
    private Rect quizRect;

    public void Awake()
    {
        refMan = (ReferenceManager)GameObject.Find("RefMan").GetComponent("ReferenceManager");
        quizInProgress = false;
        showingFeedback = false;
        showingFinalResults = false;
        lastQuestionCorrect = false;
        chosenQuiz = null;
        remainingTries = 0;
        sawAnswer = false;
        randomQuestions = null;
    }

    public void Start()
    {
        quizRect = new Rect(0, 0, 100, 100);
        // Quizzes load once, after Awake has reset the run state.
        prepareQuizviewsFromXML("qv_quizzes");
    }

    public void showQuizviews(bool trueOrFalse)
    {
        showingQuizviews = trueOrFalse;
    }

    /// <summary>
    /// Streams the XML. Each Element node records its name, and each Text node is routed by the
    /// most recently opened element's name. The current quiz and question stay pending and are
    /// stored only when the next qv or question starts, or when the reader ends. If the resource is
    /// missing, the list is left empty. For example, &lt;qv
    /// id="a"&gt;&lt;question&gt;&lt;prompt&gt;P&lt;/prompt&gt;&lt;answer&gt;X&lt;/answer&gt;&lt;answer&gt;Y&lt;/answer&gt;&lt;/question&gt;&lt;/qv&gt;
    /// gives one quiz holding one question with prompt P and answers X and Y.
    /// </summary>
    public void prepareQuizviewsFromXML(string filename)
    {
        TextAsset rawQuizData = Resources.Load(filename) as TextAsset;
        Quiz qv = null;
        QuizQuestion question = null;
        string element = string.Empty;
        quizviews = new List<Quiz>();

        if(rawQuizData != null)
        {
            XmlTextReader reader = new XmlTextReader(new StringReader(rawQuizData.text));
            while(reader.Read())
            {
                XmlNodeType nType = reader.NodeType;
                if(nType == XmlNodeType.Element)
                {
                    element = reader.Name;
                    if(element == "qv")
                    {
                        // The pending question must be stored into the old quiz before qv is
                        // replaced, or it would be attached to the new quiz.
                        if(question != null)
                        {
                            qv.questions.Add(question);
                            question = null;
                        }

                        if (qv != null)
                            quizviews.Add(qv);

                        qv = new Quiz();

                        qv.shortName = reader["short"];
                        qv.fullName = reader["full"];
                        qv.id = reader["id"];
                    }
                    if(element == "question")
                    {
                        // Opening a new question closes off the previous one in the same quiz.
                        if(question != null)
                            qv.questions.Add(question);

                        question = new QuizQuestion();
                    }
                }
                else if(nType == XmlNodeType.Text)
                {
                    if (element == "timeline")
                    {
                        if (qv != null)
                            qv.timelineString = reader.Value;
                    }
                    if(element == "prompt")
                    {
                        if (question != null)
                            question.prompt = reader.Value;
                    }
                    // Each answer element adds another accepted answer to the pending question, so
                    // one question can accept several objects.
                    if(element == "answer")
                    {
                        if(question != null)
                            question.addPossibleAnswer(reader.Value);
                    }
                }
            }

            // Nothing closes the last question or quiz inside the loop, so both are flushed here.
            if(question != null)
                qv.questions.Add(question);
            if(qv != null)
                quizviews.Add(qv);
        }

        rawQuizData = null;
    }

    /// <summary>
    /// Returns at the first quiz whose id matches.
    /// </summary>
    public bool doesQuizWithIDExist(string quizID)
    {
        bool found = false;

        for(int i = 0; i < quizviews.Count; i++)
            if(quizID == quizviews[i].id)
            {
                found = true;
                return found;
            }

        return found;
    }

    public Quiz getQuizWithID(string quizID)
    {
        Quiz q = null;

        for(int i = 0; i < quizviews.Count; i++)
            if(quizID == quizviews[i].id)
            {
                q = quizviews[i];
                return q;
            }

        return q;
    }

    /// <summary>
    /// This does not stop at the first match: with duplicate ids, each matching quiz is started in
    /// turn and the last one stays chosen.
    /// </summary>
    public void runQuizWithID(string quizID)
    {
        for(int i = 0; i < quizviews.Count; i++)
        {
            if(quizID == quizviews[i].id)
                startQuiz(quizviews[i]);
        }
    }

    /// <summary>
    /// chosenQuiz has to be assigned before randomizeQuestions, which reads its questions. The
    /// timeline coroutine is then given the quiz's own timeline string followed by the fixed
    /// entries appended here.
    /// </summary>
    public void startQuiz(Quiz quizToBegin)
    {
        quizInProgress = true;
        showingFeedback = false;
        sawAnswer = false;
        remainingTries = 3;
        chosenQuiz = quizToBegin;
        randomizeQuestions();
        questionIdx = 0;
        correctQuestions = 0;
        refMan.guiMenu().enterQuizMode();
        refMan.selectionFunctions().deselectAll("placeholder");
        refMan.timelineManager().StartCoroutine(refMan.timelineManager().initTimeline(chosenQuiz.timelineString + "{0||disableRender|Femur Cross Section#dummy~200755}"
                        + "{0||disableRender|Coronal Skull#dummy~100755}"
                        + "{0||disableRender|Healthy and Osteoporotic Bone#dummy~300755}"
                        + "{0||disableRender|Bone#dummy~400755}"
                        + "{0||disableRender|Sagittal Skull#dummy~500755}"
            ));
        refMan.guiMenu().landmarkFlag = false;
    }

    public void endQuiz()
    {
        refMan.guiMenu().leaveQuizMode();
        refMan.selectionFunctions().deselectAll("placeholder");
        quizInProgress = false;
        showingFeedback = false;
        sawAnswer = false;
        showingFinalResults = false;
    }

    /// <summary>
    /// Valid only while questionIdx lies in 0 to question count minus 1; OnGUI stops calling
    /// displayQuiz once advanceQuestion clears quizInProgress at the end.
    /// </summary>
    public QuizQuestion getCurrentQuestion()
    {
        return randomQuestions[questionIdx];
    }

    /// <summary>
    /// Only the first selected object counts, and its name is compared to each accepted answer
    /// after the first '~'. For example, "Obj~123" compares as "123". With nothing selected, or no
    /// '~' in the name, the compared name stays empty. A match raises correctQuestions; a miss
    /// costs one try.
    /// </summary>
    public void gradeCurrentQuestion()
    {
        const bool desiredExistence = true;
        bool correctness;
        List<GameObject> listOfSelectedObjects = refMan.selectionFunctions().selectedObjects;
        GameObject selectedObject = null;
        string selectedObjectName = string.Empty;
        int tildeIdx;

        if(listOfSelectedObjects.Count > 0)
        {
            selectedObject = listOfSelectedObjects[0];
            tildeIdx = selectedObject.name.IndexOf("~");
            if(tildeIdx != -1)
                selectedObjectName = selectedObject.name.Substring(tildeIdx + 1, selectedObject.name.Length - (tildeIdx + 1));
        }

        bool answerExists = false;
        for(int i = 0; i < getCurrentQuestion().answers.Count; i++)
            if(getCurrentQuestion().answers[i] == selectedObjectName)
                answerExists = true;

        if(answerExists == desiredExistence)
        {
            correctness = true;
            giveFeedback(correctness);
            correctQuestions++;
        }
        else
        {
            correctness = false;
            remainingTries--;
            giveFeedback(correctness);
        }
    }

    public void giveFeedback(bool correctness)
    {
        showingFeedback = true;
        lastQuestionCorrect = correctness;
    }

    /// <summary>
    /// Draws the questions one at a time from a separate working list, so chosenQuiz.questions
    /// keeps its order.
    /// </summary>
    public void randomizeQuestions()
    {
        if(randomQuestions == null)
            randomQuestions = new List<QuizQuestion>();
        else
            randomQuestions.Clear();

        List<QuizQuestion> nonRandomQuestions = new List<QuizQuestion>();
        foreach(QuizQuestion qq in chosenQuiz.questions)
        {
            nonRandomQuestions.Add(new QuizQuestion(qq.prompt, qq.answers));
        }

        int randomNumber;
        while(nonRandomQuestions.Count > 0)
        {
            // Random.value can return 1.0, which would give an index equal to Count, so Min clamps
            // it. With 4 left, 1.0 gives 4, which is clamped to 3; 0.6 gives 2.4, which truncates
            // to 2.
            randomNumber = (int)Mathf.Min((UnityEngine.Random.value * nonRandomQuestions.Count), nonRandomQuestions.Count - 1);
            randomQuestions.Add(nonRandomQuestions[randomNumber]);
            nonRandomQuestions.RemoveAt(randomNumber);
        }
    }

    /// <summary>
    /// Clears the selection, then shows and selects every accepted answer found in
    /// gameObjectIDHash. When only one object is visible, the key is the answer with its first
    /// character replaced by '9'. Lookups that yield null are skipped.
    /// </summary>
    public void selectCorrectAnswer()
    {
        GameObject correctObject = null;
        refMan.selectionFunctions().deselectAll("placeholder");
        for(int i = 0; i < getCurrentQuestion().answers.Count; i++)
        {
            if(refMan.visibilityFunctions().isOnlyOneObjectVisible)
                correctObject = (GameObject)refMan.xmlFunctions().gameObjectIDHash["9" + getCurrentQuestion().answers[i].Substring(1)];
            else
                correctObject = (GameObject)refMan.xmlFunctions().gameObjectIDHash[getCurrentQuestion().answers[i]];

            if(correctObject != null)
            {
                refMan.visibilityFunctions().showObjectByID("" + correctObject.transform.GetInstanceID());
                refMan.selectionFunctions().selectObject(correctObject, true);
            }
        }
    }

    /// <summary>
    /// Resets the per-question state (tries, feedback, sawAnswer, selection) for the next question.
    /// Passing the last question turns on final results and ends the run, so OnGUI draws
    /// displayFinalResults from the next frame on.
    /// </summary>
    public void advanceQuestion()
    {
        questionIdx++;
        refMan.selectionFunctions().deselectAll("placeholder");
        if (!refMan.visibilityFunctions().isOnlyOneObjectVisible)
            refMan.guiFunctions().resetAll("unity");
        showingFeedback = false;
        remainingTries = 3;
        sawAnswer = false;
        if(questionIdx >= chosenQuiz.questions.Count)
        {
            showingFinalResults = true;
            quizInProgress = false;
        }
        refMan.guiMenu().landmarkFlag = false;
    }

    /// <summary>
    /// Uses half-open ranges on the last drawn quizRect and always returns false when no quiz is
    /// running.
    /// </summary>
    public bool touchingQuizPanel(Vector2 coords)
    {
        bool result = false;
        if(quizInProgress)
        {
            if(coords.x >= quizRect.x && coords.x < quizRect.x + quizRect.width)
                if(coords.y >= quizRect.y && coords.y < quizRect.y + quizRect.height)
                    result = true;
        }

        return result;
    }

    public bool isQuizInProgress()
    {
        return quizInProgress;
    }

    /// <summary>
    /// The matrix and skin are set before the group begins, and the group origin is quizRect, so
    /// every Rect inside the display methods is relative to the bottom strip.
    /// </summary>
    public void OnGUI()
    {
        GUI.matrix = refMan.guiMenu().transformMat;
        GUI.skin = refMan.guiMenu().vbSkin;
        GUI.BeginGroup(quizRect);
        if(quizInProgress)
            displayQuiz();
        else if(showingFinalResults)
            displayFinalResults();
        GUI.EndGroup();
    }

    public void displayFinalResults()
    {
        // Bottom strip 170 pixels tall across the full screen width.
        quizRect = new Rect(0, Screen.height - 170, Screen.width, 170);
        GUI.Box(new Rect(0, 0, quizRect.width, 32),
                chosenQuiz.fullName,
                "QuizBar"
            );
        GUI.Box(new Rect(0, 32, quizRect.width, 138),
                string.Empty,
                "QuizBackground"
            );
        GUI.Box(new Rect(0, 35, quizRect.width, 30),
                "You got " + correctQuestions + " of " + chosenQuiz.questions.Count + " questions correct.",
                "QuizText"
            );

        // The buttons sit 110 pixels left and right of centre. For a width of 800, the centre slot
        // is at (800-110)/2 = 345, so More Quizzes is at 235 and Home at 455.
        if(GUI.Button(new Rect((quizRect.width - 110) / 2 - 110, 65, 110, 30),
                "More Quizzes",
                "QuizButton"
            ))
        {
            // endQuiz clears showingFinalResults, so this panel stops drawing on the next frame.
            endQuiz();
            refMan.guiMenu().enterQuizMenuMode();
        }

        if(GUI.Button(new Rect((quizRect.width - 110) / 2 + 110, 65, 110, 30),
                "Home",
                "QuizButton"
            ))
        {
            endQuiz();
            refMan.guiMenu().goToHomeScreen();
        }
    }

    /// <summary>
    /// Draws one of three layouts: the prompt with Submit before grading, Next after a correct
    /// answer, or the retry and Highlight choices after a wrong answer, chosen by remainingTries
    /// and sawAnswer.
    /// </summary>
    public void displayQuiz()
    {
        const bool desiredState = true;
        quizRect = new Rect(0, Screen.height - 170, Screen.width, 170);
        QuizQuestion cq = getCurrentQuestion();
        // Vertical position of the correct/incorrect label; it moves down to 98 whenever a button
        // row occupies y 65.
        float audioButtonY = 82;

        GUI.Box(new Rect(0, 0, quizRect.width, 32),
                chosenQuiz.fullName,
                "QuizBar"
            );
        GUI.Box(new Rect(0, 0, 70, 30),
                (questionIdx + 1) + " of " + chosenQuiz.questions.Count,
                "QuizText"
            );
        GUI.Box(new Rect(0, 32, quizRect.width, 138),
                string.Empty,
                "QuizBackground"
            );

        if(GUI.Button(new Rect(quizRect.width - 70, 2, 50, 26),
                "Quit",
                "QuizButton"
            ))
        {
            endQuiz();
            refMan.guiMenu().enterQuizMenuMode();
        }

        if(showingFeedback)
        {
            GUI.Box(new Rect(0, 35, quizRect.width, 30),
                    cq.prompt + " (" + remainingTries + " tries left)",
                    "QuizText"
                );
            if(lastQuestionCorrect)
            {
                GUI.Box(new Rect((quizRect.width - 150) / 2, audioButtonY, 150, 35),
                        "That is correct.",
                        "QuizText"
                    );
                if(GUI.Button(new Rect((quizRect.width - 110) / 2, 130, 110, 30),
                        "Next",
                        "QuizButton"
                    ))
                {
                    advanceQuestion();
                }
            }
            else
            {
                if(remainingTries > 0)
                {
                    // Before the answer has been revealed, Highlight and Try Again sit side by
                    // side; otherwise only Try Again is drawn, centred.
                    if(sawAnswer != desiredState)
                    {
                        if(GUI.Button(new Rect((quizRect.width - 110) / 2 - 60, 65, 110, 30),
                                "Highlight",
                                "QuizButton"
                            ))
                        {
                            // Highlight spends all remaining tries, so the next frame uses the
                            // out-of-tries layout.
                            remainingTries = 0;
                            selectCorrectAnswer();
                            sawAnswer = true;
                        }

                        if(GUI.Button(new Rect((quizRect.width - 110) / 2 + 60, 65, 110, 30),
                                "Try Again",
                                "QuizButton"
                            ))
                        {
                            // Try Again only hides the feedback; the tries already lost stay lost
                            // and the prompt shows the reduced count.
                            showingFeedback = false;
                        }
                    }
                    else
                    {
                        if(GUI.Button(new Rect((quizRect.width - 110) / 2, 65, 110, 30),
                                "Try Again",
                                "QuizButton"
                            ))
                        {
                            showingFeedback = false;
                        }
                    }

                    audioButtonY = 98;
                }
                else
                {
                    if(GUI.Button(new Rect((quizRect.width - 110) / 2, 65, 110, 30),
                            "Highlight",
                            "QuizButton"
                        ))
                    {
                        remainingTries = 0;
                        selectCorrectAnswer();
                        sawAnswer = true;
                    }
                    audioButtonY = 98;
                }

                if(sawAnswer != desiredState)
                    GUI.Box(new Rect((quizRect.width - 150) / 2, audioButtonY, 150, 35),
                            "That is incorrect.",
                            "QuizText"
                        );

                // Next is offered after a wrong answer as well, moving on without adding to
                // correctQuestions.
                if(GUI.Button(new Rect((quizRect.width - 110) / 2, 130, 110, 30),
                        "Next",
                        "QuizButton"
                    ))
                {
                    advanceQuestion();
                }
            }
        }
        else //not showing feedback
        {
            GUI.Box(new Rect(0, 35, quizRect.width, 30),
                    cq.prompt + " (" + remainingTries + " tries left)",
                    "QuizText"
                );
            if(GUI.Button(new Rect((quizRect.width - 110) / 2, 65, 110, 30),
                    "Submit",
                    "QuizButton"
                ))
            {
                // Grading sets showingFeedback, so from the next frame the feedback branch above
                // is drawn instead of Submit.
                gradeCurrentQuestion();
            }
        }
    }

    public void Update() {}

}
