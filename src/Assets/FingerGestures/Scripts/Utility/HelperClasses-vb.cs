/*
 * Holds part of the menu controller, touch and orientation handlers, a startup loader, and plain
 * serializable data records. The guiMenu part closes menu panels, switches quickview and quiz
 * modes by changing shared flags, the background texture and PlayerPrefs keys, and draws the help
 * window with Unity's immediate-mode GUI. loadFirstScene keeps the "Dispatcher" object across
 * scene loads and loads level 1 once it can be streamed, calling functions in the hosting page.
 * mobileControlFunctions turns two-finger touches into camera distance changes or a visibility
 * cycle of the selected object. orientationFunctions rescales camera distance when the screen
 * orientation changes.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

#pragma warning disable 0642

public partial class guiMenu : MonoBehaviour {

	        /// <summary>
	        /// Clears the flag of every panel except the one named by inValue, and never sets any
	        /// flag to true. For example, toggleButtons("help") closes definition, home, tools,
	        /// draw, screenshot, more, contact, store and search, and leaves helpFlag as it was.
	        /// </summary>
	        public void  toggleButtons ( string  inValue  )  
	//--------------------------------------------------------
        {
		if (inValue != "definition") definitionFlag = false;
		if (inValue != "home") homeFlag = false;
		if (inValue != "tools") toolsFlag = false;
		// Any value other than "draw" turns drawing off. "draw" itself only passes the current
		// drawFlag to the telestrater, so the caller must set drawFlag before calling.
		if (inValue != "draw") {
			drawFlag = false;
			// "maximize" also hides the draw popup warning and deactivates the telestrater. It
			// reopens the quickviews panel only when no joints, study-by-bone or index quickview
			// is active and animation mode is off.
			if ( inValue == "maximize" )  {
				showingDrawPopupWarning = false;
				drawFlag = false;
				referenceManager.telestrater( ).setActive(drawFlag);
				if ( !jointsQuickview && !studyByBoneQuickview && !indexQuickview && !refMan.animationMan().animationModeIsOn() ) quickviewsFlag = true; 
				quickviewsOffset = 0;
			} 
		} else referenceManager.telestrater( ).setActive(drawFlag);
		if (inValue != "screenshot") screenshotFlag = false;
		if (inValue != "more") moreFlag = false;
		if (inValue != "help") {
			// Unloads and collects only when help was open, so closing other panels does not pay
			// for a cleanup each time.
			if (helpFlag) {
				UnityEngine.Resources.UnloadUnusedAssets(  );
				System.GC.Collect(  );
			}
			helpFlag = false;
			// Moves the help rect to the bottom edge of the screen with zero size.
			helpRect = new Rect(0, UnityEngine.Screen.height, 0, 0);
		}
		if (inValue != "contact") {
			// Same cleanup rule as help: unload only when the contact panel was actually open.
			if (contactFlag) {
				UnityEngine.Resources.UnloadUnusedAssets(  );
				System.GC.Collect(  );
			}
			contactFlag = false;
		}
		if (inValue != "store") {
			// The store panel frees its assets through its own unload routine, not the general
			// UnloadUnusedAssets call.
			if (storeFlag) externalAssetFunctionsReference.unloadStoreAssets(  );
			storeFlag = false;
		}
		if (inValue != "search") searchFlag = false;
		// An empty string closes every panel and forces a full unload and garbage collection.
		if (inValue == string.Empty) {
			UnityEngine.Resources.UnloadUnusedAssets(  );
			System.GC.Collect(  );
		}
	} 

	        /// <summary>
	        /// Copies scale and timeline from qvObj and starts the timeline coroutine on the
	        /// timeline manager. The current selection is saved into lastQuickviewsSelection before
	        /// it is cleared, so the order of these two lines matters.
	        /// </summary>
	        public void  executeView ( quickviewsObject  qvObj  )  
	//--------------------------------------------------------
        {
		quickviewsScale = qvObj.originalSize;
		quickviewsTimeline = qvObj.timeline;
		timelineManagerFunctionsReference.StartCoroutine_Auto(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
		this.lastQuickviewsSelection = this.quickviewsSelection;
		quickviewsFullName = qvObj.fullName;
		quickviewsSelection = string.Empty;
	} 

	        /// <summary>
	        /// Resets quiz state, selects "skull" as the default quickview and clears the previous
	        /// selection. It rebuilds the GUI textures and loads the gradient background. Both
	        /// entering and leaving write 0 to "_quickviewMode".
	        /// </summary>
	        public void  enterQuickviewMode (  )  
	//--------------------------------------------------------
        {
		quickviewsFlag = true;
		isQuizModeActive = false;
		_hasQuizBeenChosen = false;
		mainScriptReference.shiftDown = false;
		this._showGradientBackground = true;
		quickviewsFullName = string.Empty;
		quickviewsSelection = "skull";
		lastQuickviewsSelection = string.Empty;
		establishGUITextures(  );
		bgImage = UnityEngine.Resources.Load("backgrounds/gradient_land") as Texture2D;
		UnityEngine.PlayerPrefs.SetInt("_quickviewMode", 0);
	} 

	        /// <summary>
	        /// bgImage is set to null before UnloadUnusedAssets so the background texture is no
	        /// longer referenced and can be released.
	        /// </summary>
	        public void  leaveQuickviewMode (  )  
	//--------------------------------------------------------
        {
		quickviewsFlag = false;
		_showGradientBackground = false;
		isQuizModeActive = false;
		_hasQuizBeenChosen = false;
		bgImage = null;

		UnityEngine.Resources.UnloadUnusedAssets(  );

		UnityEngine.PlayerPrefs.SetInt("_quickviewMode", 0);
	} 

	        /// <summary>
	        /// Quiz mode is marked active but no quiz is chosen yet, which is how the quiz menu is
	        /// told apart from a running quiz (see enterQuizMode). It also turns off map swapping
	        /// and landmarks and loads the quiz background from "bg_land_" plus "standard".
	        /// </summary>
	        public void  enterQuizMenuMode (  )  
	//--------------------------------------------------------
        {
		referenceManager.textureSwapper().swapMaps(false);
		quickviewsTempName = string.Empty;
		landmarkFlag = false;

		isQuizModeActive = true;
		_hasQuizBeenChosen = false;
		_showGradientBackground = true;
		mainScriptReference.shiftDown = false;
		quickviewsFlag = false;

		bgImage = UnityEngine.Resources.Load("textures/quiz/bg_land_" + "standard") as Texture2D;
		UnityEngine.PlayerPrefs.SetInt("_quizMode", 0);
	} 

	        /// <summary>
	        /// Mirrors leaveQuickviewMode. It drops the background reference before unloading
	        /// unused assets.
	        /// </summary>
	        public void  leaveQuizMenuMode (  )  
	//--------------------------------------------------------
        {
		isQuizModeActive = false;
		_hasQuizBeenChosen = false;
		_showGradientBackground = false;
		bgImage = null;
		UnityEngine.Resources.UnloadUnusedAssets();
		UnityEngine.PlayerPrefs.SetInt("_quizMode", 0);
	} 

	        /// <summary>
	        /// Marks a quiz as chosen and hides the gradient. Unlike the quiz menu, it leaves
	        /// bgImage as it is.
	        /// </summary>
	        public void  enterQuizMode (  )  
	//--------------------------------------------------------
        {
		isQuizModeActive = true;
		_hasQuizBeenChosen = true;
		_showGradientBackground = false;
		quickviewsFlag = false;
		UnityEngine.PlayerPrefs.SetInt("_quizMode", 0);
	} 

	        public void  leaveQuizMode (  )  
	//--------------------------------------------------------
        {
		isQuizModeActive = false;
		_hasQuizBeenChosen = false;
		_showGradientBackground = false;
		UnityEngine.PlayerPrefs.SetInt("_quizMode", 0);
	} 

	        /// <summary>
	        /// These three properties read and write their backing fields directly, with no checks
	        /// or side effects.
	        /// </summary>
	        public bool  hasQuizBeenChosen  
	//--------------------------------------------------------
        {
		get { return _hasQuizBeenChosen; }
		set { _hasQuizBeenChosen = value; }
	} 

	        public bool  showGradientBackground  
	//--------------------------------------------------------
        {
		get { return _showGradientBackground; }
		set { _showGradientBackground = value; }
	} 

	        public bool  beingDragged  
	//--------------------------------------------------------
        {
		get { return _beingDragged; }
		set { _beingDragged = value; }
	} 

	        /// <summary>
	        /// GUI window callback; windowID is not used. The invisible "noBG" hotspot buttons are
	        /// drawn first. The visible, styled buttons are drawn afterwards at nearly the same
	        /// rects and their return values are ignored, so clicks act only through the hotspots.
	        /// Every position is an offset from the screen centre, around a 768x370 box.
	        /// </summary>
	        public void  drawHelp ( int  windowID  )  
	//--------------------------------------------------------
        {
		GUISkin currentSkin = vbSkin;
		// The skin is loaded from Resources on each call, replacing the vbSkin value just
		// assigned. The original vbSkin is restored at the end so other GUI code is not affected.
		currentSkin = (GUISkin)UnityEngine.Resources.Load("VB_GUISkin");
		GUI.skin = currentSkin;
		if ( GUI.Button(new Rect(Screen.width / 2 + 348, Screen.height / 2 - 177, 22, 22), "", "noBG") )  helpFlag = false; 
		if ( GUI.Button(new Rect(Screen.width / 2 - 224, Screen.height / 2 + 66, 128, 32), "", "noBG") )  Application.OpenURL("http://www.anatomyapp.example/skeleton_download_help"); 
		// The update-check hotspot exists only when the version checker's status is not the
		// invalid-platform value. A click starts the check coroutine on that component.
		if ( (versionCheckerReference.status != versionCheckerReference.STATUS_INVALIDPLATFORM) && GUI.Button(new Rect(Screen.width / 2 - 224, Screen.height / 2 + 112, 128, 32), "", "noBG") )  versionCheckerReference.StartCoroutine_Auto(versionCheckerReference.check()); 
		if ( GUI.Button(new Rect(Screen.width / 2 - 300, Screen.height / 2 - 115, 264, 84), "", "noBG") )  Application.OpenURL("http://www.anatomyapp.example"); 
		// A full-screen "breadcrumbBG" button is drawn behind the box and its result is ignored.
		GUI.Button(new Rect(0, 0, Screen.width, Screen.height), "", "breadcrumbBG");
		GUI.Box(new Rect(Screen.width / 2 - 384, Screen.height / 2 - 185, 768, 370), (Texture)UnityEngine.Resources.Load("textures/about_bg"));
		GUI.Button(new Rect(Screen.width / 2 - 265, Screen.height / 2 - 53, 210, 20), "www.anatomyapp.example", "aboutText");
		GUI.Label(new Rect(Screen.width / 2 - 265, Screen.height / 2 - 100, 210, 200), "\n\n" + versionCheckerReference.title + "\nVersion " + versionCheckerReference.version + "\n\n © Example Media, Inc., 2007-2012.\n" + "All Rights Reserved", "aboutText");
		GUI.Button(new Rect(Screen.width / 2 + 348, Screen.height / 2 - 177 + 2, 22, 22), (Texture)UnityEngine.Resources.Load("textures/Close-Button-3"));
		GUI.Button(new Rect(Screen.width / 2 - 224 + 10, Screen.height / 2 + 66, 108, 32), "Help", "aboutTextBtn");
		if ( versionCheckerReference.status != versionCheckerReference.STATUS_INVALIDPLATFORM ) GUI.Button(new Rect(Screen.width / 2 - 224 + 10, Screen.height / 2 + 112, 108, 32), "Check for Updates", "aboutTextBtn"); 
		// The "up-to-date" label appears only while the status equals STATUS_CURRENT.
		if ( versionCheckerReference.status == versionCheckerReference.STATUS_CURRENT ) GUI.Label(new Rect(Screen.width / 2 - 224 - 16, Screen.height / 2 + 145 - 6, 160, 32), "Your version is up-to-date.", "aboutText"); 
		GUI.skin = vbSkin;
	} 
	/// <summary>
	/// Exposes showSearchResults read-only.
	/// </summary>
	public bool isSearchResultsShowing (  )  
	//--------------------------------------------------------
        {
		return showSearchResults;
	} 
}

/// <summary>
/// Boot component for the first scene.
/// </summary>
[Serializable]
public class loadFirstScene : MonoBehaviour {
	public bool USE_SECURITY = false;
	public bool jsStart = false;
	public bool pluginReady = false;

	                 /// <summary>
	                 /// Both flags are set here, so the first Update that finds level 1 streamable
	                 /// loads it. USE_SECURITY adds a script run in the hosting page that compares
	                 /// the host after its first dot against a fixed list and redirects the page if
	                 /// it does not match.
	                 /// </summary>
	                 public void Awake ( )  {
		jsStart = true;
		pluginReady = true;
		UnityEngine.Object.DontDestroyOnLoad(UnityEngine.GameObject.Find("Dispatcher"));
		if ( USE_SECURITY ) Application.ExternalEval("var myHost = document.location.host; var dotIndex = myHost.indexOf('.'); myHost = myHost.substring(dotIndex + 1); if (myHost != 'anatomyapp.example' && myHost != 'mediahouse.example' && myHost != 'clinicpress.example') {document.location='http://www.anatomyapp.example';}"); 
	} 

	        /// <summary>
	        /// Message entry point from the hosting page: "jsReady" re-arms the level load.
	        /// </summary>
	        public void  startPresentation ( string  inValue  )  
	//--------------------------------------------------------
        {
		if ( inValue == "jsReady" ) jsStart = true; 
	} 

	                 public void Update ( )  {
		// jsStart is cleared after LoadLevel, so the load is requested once per arming. The else
		// branch runs only while pluginReady is false and sets it first, so the two page calls go
		// out once.
		if ( jsStart && Application.CanStreamedLevelBeLoaded(1) ) { Application.LoadLevel(1); jsStart = false; } else if ( Application.CanStreamedLevelBeLoaded(1) && !pluginReady ) {
			pluginReady = true;
			Application.ExternalCall("pluginReady", "unity");
			Application.ExternalCall("ready", "vb", true);
		}
	} 
}

/// <summary>
/// Reads raw touches each frame and drives the inspection camera and the visibility actions.
/// </summary>
[Serializable]
public class mobileControlFunctions : MonoBehaviour
{
    private bool isZooming;
    private Main_VB mainScriptReference;
    private ObjectInspectionCamera objectInspectionScript;
	private guiMenu guiMenuReference;
	private SelectionFunctions selectionFunctionsReference;
	private GUIFunctions guiFunctionsReference ;
	private VisibilityFunctions visibilityFunctionsReference ;
	private UtilityFunctions utilityFunctionsReference ;
	private CameraFunctions cameraFunctionsReference ;
	private ReferenceManager refMan ;
	private float prevZoomDist;
    private float zoomDist;
    private float zoomFactor;
    /// <summary>
    /// Highest touch count seen since all fingers were last lifted. Once three fingers have
    /// touched, two-finger gestures are ignored until every finger leaves the screen.
    /// </summary>
    public int totalTouches = 0;
	private GameObject hitObject;
	private RaycastHit hit;
	private RaycastHit joyHit;
    private Vector3 touch1 = new Vector3();
    private Vector3 touch2 = new Vector3();
	private Touch t1 ;
	private Touch t2 ;
	private Touch t3 ;
	private Touch t4 ;
	private string currentState;
	private bool isDragging = false;
	
	                 /// <summary>
	                 /// Caches sibling components and the camera script. It expects objects named
	                 /// "Main Camera" and "RefMan" to exist.
	                 /// </summary>
	                 public void Awake ( )  {
	   GameObject mainCamera = null;
		mainCamera = UnityEngine.GameObject.Find("Main Camera");
		mainScriptReference = this.GetComponent<Main_VB>();
		objectInspectionScript = mainCamera.GetComponent<ObjectInspectionCamera>();
		guiMenuReference = this.GetComponent<guiMenu>();
		selectionFunctionsReference = this.GetComponent<SelectionFunctions>();
		guiFunctionsReference = this.GetComponent<GUIFunctions>();
		visibilityFunctionsReference = this.GetComponent<VisibilityFunctions>();
		utilityFunctionsReference = this.GetComponent<UtilityFunctions>();
		cameraFunctionsReference = this.GetComponent<CameraFunctions>();
		refMan = UnityEngine.GameObject.Find("RefMan").GetComponent<ReferenceManager>();
	} 

	                 public void Update ( )  {
		// All touch handling is skipped while the camera is animating or while
		// guiMenu.Touch(false) returns true.
		if ( !cameraFunctionsReference.animating && !guiMenuReference.Touch(false) ) {
			if ( Input.touchCount == 0 ) totalTouches = 0; 
			if ( totalTouches < Input.touchCount ) totalTouches = Input.touchCount; 
			if ( Input.touchCount == 0 || Input.touchCount > 2 ) isZooming = false; 
			if ( Input.touchCount == 2 && totalTouches < 3 ) {
				t1 = Input.touches[0];
				t2 = Input.touches[1];
				// Both fingers lifting in the same frame, without a pinch in progress, cycles the
				// selected object's visibility. The other conditions skip this when only one
				// object is visible, animation mode is on or cross-section buttons are disabled.
				if ( (t1.phase == UnityEngine.TouchPhase.Ended) && (t2.phase == UnityEngine.TouchPhase.Ended) && !isZooming && !visibilityFunctionsReference.isOnlyOneObjectVisible && !refMan.animationMan().animationModeIsOn() && !refMan.guiMenu().crossSectionDisableButtons ) {
					currentState = string.Empty;
					GameObject renObj;
					// The state is read from the object's own renderer, or from a renderer found
					// in its group. "transparent" means the first material uses transSecretShader.
					// With no selection or no renderer the state is "hidden".
					if ( selectionFunctionsReference.lastSelectedObject != null ) {
						if ( selectionFunctionsReference.lastSelectedObject.transform.renderer != null ) {
							if ( selectionFunctionsReference.lastSelectedObject.transform.renderer.enabled == false ) currentState = "hidden"; else { if ( selectionFunctionsReference.lastSelectedObject.transform.renderer.materials[0].shader == mainScriptReference.transSecretShader ) currentState = "transparent"; else currentState = "solid"; }
						} else {
							renObj = null;
							renObj = utilityFunctionsReference.findRendererInGroup(selectionFunctionsReference.lastSelectedObject);
							if ( renObj != null ) {
								if ( renObj.transform.renderer.enabled == false ) currentState = "hidden"; else { if ( renObj.transform.renderer.materials[0].shader == mainScriptReference.transSecretShader ) currentState = "transparent"; else currentState = "solid"; }
							} else currentState = "hidden";
						}
					} else currentState = "hidden";
					// Advances the cycle: hidden to solid, transparent to hidden, solid to
					// transparent.
					if ( currentState == "hidden" ) guiFunctionsReference.solidSelectedObjects(); else if ( currentState == "transparent" ) guiFunctionsReference.hideSelectedObjects(); else if ( currentState == "solid" ) guiFunctionsReference.transparentSelectedObjects(); else 
						{}
				}
				// Pinch zoom runs only while neither inspection rotation total exceeds 0.1, so
				// rotating and zooming do not mix.
				if ( !(objectInspectionScript.xRotationTotal > 0.1f) && !(objectInspectionScript.yRotationTotal > 0.1f) && totalTouches < 3 ) {
					if ( isZooming == true && Input.touchCount < 2 ) isZooming = false; else {
						float newDistance;
						// A finger counts as moving only if its squared delta exceeds 2. Because
						// && binds tighter than ||, each finger is tested on its own.
						if ( (t1.phase == UnityEngine.TouchPhase.Moved) && t1.deltaPosition.sqrMagnitude > 2 || (t2.phase == UnityEngine.TouchPhase.Moved) && !(t2.deltaPosition.sqrMagnitude <= 2) ) {
							isDragging = false;
							touch1 = t1.position;
							touch2 = t2.position;
							// The first moving frame of a pinch seeds prevZoomDist with the
							// current spread, so that frame changes the distance by zero.
							if ( isZooming != true ) {
								prevZoomDist = Mathf.Sqrt( Mathf.Pow(touch1.x - touch2.x, 2) + Mathf.Pow(touch1.y - touch2.y, 2) );
								isZooming = true;
							}
							zoomDist = Mathf.Sqrt( Mathf.Pow(touch1.x - touch2.x, 2) + Mathf.Pow(touch1.y - touch2.y, 2) );
							// Zoom speed scales with how far out the camera is, with a floor of
							// 0.25. Example: distance 5 and max 20 give 0.25. Spreading the
							// fingers from 200 to 240 pixels adds (200-240)/8*0.25 = -1.25, so the
							// distance becomes 3.75, which is then clamped to [distanceMin,
							// distanceMax].
							zoomFactor = objectInspectionScript.distance / objectInspectionScript.distanceMax;
							if ( !(zoomFactor >= 0.25f) ) zoomFactor = 0.25f; 
							newDistance = objectInspectionScript.distance + (prevZoomDist - zoomDist) / 8 * zoomFactor;
							if ( !(newDistance >= objectInspectionScript.distanceMin) ) newDistance = objectInspectionScript.distanceMin; else if ( !(newDistance <= objectInspectionScript.distanceMax) ) newDistance = objectInspectionScript.distanceMax; 
							objectInspectionScript.distance = newDistance;
							// Keeps this frame's spread so the next frame applies only the new
							// change.
							prevZoomDist = zoomDist;
						}
					} 
				} else isZooming = false;
			} else isZooming = false;
		}
	} 
}

/// <summary>
/// Polls screen orientation and keeps the camera distance scaled to it.
/// </summary>
[Serializable]
public class orientationFunctions : MonoBehaviour {
	private GameObject debugText;
	private guiMenu guiMenuReference;
	private MovieImageAssetFunctions movieImageAssetFunctionsReference;
	private ObjectInspectionCamera objectInspectionScript;
	private CameraFunctions cameraFunctionsReference ;
	private VisibilityFunctions visibilityFunctionsReference ;
	
	
	                 public void Awake ( )  {
		debugText = GameObject.Find("debugText");
		guiMenuReference = this.GetComponent<guiMenu>();
		movieImageAssetFunctionsReference = this.GetComponent<MovieImageAssetFunctions>();
		GameObject mainCamera = null;
		mainCamera = UnityEngine.GameObject.Find("Main Camera");
		objectInspectionScript = mainCamera.GetComponent<ObjectInspectionCamera>();
		cameraFunctionsReference = this.GetComponent<CameraFunctions>();
		visibilityFunctionsReference = this.GetComponent<VisibilityFunctions>();
	} 

	        public void  setMenu ( string  inValue  )  
	//--------------------------------------------------------
        {
		float zoomFactor;
		// In portrait the first expression reduces to quickviewsScale/768. The next line replaces
		// it with 1 in landscape, or with 4/3 when not in an exception view, so the computed value
		// survives only in a non-landscape exception view.
		if ( Screen.height > Screen.width ) zoomFactor = 924 / guiMenuReference.quickviewsScale / (768 / guiMenuReference.quickviewsScale * (924 / guiMenuReference.quickviewsScale)); else zoomFactor = 768 / guiMenuReference.quickviewsScale * (924 / guiMenuReference.quickviewsScale) / (924 / guiMenuReference.quickviewsScale);
		if ( Screen.width > Screen.height ) zoomFactor = 1; else if ( !guiMenuReference.isExceptionView ) zoomFactor = 4f/3f; 
		// The previous factor is divided out before the new one is applied, so switching back and
		// forth does not compound. Example: distance 12 with last factor 4/3 gives a base of 9,
		// and landscape factor 1 then leaves 9. lastZoomFactor must be non-zero.
		objectInspectionScript.distance = objectInspectionScript.distance / objectInspectionScript.lastZoomFactor;
		objectInspectionScript.lastZoomFactor = zoomFactor;
		objectInspectionScript.distance = objectInspectionScript.distance * zoomFactor;
	} 

	                 /// <summary>
	                 /// setMenu runs only when the orientation changes; its string argument is not
	                 /// read. Other orientations update lastOrientation without rescaling.
	                 /// </summary>
	                 public void FixedUpdate ( )  {
		if ( Screen.orientation != lastOrientation ) {
			lastOrientation = Screen.orientation;
			if ( Screen.orientation == UnityEngine.ScreenOrientation.LandscapeLeft ) setMenu("landscape"); 
			if ( Screen.orientation == UnityEngine.ScreenOrientation.LandscapeRight ) setMenu("landscape"); 
			if ( Screen.orientation == UnityEngine.ScreenOrientation.Portrait ) setMenu("portrait"); 
			if ( Screen.orientation == UnityEngine.ScreenOrientation.PortraitUpsideDown ) setMenu("portrait"); 
		}
	} 
	private ScreenOrientation lastOrientation;
}

/// <summary>
/// Five string fields set in one step by the constructor.
/// </summary>
[Serializable]
public class BoneDataObject 
{
    /// <summary>The name of this bone.</summary>
    public string name;
    public string skeleton;
    public string landmark;
    public string joint;
    public string section;

    // Constructor
    public BoneDataObject(string inName, string inSkeleton, string inLandmark, string inJoint, string inSection) {
        name = inName;
        skeleton = inSkeleton;
        landmark = inLandmark;
        joint = inJoint;
        section = inSection;
    }
}

/// <summary>
/// Plain pair of strings with no constructor; fields are assigned directly.
/// </summary>
[Serializable]
public class linkObject {
    public string target;
    public string section;
}

/// <summary>
/// One table row, carrying two angles and a colour alongside its text fields.
/// </summary>
[Serializable]
public class TableDataRecord {
	public string name;
	public string text;
	public string ID;
	public float anglex;
	public float angley;
	public Color color;
}

[Serializable]
public class TableDataObject {
	/// <summary>
	/// Starts as null, so code must assign a list before adding records.
	/// </summary>
	public List<TableDataRecord> tableData = null;
	public string name;
	public string text;
}

[Serializable]
public class galleryAsset 
{
    public string fullName;
    public string shortName;
    public string type;
    public string file;
    public string text;

    // Constructor
    public galleryAsset(string inFullName, string inShortName, string inType, string inFile, string inText) {
        fullName = inFullName;
        shortName = inShortName;
        type = inType;
        file = inFile;
        text = inText;
    }
}

/// <summary>
/// Index entry; isParent is a flag stored as given.
/// </summary>
[Serializable]
public class indexAsset 
{
	public string name;     // The anatomical name of this index entry.
	public string type;
	public string section;
	public string target;
	public bool isParent;

	// Constructor.
	public indexAsset(string inName, string inType, string inSection, string inTarget, bool inIsParent) {
		name = inName; type = inType; section = inSection; target = inTarget; isParent = inIsParent;
	}
}

/// <summary>
/// originalSize becomes guiMenu.quickviewsScale and timeline is passed to initTimeline when
/// executeView runs.
/// </summary>
[Serializable]
public class quickviewsObject 
{
    /// <summary>The timeline of the object.</summary>
    public string timeline;
    /// <summary>The shortened version of the object's full name.</summary>
    public string shortName;
    /// <summary>The object's full name.</summary>
    public string fullName;
    /// <summary>The object's original size for camera scaling.</summary>
    public float originalSize;
    /// <summary>The system the object belongs to.</summary>
    public string system;
    public bool show;
    public bool exception;

    // Constructor
    public quickviewsObject(string t, string s, string l, float o, string g, bool sh, bool e) {
        // Parameters map in order: t to timeline, s to shortName, l to fullName, o to
        // originalSize, g to system, sh to show and e to exception.
        timeline = t;
        shortName = s;
        fullName = l;
        originalSize = o;
        system = g;
        show = sh;
        exception = e;
    }
}
