// The app's three scenes, built in code as the Unity scenes held them, with what the Inspector wired.
using System;
using UnityEngine;

public static class Scenes
{
    /// The update list the update server stand-in hands out (a file under stubs/server/updates/).
    public static string updatesFile = "app_latest.xml";
    /// Authoring tools added to Body, as an authoring scene did (AutomatedScreenshotFunctions, QuizViewBuilder, ActionViewBuilder).
    public static readonly System.Collections.Generic.List<string> tools = new System.Collections.Generic.List<string>();

    /// Registers level 0 (Dispatcher), level 1 (the app) and level 2 "full_body" (the model).
    public static void Register()
    {
        Player.levels.Add(Dispatcher); Player.levelNames.Add("preload");
        Player.levels.Add(App); Player.levelNames.Add("main");
        Player.levels.Add(FullBody); Player.levelNames.Add("full_body");
    }

    static GameObject Obj(string name, GameObject parent, params Type[] components)
    {
        var g = new GameObject(name);
        if (parent != null) g.transform.parent = parent.transform;
        foreach (var t in components) g.AddComponent(t);
        return g;
    }

    static void Dispatcher() => Obj("Dispatcher", null, typeof(loadFirstScene));

    static void App()
    {
        var camera = Obj("Main Camera", null, typeof(Camera), typeof(ObjectInspectionCamera), typeof(AudioSource));
        camera.tag = "MainCamera";
        Obj("Key light", camera, typeof(Light));
        Obj("fadePlane", camera, typeof(Renderer));

        var body = Obj("Body", null, typeof(Main_VB), typeof(guiMenu), typeof(XMLFunctions), typeof(SelectionFunctions),
            typeof(VisibilityFunctions), typeof(GUIFunctions), typeof(LabelFunctions), typeof(CameraFunctions), typeof(UtilityFunctions),
            typeof(KeyboardMouseFunctions), typeof(TimelineManagerFunctions), typeof(CannedAnimationFunctions), typeof(LoadingFunctions),
            typeof(SearchFunctions), typeof(ViewSaver), typeof(VersionChecker), typeof(ExternalAssetFunctions), typeof(MovieImageAssetFunctions),
            typeof(mobileControlFunctions), typeof(orientationFunctions), typeof(QuickviewMaker));
        Obj("Anatomy", body);
        foreach (var tool in tools) body.AddComponent(typeof(Main_VB).Assembly.GetType(tool, true));
        var refMan = Obj("RefMan", body, typeof(ReferenceManager), typeof(TextureSwapManager), typeof(TelestraterManager), typeof(QuizManager),
            typeof(ActionAnimationManager), typeof(PronunciationManager), typeof(MenuSwipeController), typeof(FingerGestures));

        var gui = Obj("GUI", null);
        Obj("Wheel", gui, typeof(GUITexture));
        Obj("FPS", gui, typeof(GUIText), typeof(FPSCounter));
        Obj("debugText", gui, typeof(GUIText));
        Obj("systemLoadBarFill", gui, typeof(GUITexture), typeof(systemLoadingBar));
        var guiCamera = Obj("GUI Camera", null, typeof(Camera));
        guiCamera.camera.orthographic = true;
        guiCamera.transform.position = new Vector3(0, 1000, 0);   // the GUI layer, away from the model
        Obj("Joystick", guiCamera, typeof(Renderer));

        // What the Inspector set: the servers' URLs (pointed at the stand-in file server) and ReferenceManager's references.
        string server = FileServer.Start(System.IO.Path.Combine(AppContext.BaseDirectory, "server"));
        body.GetComponent<VersionChecker>().xmlURL = server + "updates/" + updatesFile;
        body.GetComponent<ExternalAssetFunctions>().storeURL = server + "store/listing.xml";

        var r = refMan.GetComponent<ReferenceManager>();
        r.mainScriptReference = body.GetComponent<Main_VB>();
        r.xmlFunctionsReference = body.GetComponent<XMLFunctions>();
        r.selectionFunctionsReference = body.GetComponent<SelectionFunctions>();
        r.objectInspectionScript = camera.GetComponent<ObjectInspectionCamera>();
        r.visibilityFunctionsReference = body.GetComponent<VisibilityFunctions>();
        r.guiFunctionsReference = body.GetComponent<GUIFunctions>();
        r.labelFunctionsReference = body.GetComponent<LabelFunctions>();
        r.cameraFunctionsReference = body.GetComponent<CameraFunctions>();
        r.utilityFunctionsReference = body.GetComponent<UtilityFunctions>();
        r.keyboardMouseFunctionsReference = body.GetComponent<KeyboardMouseFunctions>();
        r.timelineManagerFunctionsReference = body.GetComponent<TimelineManagerFunctions>();
        r.mobileControlFunctionsReference = body.GetComponent<mobileControlFunctions>();
        r.textureSwapManagerReference = refMan.GetComponent<TextureSwapManager>();
        r.telestraterManagerReference = refMan.GetComponent<TelestraterManager>();
        r.quizManagerReference = refMan.GetComponent<QuizManager>();
        r.searchFunctionsReference = body.GetComponent<SearchFunctions>();
        r.guiMenuReference = body.GetComponent<guiMenu>();
        r.viewSaverReference = body.GetComponent<ViewSaver>();
        r.systemLoadingBarReference = gui.transform.Find("systemLoadBarFill").GetComponent<systemLoadingBar>();
        r.quickviewMakerReference = body.GetComponent<QuickviewMaker>();
        r.actionAnimationManagerReference = refMan.GetComponent<ActionAnimationManager>();
        r.pronunciationManagerReference = refMan.GetComponent<PronunciationManager>();
    }

    static void FullBody()
    {
        var model = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("models/full_body"));
        model.name = "component";
    }
}
