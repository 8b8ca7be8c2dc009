/*
 * Holds the state flags, layout rectangles and component references for the app's immediate-mode
 * menu GUI, and switches between the loading, home and joints screens. Awake looks up sibling
 * components, loads the dark skins and computes the 1024x768 layout size. Start then uses those
 * references to register the top and bottom bars as off-limit zones and enters the loading screen.
 * Each goTo method sets screen flags and loads a background into bgImage. The matching draw method
 * must run only after its goTo method, because it paints bgImage and, for loading, the spinner
 * frames. The leave methods drop those textures and call Resources.UnloadUnusedAssets so the
 * textures can be freed.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

[Serializable]
public partial class guiMenu : MonoBehaviour {
	public bool showActionsForBottomBar;
	
	
	private bool screenshotMode = false;
	
	public Vector2 indexScrollPosition = Vector2.zero;
	public Vector2 boneScrollPosition = Vector2.zero;
	public bool frontalSinusException;
	public Vector2 quiz1Pos;
	public Vector2 quiz2Pos;
	public Vector2 quiz3Pos;
	public Vector2 storedPos;
	
	public bool openSaveViewFlag = false;
	
	private bool resetJoystick;

	//stuff for movies you play from objects in the scene
	private bool sliderPressed;
	private bool keepTrackOfMovieTime = false;
	private float moviePlayTime;
	public bool inGalleryMovie = false;
	
	public List<BoneDataObject> studyByBoneList;
	
	private int resetBread=0;
	
	
	public List<indexAsset> index;
	public bool isExceptionView = false;
	float tableDataScrollHeight = 0;
	
	/// <summary>
	/// Awake takes the larger of these two values as standardWidth and the smaller as
	/// standardHeight, so the layout is always 1024 wide by 768 high whatever the labels on these
	/// lines say.
	/// </summary>
	private int intendedDimension1 = 768; //this is width
	private int intendedDimension2 = 1024; //this is height
	
	//are the nav buttons disabled?
	private bool disableLandmarksButton = false;
	public bool crossSectionDisableButtons = false;
	
	public bool landmarkFlag = false;

	public bool oneObjectFromStart = false;
	public Hashtable landmarkColorHash;
	public Vector3 targetCoords = Vector3.zero;


	private bool studyByBoneQuickview = false;

	private bool indexQuickview = false;
	private bool onHomeScreen = true;
	private bool onJointsScreen = false;
	
	private bool onGalleryScreen = false;
	private bool onIndexScreen=false;
	
	private bool onBoneScreen = false;
	
	private bool inGalleryView=false;

	
	public float standardWidth;
	public float standardHeight;
	private int jointScreen=1;
	
	private float loadingHeight;
	private float loadingWidth;


	//used to show and hide various elements.
	private bool _beingDragged;
	private bool infoFlag=false;
	private bool imageFlag = false;

	//handles images
	private Texture2D imageTex;	
	
	private string imageName;
	private string imageText;
	
	public Vector2 definitionScrollPos = new Vector2(0,0);
	
	private GameObject anatomyComponent;
	
	public Vector2 helpScrollPos = new Vector2(0,0);
	
	public List<galleryAsset> galleryMovies;
	public List<galleryAsset> galleryImages;
	
	public bool forceDefinitionScroll;

	private GameObject movieAsset;
	private MovieTexture movieTex;
	
	public Matrix4x4 transformMat;
	
	private Texture2D tabImage;
	private string tabImageString;
	private string lastTabImageString = string.Empty;
	private string landscapeString;
	
	private List<Texture2D> thumbTexArray;
	
	private string newImagePath = string.Empty;
	private string imagePath = string.Empty;
	private string lastImagePath = string.Empty;
	private int thumbTexLength;
	
	private bool	tipShowing = false;
	/// <summary>
	/// Awake sets this to 37 again, so a value set in the Inspector is overwritten at startup.
	/// </summary>
	public int		quickviewsTabWidth = 37;
	
	public int bottomBarHeight;
	public int topBarHeight;
	
	private float breadcrumbHeight = 18;
	private int breadcrumbRows=1;
	
	private int navTop = 104;
	private int navBottom = 445;
	private int navRight = 143;
	
	private int lastHeight = 0;
	private int lastWidth = 0;
	
	private bool lastQuickviewsFlag = true;
	private int lastQuickviewsTabWidth = 37;
	
	public float quickviewsScale = 850;
		
	public bool genderChanged = false;
	
	public bool inTabSwitch = false;
	
	private bool initReposition=true;
	
	private int maxViewNameLength = 14;
	private string viewNameString;
	
	private bool deleteScreensMode = false;
	private bool renameScreensMode = false;
	private bool editScreensMode = false;
	
	private int renameScreensTarget = -1;
	private string previousNameString;
	
	private bool kbIsSearching;
	private bool kbIsScreening;
	
	private bool kbIsRenaming;
	
	public bool needScreenshot = false;
	public bool waitScreenshot = false;
	
	private bool needRename = false;
	
	private bool showBottomBar = false;
	
	private bool showTopBar = false;
	private bool showLogo = false;
	
	private GameObject wheel;
	/// <summary>
	/// Filled with eight frames by goToLoadingScreen. currentSpinner indexes into it, so it must
	/// stay in the range 0 to 7 while the loading screen draws.
	/// </summary>
	private Texture2D[] spinnerTextures;
	private GameObject spinner;
	int currentSpinner;
	private float lastTime = 0;
	
	private int guiTextMessageWidth;
	
	private bool loadingComplete = false;
	
	private Rect arrowRect;
	
	private Rect controlRect;
	
	private Rect bottomBarRect;
	
	
	private Rect searchTypeRect;

	
	private Rect definitionRect;
	private Rect infoRect;
	private Rect tableDataRect;
	private Rect toolsRect;
	private Rect menuRect;
	private Rect quickviewsRect;
	private Rect popupRect;
	
	public Rect helpRect;
	public Rect contactRect;
	public Rect storeRect;
	
	private Rect drawRect;
	private Rect screenshotRect;
	
	public Rect moreRect;
	
	private int popupWidth;
	private int popupHeight;
	private bool popupBool = false;
	private string popupStyle = string.Empty;
	
	private UnityScript.Lang.Array stepStyles;
	private UnityScript.Lang.Array numberStyles;
	
	public bool contentLoaded;
	
	private int arrowSize = 32;
	private int quickviewsOffset;
	
	//scripts
	private Main_VB mainScriptReference;
	private TimelineManagerFunctions timelineManagerFunctionsReference;
	private ObjectInspectionCamera objectInspectionScript;
	private GUIFunctions guiFunctionsReference;
	private CameraFunctions cameraFunctionsReference;
	private CannedAnimationFunctions cannedAnimationFunctionsReference;
	private VisibilityFunctions visibilityFunctionsReference;
	private SelectionFunctions selectionFunctionsReference;
	private UtilityFunctions utilityFunctionsReference;
	private systemLoadingBar systemLoadingBarReference;
	private SearchFunctions searchFunctionsReference;
	private XMLFunctions xmlFunctionsReference;
	private LoadingFunctions loadingFunctionsReference;
	private ViewSaver viewSaverReference;
	private ReferenceManager refMan;
	private ExternalAssetFunctions externalAssetFunctionsReference;
	private VersionChecker versionCheckerReference;
	
	private UnityScript.Lang.Array disabledObjects;
	
	private bool menuFlag=false;
	private bool quickviewsFlag=false;
	public	bool definitionFlag=false;
	private bool homeFlag=false;
	private bool toolsFlag=false;
	public	bool helpFlag=false;
	public	bool contactFlag=false;
	public	bool storeFlag=false;
	public	bool moreFlag=false;
	private bool searchFlag=false;
	private bool drawFlag = false;
	private bool screenshotFlag = false;
	private bool tooManySavedFlag=false;
	
	private bool hideScreen=false;
	
	private int regionalPage = 0;
	private int lastRegionalPage;
	
	private bool customThumbsLoaded = false;
	
	public GUISkin vbSkin;
	public GUISkin bottomBarSkin;
	
	private string transparentSolidLabel = "Transparent";
	private string hideShowLabel = "Hide";
	private string controlLabel = "Joystick Control";
	private string autoCameraLabel = "Auto Off";
	
	private GameObject joy;
	
	private GameObject lastBreadcrumbObj;
	private int lastBreadcrumbWidth;
	private UnityScript.Lang.Array ancestorList;
	private Rect[] bcRect;
	private string[] bcText;
	private bool breadcrumbWasDisplayed=false;
	
	private string gender = "female";
	
	public Hashtable viewHash;
	
	public string quickviewsTempName = string.Empty;
	public string quickviewsFullName = string.Empty;
	public string quickviewsShortName = string.Empty;
	private string quickviewsTimeline = string.Empty;
	
	public string quickviewsSelection = "skull";
	public string lastQuickviewsSelection = string.Empty;
	private int rowCount = 6;
	private int qvStart;
	private int qvEnd;
	
	private int qvStartCustom;
	private int qvEndCustom;
	
	//main menu controls
	private bool loading=false;
	
	private bool touchingGUI=false;
	
	private int loadStore = 0;
	private int loadContent = 0;
	
	private string searchString;
	private Rect searchRect;
	
	private bool showSearchResults;
	private bool showSearch;
	
	private Rect searchResultsRect;
	
	private float searchResultsHeight;
	private int searchResultsWidth=394;
	
	private string tempString;
	
	private string removeSpacesString;
	
	private bool kbVisible=false;
	private bool openedKeyboard=false;
	
	private string searchingIndicator = string.Empty;
	
	private float lastSearchTime;
	private float addedTime=0.0f;
	private float addedViewTime=0.0f;
	private float addedGenderTime=0.0f;
	private string addedDisplay = string.Empty;
	private string addedViewDisplay = string.Empty;
	private string addedGenderDisplay = string.Empty;
	
	private int resultsPage;
	
	private bool stringTooSmall;
	
	private int searchItemHeight = 44;
	private float resultsPerPage = 14;
	
	private bool touchWhileSearching = false;
	
	private bool showSearchAZIndex=false;
	private Rect AZIndexRect;
	
	private Vector2 searchScrollPosition = Vector2.zero;
	
	//this is for quickviews selections.
	private bool jointsQuickview = false;
	
	//for the new help screen f(x)
	private string activeHelpTab = "Get Started";
	
	
	//this variable is used to store a reference to a previous state of the cullingMask layer in the OIC camera. When we take a screen shot, we need to turn
	//off certain elements in the model like doppelbones, and when we put the model back into camera view, we change the cullingMask and lose this reference. 
	//This saves it so that the model looks correct after a screenshot. 
	public int lastCullingMask = -1;
	
	
	//screenshot stuff
	public bool showingDrawPopupWarning = false;
	//handles just taking screenshot	
	public bool tookScreenshot = false;
	
	//handles figuring out how long to display message
	private bool emailScreenshot = false;
	private bool screenshotMessage = false;
	private float screenshotMessageTime;
	
	private bool savedMessage=false;
	private float savedMessageTime;
	
	private Vector2 touchPos;
	
	private string skinMode;
	public string screenMode;
	
	public ReferenceManager referenceManager;
	
	private bool _showGradientBackground = true;
	public bool isQuizModeActive = false;
	public bool _hasQuizBeenChosen = false;
	
	private UnityScript.Lang.Array renameArray;
	

	private  Texture2D bgImage;
	public  float scrollBarFadeTime = 1.5f;
	
	/// <summary>
	/// Runs before Start on this object and resolves every reference that Start and the screen
	/// methods use, so those methods rely on Awake having finished first.
	/// </summary>
	public virtual void Awake() {
		
		// Resets this preference to 0 on every launch, so it never carries over from a previous
		// session.
		PlayerPrefs.SetInt("_launchMovie", 0);
		
		needScreenshot = false;
		waitScreenshot = false;
		
		
		// These locals hide the fields of the same name. The values computed here reach the real
		// fields only through the this-qualified assignments below.
		float standardWidth;
		float standardHeight;
	
		referenceManager = GameObject.Find("RefMan").GetComponent("ReferenceManager") as ReferenceManager;
		
		// With 768 and 1024 this gives standardX = 1024 and standardY = 768, the landscape layout
		// size used by all the draw methods.
		var standardX = Mathf.Max(intendedDimension1, intendedDimension2);
		var standardY = Mathf.Min(intendedDimension1, intendedDimension2);
		

		standardWidth =  standardX;
		standardHeight = standardY;
		
		this.standardWidth = standardWidth;
		this.standardHeight = standardHeight;
		
		Vector3 translation = new Vector3(0, 0, 0);
		Quaternion rotation = Quaternion.Euler(0, 0, 0);
		Vector3 scale = new Vector3(1, 1, 1);
		
		// With zero translation, no rotation and unit scale, TRS builds the identity matrix, so
		// this transform leaves GUI coordinates unchanged.
		transformMat = Matrix4x4.TRS(translation, rotation, scale);
		
		
		// GameObject.Find returns null when nothing matches the path, so the scene must contain
		// GUI/Wheel. If it does not, the next texture assignment throws.
		wheel=GameObject.Find("GUI/Wheel");
		vbSkin=Resources.Load("VB_GUISkin_dark") as GUISkin;
		
		wheel.guiTexture.texture=Resources.Load("textures/standard/dark/wheel_dark") as Texture2D;
		
		bottomBarSkin=Resources.Load("BottomBarItems_Dark") as GUISkin;
		
		viewHash=new Hashtable();
	
		
		disabledObjects=new UnityScript.Lang.Array();
	
		ancestorList=new UnityScript.Lang.Array();
		
		// The main camera is looked up only to get its ObjectInspectionCamera component further
		// down.
		GameObject rot = null;

		rot=GameObject.Find("Main Camera");
		
		touchingGUI = false;
		topBarHeight=43;
		bottomBarHeight=59;
		quickviewsOffset=0;
		quickviewsTabWidth = 37;
		
		
		
		renameArray = new UnityScript.Lang.Array();

		// Each lookup is by type name on this same GameObject. The as-cast leaves the field null
		// if that component is absent, and the failure shows up only later, when the field is
		// used.
		timelineManagerFunctionsReference = this.GetComponent("TimelineManagerFunctions") as TimelineManagerFunctions;
		
		objectInspectionScript = rot.GetComponent("ObjectInspectionCamera") as ObjectInspectionCamera;
		guiFunctionsReference = this.GetComponent("GUIFunctions") as GUIFunctions;
		cameraFunctionsReference = this.GetComponent("CameraFunctions") as CameraFunctions;
		cannedAnimationFunctionsReference = this.GetComponent("CannedAnimationFunctions") as CannedAnimationFunctions;
		visibilityFunctionsReference = this.GetComponent("VisibilityFunctions") as VisibilityFunctions;
		selectionFunctionsReference = this.GetComponent("SelectionFunctions") as SelectionFunctions;
		utilityFunctionsReference = this.GetComponent("UtilityFunctions") as UtilityFunctions;
		searchFunctionsReference = this.GetComponent("SearchFunctions") as SearchFunctions;
		xmlFunctionsReference = this.GetComponent("XMLFunctions") as XMLFunctions;
		mainScriptReference = this.GetComponent("Main_VB") as Main_VB;
		loadingFunctionsReference = this.GetComponent("LoadingFunctions") as LoadingFunctions;
		viewSaverReference = this.GetComponent("ViewSaver") as ViewSaver;
		refMan = GameObject.Find("RefMan").GetComponent("ReferenceManager") as ReferenceManager;
		externalAssetFunctionsReference = this.GetComponent("ExternalAssetFunctions") as ExternalAssetFunctions;
		
		versionCheckerReference = this.GetComponent("VersionChecker") as VersionChecker;
		
		toolsRect = new Rect(0,0,0,0);
		menuRect = new Rect(0,0,0,0);
		quickviewsRect = new Rect(0,0,0,0);
		// An x of 1025 places these panels just past the right edge of the 1024-wide layout, so
		// they start off-screen.
		definitionRect = new Rect(1025,0,0,0);
		infoRect = new Rect(1025,0,0,0);
		tableDataRect = new Rect(1025,0,0,0);
		popupRect = new Rect(0,0,0,0);
		// Starting at y = Screen.height places the help panel just below the visible area.
		helpRect = new Rect(0, Screen.height, 0, 0);
		contactRect = new Rect(0,0,0,0);
		storeRect = new Rect(0,0,0,0);
		drawRect = new Rect(0,0,0,0);
		screenshotRect = new Rect(0,0,0,0);
		moreRect = new Rect(0,0,0,0);
		
		
		definitionScrollPos = new Vector2(0, 0);
		helpScrollPos = new Vector2(0, 0);
		
		GameObject score=null;
	
		// Requires a scene object named systemLoadBarFill that carries a systemLoadingBar
		// component. Otherwise the GetComponent call fails on null.
		score=GameObject.Find("systemLoadBarFill");
				
		systemLoadingBarReference = score.GetComponent("systemLoadingBar") as systemLoadingBar;
		
		quickviewsFlag=false;
		
		loadingComplete=false;
		
		showingDrawPopupWarning = false;
		tookScreenshot = false;
		emailScreenshot = false;
		screenshotMessage = false;
		hideScreen=false;
		
		breadcrumbWasDisplayed = false;
		
		showActionsForBottomBar = false;
		skinMode = "DARK";
		screenMode = "MAX";
		
		// Resets the store-loading preference on each launch.
		PlayerPrefs.SetInt("_loadStore", 0);

	}
	
	public virtual void Start () {
		// drawRect is still the zero rectangle set in Awake at this point, so the drawBubble zone
		// starts out empty.
		referenceManager.telestrater().addOffLimitZone("drawBubble",drawRect);
		
	
		// The zone covers the full-width strip at the bottom. For example, with a screen height of
		// 768 it spans y = 709 to 768 (height 59).
		referenceManager.telestrater().addOffLimitZone("bottomBar",new Rect(0,Screen.height-bottomBarHeight,Screen.width,bottomBarHeight));
		// Starting at y = -1 makes the zone reach one pixel above the top edge. Its height of 43
		// comes from topBarHeight in Awake.
		referenceManager.telestrater().addOffLimitZone("topBar",new Rect(0,-1,Screen.width,topBarHeight));
		
		// Passes the "DARK" skin mode chosen in Awake so the drawing tool matches the GUI colors.
		refMan.telestrater().setColorMode(skinMode);
		
		refMan.main_VB().mainCamera.camera.backgroundColor = Color.black;
		
		searchString = string.Empty;
		viewNameString = string.Empty;
		tempString = searchString;
		
		kbVisible = false;
		openedKeyboard=false;
		
		
		toggleHeader(true);
		// Must run before drawLoadingScreen is first called, because that method reads bgImage and
		// spinnerTextures, which are loaded here.
		goToLoadingScreen();

	
	}
	
	//if non-view specific data is to be loaded, it goes here
	public virtual void goToHomeScreen () {
	
		Screen.showCursor = true;
	
		// The list may be null here, so it is cleared only when it exists. The field is then
		// nulled so its textures lose this reference.
		if(thumbTexArray != null)
			thumbTexArray.Clear();
		
		thumbTexArray = null;
		
		studyByBoneQuickview = false;
		indexQuickview=false;
		
		onHomeScreen=true;
		definitionFlag=false;
		
		moreFlag=false;
		storeFlag=false;
		contactFlag=false;
		quickviewsFlag=false;
		infoFlag=false;
		
		landmarkFlag=false;
		toolsFlag=false;
 
		searchFlag=false;
		
		isExceptionView = false;
		
		jointsQuickview = false;
		
		frontalSinusException=false;
	
		quickviewsTempName=string.Empty;
		crossSectionDisableButtons=false;
		disableLandmarksButton=false;
		mainScriptReference.shiftDown=false;
		showActionsForBottomBar=false;
		_showGradientBackground=true;
		lastQuickviewsSelection=string.Empty;
		// Passing false switches the model back off the swapped texture maps when returning home.
		referenceManager.textureSwapper().swapMaps(false);
			
		bgImage=Resources.Load("textures/standard/homescreen/bg_landscape") as Texture2D;
		
		// Frees assets that nothing still references, such as thumbnails released above and the
		// previous screen's background, now that bgImage points at the home image.
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Walks the object hierarchy depth-first and returns a newline-separated list of object names
	/// that have no sound. Names containing "@" are never listed. The walk descends into children
	/// only when the object has no renderer, so a renderer ends that branch. Example: a
	/// renderer-less parent with sound, children "a" (no sound) and "b@x" (no sound) returns "a\n".
	/// </summary>
	public virtual string determineAllMissingSounds (GameObject obj){
		
		
		string tempString=string.Empty;
		
		if(!refMan.proMan().doesSoundExistForObject(obj.name) && obj.name.IndexOf("@")==-1)tempString=obj.name+"\n";
		
		if(obj.transform.renderer==null){
			foreach(Transform child in obj.transform){
				tempString+=determineAllMissingSounds(child.gameObject);
				}
		}
		
		return tempString;
	}
	
	/// <summary>
	/// Draws a 3x2 grid of invisible "Blank" buttons, each overlaid with a centered icon label. It
	/// then draws the index and help buttons, a version line and the logo. Each screen button
	/// leaves home first so its flags and background are cleared before the next screen loads.
	/// </summary>
	public virtual void drawHomeScreen () {
	
		GUI.skin=Resources.Load("HomescreenSkin") as GUISkin;
	
		GUI.DrawTexture(new Rect(0,0,standardWidth,standardHeight), bgImage);
	
		
		// bigBoxWidth = 1024 / 3 ≈ 341.3. Each icon is offset by (341.3 - 122) / 2 ≈ 109.7 inside
		// its cell.
		var bigBoxWidth=standardWidth/3;
		var bigBoxHeight=175;
		var smBoxWidth=122;
		var smBoxHeight=175;
		var infoButtonWidth=45;
		var infoButtonHeight=50;
		
		var yOffset =-20;
		
		float currX=0;
		// 768 - 50 - 20 - 350 = 348 for the first row. The second row then starts at 348 + 175 =
		// 523, which leaves 70 pixels below it for the bottom buttons.
		var currY=standardHeight - infoButtonHeight +yOffset - bigBoxHeight * 2;
	
		// While the store is open, every home button drawn before the matching re-enable below is
		// inert. The logo is drawn after that point.
		if(storeFlag)
			GUI.enabled = false;
		
		//buttons
		if(GUI.Button( new Rect(currX, currY, bigBoxWidth, bigBoxHeight), "", "Blank")){
			leaveHomeScreen();
			
			// The quickview tip shows when the preference has never been written or is 0.
			if(!PlayerPrefs.HasKey("_quickviewTip") || PlayerPrefs.GetInt("_quickviewTip")==0)tipShowing = true;
			
			enterQuickviewMode();
		}
		
		GUI.Label(new Rect(currX + (bigBoxWidth - smBoxWidth) / 2, currY, smBoxWidth, smBoxHeight), "", "Skeleton");
		currX+=bigBoxWidth;
		
		if(GUI.Button( new Rect(currX, currY, bigBoxWidth, bigBoxHeight), "", "Blank")){
			leaveHomeScreen();
			goToBoneScreen();
		}
		
		GUI.Label(new Rect(currX + (bigBoxWidth - smBoxWidth) / 2, currY, smBoxWidth, smBoxHeight), "", "Index");
		currX+=bigBoxWidth;
		
		if(GUI.Button( new Rect(currX, currY, bigBoxWidth, bigBoxHeight), "", "Blank")){
			leaveHomeScreen();
			enterQuizMenuMode();
			}
		
		GUI.Label(new Rect(currX + (bigBoxWidth - smBoxWidth) / 2, currY, smBoxWidth, smBoxHeight), "", "Quiz");
		
		currX = 0;
		currY += bigBoxHeight;
		
		if(GUI.Button( new Rect(currX, currY, bigBoxWidth, bigBoxHeight), "", "Blank")){
			leaveHomeScreen();
			goToGalleryScreen();
		}
		
		GUI.Label(new Rect(currX + (bigBoxWidth - smBoxWidth) / 2, currY, smBoxWidth, smBoxHeight), "", "Gallery");
		currX+=bigBoxWidth;
		
		if(GUI.Button( new Rect(currX, currY, bigBoxWidth, bigBoxHeight), "", "Blank")){
			leaveHomeScreen();
			goToJointsScreen();
		}
		
		GUI.Label(new Rect(currX + (bigBoxWidth - smBoxWidth) / 2, currY, smBoxWidth, smBoxHeight), "", "Joints");
		currX+=bigBoxWidth;
		
		if(GUI.Button( new Rect(currX, currY, bigBoxWidth, bigBoxHeight), "", "Blank")){
			// Starts the store asset loading as a coroutine on the external asset component, and
			// sets storeFlag so the home buttons are disabled from the next frame on.
			externalAssetFunctionsReference.StartCoroutine_Auto(externalAssetFunctionsReference.loadStoreAssets());
			storeFlag = true;
			moreFlag = false;
		}

		GUI.Label(new Rect(currX + (bigBoxWidth - smBoxWidth) / 2, currY, smBoxWidth, smBoxHeight), "", "More");
		
		// Integer arithmetic: on a screen narrower than 1024, for example 960, xOff = 32. That
		// pulls the right-side buttons in by half the shortfall. Wider screens give 0.
		var xOff = Screen.width>=1024 ? 0:(1024-Screen.width)/2;
		
		// yOff is the full shortfall below 768, for example height 700 gives 68. It is used only
		// to push the logo down.
		var yOff = Screen.height>=768 ? 0: 768-Screen.height;
		
		// x = 1024 - 67.5 - 58 - xOff = 898.5 - xOff, placed just left of the help button. y = 768
		// - 50 - 10 = 708, since yOffset / 2 is -10.
		if(GUI.Button(new Rect( standardWidth-infoButtonWidth*1.5f-36-22-xOff,
						  	  standardHeight-infoButtonHeight+yOffset/2,
						  	  36,
						  	  53), "",
						  	  "IndexBtn")){
			leaveHomeScreen();
			goToIndexScreen();
		}

		
		// x = 1024 - 67.5 - xOff = 956.5 - xOff. This button opens an external page in the system
		// browser rather than changing screens.
		if(GUI.Button(new Rect(standardWidth-infoButtonWidth*1.5f-xOff,
						  	  standardHeight-infoButtonHeight+yOffset/2,
						  	  infoButtonWidth,
						  	  infoButtonHeight), "",
						  	  "Help")){
			Application.OpenURL("http://www.quabevo.example/skeleton_download_tutorial");
			moreFlag = false;
			}
		
		GUI.Label(new Rect( 5+xOff, standardHeight-25, 500, 25), "Version 2.0.0  © Selrafen Publishing, Inc., 2007-2012. All Rights Reserved.");
		
		if(storeFlag)
			GUI.enabled = true;
		
		
		// Switches back from the home skin so the productLogoBlack style is found in vbSkin.
		GUI.skin=vbSkin;
		
		GUI.Box(new Rect(standardWidth-236-10-xOff, 10+yOff,236,32), "", "productLogoBlack");
			
		


	}

	/// <summary>
	/// Must run before any other screen is entered from home, because it clears onHomeScreen and
	/// releases the background images before the next screen loads its own.
	/// </summary>
	public virtual void leaveHomeScreen () {
		onHomeScreen=false;
		destroyBgImages();
		}

	//if non-view specific data is to be loaded, it goes here
	public virtual void goToLoadingScreen () {
	
		// loadingWidth and loadingHeight copy the 1024x768 layout size computed in Awake.
		bgImage = Resources.Load("loading/bg_landscape") as Texture2D;
		loadingWidth = standardWidth;
		loadingHeight = standardHeight;
		
		spinnerTextures = new Texture2D[8];
		
		// Frames are named spinner1 to spinner8, hence i + 1 for a zero-based index.
		for(var i = 0; i < 8; i++)
			spinnerTextures[i] = Resources.Load("loading/spinner" + (i + 1)) as Texture2D;
		
		currentSpinner = 0;
	}
	
	public virtual void drawLoadingScreen () {
		
		// Centers the 1024x768 background on the real screen. For example, a 1280x800 screen gives
		// an origin of (128, 16).
		GUI.DrawTexture(new Rect((Screen.width-standardWidth)/2, (Screen.height-standardHeight)/2, standardWidth, standardHeight), bgImage);
	
		// The spinner uses layout coordinates without the centering offset: x = (1024 - 58) / 2 =
		// 483, y = 768 - 140 = 628.
		GUI.Box(new Rect((standardWidth-58)/2,standardHeight-123-17,58,58), spinnerTextures[currentSpinner], "noBG");
		
		// On screens at least 1024 wide this offset lines the logo up with the centered
		// background's right edge. For width 1280, xOff = 128 and logo x = 1280 - 246 - 128 = 906,
		// which is 1152 - 246. Narrower screens give 0.
		var xOff = (Mathf.Max(1024, Screen.width)-standardWidth)/2;
		
		var yOff = (Mathf.Max(768, Screen.height)-standardHeight)/2;
		
		GUI.Box(new Rect(Screen.width-236-10-xOff, 10+yOff,236,32), "", "productLogoBlack");
	}
	
	/// <summary>
	/// Drops the background and spinner frame references and then unloads unused assets, so those
	/// textures can be freed. The array itself is kept, with its eight slots set to null. It also
	/// sets contentLoaded to mark that loading has finished.
	/// </summary>
	public virtual void leaveLoadingScreen() {
		bgImage=null;
		for(var i = 0; i < 8; i++)
			spinnerTextures[i]=null;
		
		contentLoaded=true;
		
		Resources.UnloadUnusedAssets();
	}
	
	/// <summary>
	/// Does not clear onHomeScreen itself. The home button reaches it through leaveHomeScreen
	/// first. It enables the bottom bar actions and resets the cross-section and landmark button
	/// locks.
	/// </summary>
	public virtual void goToJointsScreen () {
		
		onJointsScreen=true;
		
		showActionsForBottomBar=true;
		_showGradientBackground=true;
		mainScriptReference.shiftDown=false;
		
		crossSectionDisableButtons=false;
		disableLandmarksButton=false;
		quickviewsTempName=string.Empty;
		
		// As on the home screen, this turns the texture map swap off before the joints background
		// loads.
		referenceManager.textureSwapper().swapMaps(false);
		
		bgImage=Resources.Load("textures/joints/standard/bg_land") as Texture2D;
	}
}
