/*
 * Draws the alphabetical index screen and turns a click on an entry into a movie, image, 3D view
 * or action animation. It also runs the per-frame Update, which uses PlayerPrefs keys as one-shot
 * messages. Some of those keys are set here in the same frame, such as `_launchMovie` from the
 * index, and others come from elsewhere. Update also times movies, switches cursors, closes
 * search, captures screenshots and keeps touch state. Most selection paths end with
 * `reposition(true)`, which sets the main camera viewport, joystick and wheel from the quickview
 * flags those paths just set. The remaining methods draw the info popup sized by
 * `calculateInfoSize`, the screenshot notice and the zoom slider.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System;
using Object = UnityEngine.Object;

public partial class guiMenu:MonoBehaviour
{
/// <summary>
/// Immediate-mode GUI drawing, so it runs on every GUI pass. It draws the background, the A–Z jump
/// bar and the scrolling entry list, and a click on an entry acts on the same pass.
/// </summary>
public virtual void  drawIndexScreen()
{
GUI.DrawTexture(new Rect(0, topBarHeight, Screen.width, Screen.height - topBarHeight - bottomBarHeight), (Texture) Resources.Load("textures/light_bg"));

int indexW = 32;
int atozW = 16;
GUI.Box(new Rect(Screen.width - 65 - 59, Screen.height - bottomBarHeight - 20 - 156, 59, 156), (Texture) Resources.Load("textures/im_key_index_std"), "noBG");

// While any overlay flag is set, every control drawn below is inert. The matching check at the end
// must test the same flags so that GUI.enabled is turned back on.
if (moreFlag || contactFlag || storeFlag || helpFlag)
{
GUI.enabled = false;
}

string[] alpha = new string[] {"A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"};
// Matched to `alpha` by position, with 26 entries each. Each value is parsed as a float and
// multiplied by the 35-pixel row spacing to get a scroll offset.
string[] locationVal = new string[] {"0", "5", "10", "59", "59", "69", "96", "96", "131", "140", "165", "177", "223", "255", "277", "284", "320", "320", "346", "390", "435", "458", "517", "521", "522", "522"};
// Splits the height between the bars, minus a 28-pixel header, into 26 letter slots. With both
// bars at 50 on a 768-pixel screen: (768 - 50 - 28 - 50) / 26 ≈ 24.6 pixels per letter.
float atozInc = (Screen.height - topBarHeight - 28f - bottomBarHeight) / 26f;
for (int qq = 0; qq < alpha.Length; qq++)
{
// Each letter has two buttons: the styled letter and a wider invisible hit area over the same
// slot. Either one triggers the jump.
if (GUI.Button(new Rect(Screen.width - 31 + 5, topBarHeight + (atozInc - atozW) / 2 + 28 + qq * atozInc, atozW, atozW), alpha[qq], "AlphabetButton") || GUI.Button(new Rect(Screen.width - indexW - indexW / 7 + indexW / 2 - atozW / 2 - indexW / 3, topBarHeight + 28 + qq * atozInc - 4, indexW + indexW / 5, 28), "", "noBG"))
{
// For example, "C" maps to "10", which gives a scroll y of 350, ten rows of 35 pixels.
indexScrollPosition.y = 0 + 35f * UnityScript.Lang.UnityBuiltins.parseFloat(locationVal[qq]);
}
}
Rect scrollRect = new Rect(0, 70, Screen.width - 46, Screen.height - 70 - bottomBarHeight);
// The content height gives one 35-pixel row per entry plus one spare row, matching `indexSpacing`
// below.
Rect posRect = new Rect(0, 0, Screen.width - 46 - 10, index.Count * 35 + 35);
indexScrollPosition = GUI.BeginScrollView(scrollRect, indexScrollPosition, posRect);
// Parent entries are indented 40 pixels and drawn bold. Child entries are indented 90 pixels.
float subCat = 40;
float cat = subCat + 50;
float currentY = 15;
float indexSpacing = 35;
for (int k = 0; k < index.Count; k++)
{
indexAsset entry = index[k];
float currentX = subCat;
string currentStyle = "IndexText";
if (!entry.isParent)
{
currentX = cat;
}
else
{
currentStyle += "Bold";
}
// Only rows from 20 pixels above the visible top are drawn. Rows are laid out with increasing y,
// so the loop can break at the first row more than 20 pixels below the visible bottom.
if (currentY >= indexScrollPosition.y - 20)
{
if (currentY > indexScrollPosition.y + (Screen.height - 70 - bottomBarHeight) + 20)
{
break;
}
float currentW = GUI.skin.GetStyle(currentStyle).CalcSize(new GUIContent(entry.name)).x;
// An entry with an empty type is a plain heading and cannot be clicked.
if (entry.type == "")
{
GUI.Label(new Rect(currentX, currentY, GUI.skin.GetStyle(currentStyle).CalcSize(new GUIContent(entry.name)).x, 20), entry.name, currentStyle);
}
else
{
// The icon name is built by appending a suffix. Every type other than movie or image gets the
// 3dquickview icon.
string iconTex = "textures/icon_index";
if (entry.type == "movie")
{
iconTex += "animation";
}
else if (entry.type == "image")
{
iconTex += "illustration";
}
else
{
iconTex += "3dquickview";
}
if (GUI.Button(new Rect(currentX, currentY, currentW, 20), entry.name, currentStyle) || GUI.Button(new Rect(currentX + currentW + 4, currentY + 2, 12, 16), (Texture) Resources.Load(iconTex), "noBG"))
{
quickviewsObject viewObj = null;
bool foundAsset = false;
string a_type = entry.type;
// A movie does not leave the index here. It only writes the
// `_launchMovie`/`_movieStr`/`_movieMode`/`_movieName` keys, and Update, which runs later in the
// frame, reads them to build the movie object. `galleryName` stays empty when no gallery movie
// file equals the target.
if (a_type == "movie") {
string galleryName = string.Empty;
foreach (galleryAsset asset in galleryMovies)
{
if (entry.target == asset.file && !foundAsset)
{
galleryName = asset.fullName;
foundAsset = true;
break;
}
}
// This flag makes Update stop a finished movie rather than destroy it and play the "nomovie"
// timeline.
inGalleryMovie = true;
PlayerPrefs.SetInt("_launchMovie", 1);
PlayerPrefs.SetString("_movieStr", entry.target);
PlayerPrefs.SetInt("_movieMode", 2);
PlayerPrefs.SetString("_movieName", galleryName);
}

else if (a_type == "image") {
					leaveIndexScreen();
					indexQuickview = true;
				
					galleryAsset foundImg = null;
					foreach (galleryAsset asset in galleryImages)
					{
						// Matches by substring of the short name. The loop does not break, so the
						// `!foundAsset` test is what keeps the first match.
						if (asset.shortName.IndexOf(entry.target) >= 0 && !foundAsset)
						{
							foundImg = asset;
							foundAsset = true;
						}
					}
				
					imageFlag = true;
					imageName = foundImg.fullName;
					imageText = foundImg.text;
					imageTex = Resources.Load("images/" + foundImg.file) as Texture2D;
				}
				
				else if (a_type == "view") {
					leaveIndexScreen();
					indexQuickview = true;
				
					viewObj = null;
					Debug.Log("Section: "+entry.section);
					// `viewHash` is keyed by section and holds a List of quickviews. The
					// comparison trims both names, and the loop does not break, so the last match
					// wins.
					foreach (quickviewsObject quickview in (List<quickviewsObject>)viewHash[entry.section])
					{
						if (quickview.shortName.Trim() == entry.target.Trim())
						{
							viewObj = quickview;
						}
					}
				
					// The tip shows when the `_insideTip` key is absent or set to 0.
					if (!PlayerPrefs.HasKey("_insideTip")   ||   PlayerPrefs.GetInt("_insideTip") == 0)
					{
						tipShowing = true;
					}
					
					string section_type = entry.section;
					// The three branches share most assignments. Joints alone clears
					// `quickviewsFlag`, sets `jointsQuickview` and hides the bottom-bar actions.
					// Cross-section alone disables buttons for two named views. The last branch
					// handles any other section.
					if (section_type == "joints") {
						quickviewsFlag = false;
						isExceptionView = viewObj.exception;
						quickviewsScale = viewObj.originalSize;
						quickviewsTimeline = viewObj.timeline;
						// Timeline setup runs as a coroutine on the timeline manager, so it spans
						// frames. Update waits on that manager's `initialized` flag before running
						// most of its UI logic.
						timelineManagerFunctionsReference.StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
						lastQuickviewsSelection = entry.section;
						quickviewsFullName = viewObj.fullName;
						quickviewsShortName = viewObj.shortName;
						quickviewsSelection = string.Empty;
						jointsQuickview = true;
						showLogo = true;
						if (thumbTexArray != null)
						{
							thumbTexArray.Clear();
						}
						thumbTexArray = null;
						lastImagePath = string.Empty;
						_showGradientBackground = false;
						showActionsForBottomBar = false;
						// Forced, because `reposition` otherwise only reacts to a size or
						// `quickviewsFlag` change, and `indexQuickview` and `jointsQuickview` also
						// change the layout.
						reposition(true);
					}
					
					else if (section_type == "cross-section") {
						quickviewsFlag = true;
						jointsQuickview = false;
						isExceptionView = viewObj.exception;
						quickviewsScale = viewObj.originalSize;
						quickviewsTimeline = viewObj.timeline;
						timelineManagerFunctionsReference.StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
						lastQuickviewsSelection = entry.section;
						quickviewsFullName = viewObj.fullName;
						quickviewsShortName = viewObj.shortName;
						
						if (quickviewsShortName == "Osteoporosis" || quickviewsShortName == "Osteon")
						{
							crossSectionDisableButtons = true;
						}
						
						quickviewsSelection = string.Empty;
						showLogo = true;
						if (thumbTexArray != null)
						{
							thumbTexArray.Clear();
						}
						thumbTexArray = null;
						lastImagePath = string.Empty;
						_showGradientBackground = false;
						reposition(true);
					}
					
					else {
						quickviewsFlag = true;
						jointsQuickview = false;
						isExceptionView = viewObj.exception;
						quickviewsScale = viewObj.originalSize;
						quickviewsTimeline = viewObj.timeline;
						timelineManagerFunctionsReference.StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
						lastQuickviewsSelection = entry.section;
						quickviewsFullName = viewObj.fullName;
						quickviewsShortName = viewObj.shortName;
						quickviewsSelection = string.Empty;
						showLogo = true;
						if (thumbTexArray != null)
						{
							thumbTexArray.Clear();
						}
						thumbTexArray = null;
						lastImagePath = string.Empty;
						_showGradientBackground = false;
						reposition(true);
					}
				}
				
				else if (a_type == "action") {
					leaveIndexScreen();
					string a_section = entry.section;
					// `quickviewsSelection` is empty when `loadActionView` copies it into
					// `lastQuickviewsSelection`. Setting "cross-section" afterwards is what makes
					// `reposition` use the cross-section layout and wheel offset.
					if (a_section == "cross-section") {
						quickviewsFlag = true;
						indexQuickview = true;
						jointsQuickview = false;
						quickviewsSelection = string.Empty;
						_showGradientBackground = false;
						loadActionView(entry.target);
						crossSectionDisableButtons = true;
						disableLandmarksButton = true;
						lastQuickviewsSelection = "cross-section";
						reposition(true);
					}
					else {
						infoFlag = true;
						quickviewsFlag = false;
						indexQuickview = true;
						jointsQuickview = false;
						showActionsForBottomBar = true;
						_showGradientBackground = false;
						loadActionView(entry.target);
						reposition(true);
					}
				}
}
}
}
// Advances for every entry, drawn or skipped, so row positions stay tied to the scroll offset.
currentY += indexSpacing;
}
GUI.EndScrollView();
if (moreFlag || contactFlag || storeFlag || helpFlag)
{
GUI.enabled = true;
}
}

public virtual void  leaveIndexScreen()
{
onIndexScreen = false;
destroyBgImages();
}

/// <summary>
/// Dropping the reference before calling UnloadUnusedAssets lets Unity free the background texture
/// if nothing else still uses it.
/// </summary>
public virtual void  destroyBgImages()
{
bgImage = null;
Resources.UnloadUnusedAssets();
}

/// <summary>
/// Does nothing when no action matches `view`. Otherwise it starts the action's timeline and hides
/// the anatomy renderers. It then loads and plays the animation by its uID.
/// </summary>
public virtual void  loadActionView(string view)
{
ActionAnimationObject action = refMan.animationMan().getActionAnimationObject(view);
if (action != null)
{
quickviewsTimeline = action.timeline;
refMan.timelineManager().StartCoroutine(refMan.timelineManager().initTimeline(quickviewsTimeline));
// Keeps "cross-section" as the previous selection so the cross-section layout survives the action.
if (lastQuickviewsSelection != "cross-section")
{
lastQuickviewsSelection = quickviewsSelection;
}
quickviewsFullName = action.name;
quickviewsShortName = view;
quickviewsSelection = string.Empty;

// Looked up by name only once and cached in the field afterwards.
if (anatomyComponent == null)
{
anatomyComponent = GameObject.Find("component");
}

enableRenderersOnObject(false, anatomyComponent);

mainScriptReference.shiftDown = false;

refMan.animationMan().loadAnimation(action.uID);
refMan.animationMan().playAnimation();
}
}

/// <summary>
/// Recursion stops at the first object that has a renderer. The children of such an object are left
/// as they are.
/// </summary>
public virtual void  enableRenderersOnObject(bool val, GameObject obj)
{
if (obj.renderer != null)
{
obj.renderer.enabled = val;
}
else
{
foreach (Transform child in obj.transform)
{
enableRenderersOnObject(val, child.gameObject);
}
}
}

/// <summary>
/// Exact, case-sensitive match on the short name. Returns the first hit, or null for no match or an
/// empty list.
/// </summary>
public virtual quickviewsObject getQVWithName(List<quickviewsObject> views, string target)
{
foreach (quickviewsObject tempView in views)
{
if (tempView.shortName == target)
{
return tempView;
}
}
return null;
}

/// <summary>
/// Each PlayerPrefs flag is reset to 0 as soon as it is handled, so its action runs once per
/// request.
/// </summary>
public virtual void  Update()
{
loadStore = PlayerPrefs.GetInt("_loadStore");
loadContent = PlayerPrefs.GetInt("_load_content");

if (PlayerPrefs.GetInt("_gotoHomeScreen") == 1)
{
PlayerPrefs.SetInt("_gotoHomeScreen", 0);
leaveGalleryScreen();
selectionFunctionsReference.deselectAll(string.Empty);
refMan.animationMan().pauseAnimation();
refMan.animationMan().unloadAnimation();
if (anatomyComponent != null)
{
enableRenderersOnObject(true, anatomyComponent);
}
goToHomeScreen();
toggleButtons(string.Empty);
}

// The store opens only when `_load_content` is -1 and `_loadStore` is 1.
if (loadContent == -1 && loadStore == 1)
{
PlayerPrefs.SetInt("_loadStore", 0);
storeFlag = true;
externalAssetFunctionsReference.StartCoroutine(externalAssetFunctionsReference.loadStoreAssets());
}

// The movie object is scaled to zero on x and y, so it has no visible size. It plays the movie's
// audio clip through an added AudioSource placed at the main camera position. Stop before Play
// restarts the texture from the start.
if (PlayerPrefs.GetInt("_launchMovie") == 1)
{
PlayerPrefs.SetInt("_launchMovie", 0);
moviePlayTime = 0;
movieAsset = new GameObject("Asset9000");
movieAsset.transform.localScale = new Vector3(0, 0, 1);
keepTrackOfMovieTime = true;
movieTex = null;
movieTex = Resources.Load("movies/" + PlayerPrefs.GetString("_movieStr")) as MovieTexture;
movieAsset.AddComponent(typeof(AudioSource));
movieAsset.audio.clip = movieTex.audioClip;
movieTex.Stop();
movieTex.Play();
movieAsset.audio.Play();
movieAsset.transform.position = mainScriptReference.mainCamera.transform.position;
}

if (drawFlag)
{
// Input y counts from the bottom, while `drawRect` counts from the top, hence Screen.height minus
// y. The bottom 49 pixels of the rect are excluded.
bool insideDrawRect = Input.mousePosition.x >= drawRect.x && Input.mousePosition.x <= drawRect.x + drawRect.width && Mathf.Abs(Screen.height - Input.mousePosition.y) >= drawRect.y && Mathf.Abs(Screen.height - Input.mousePosition.y) <= drawRect.y + drawRect.height - 49;
bool insideBottomBar = Input.mousePosition.y <= 59 && Input.mousePosition.y >= 0;
// Over the drawing bubble or the bottom 59 pixels, the system cursor is shown. Anywhere else, the
// telestrator's custom cursor replaces it.
if (insideDrawRect || insideBottomBar)
{
if (referenceManager.telestrater().showCustomCursor == true)
{
referenceManager.telestrater().showCustomCursor = false;
Screen.showCursor = true;
}
}
else if (referenceManager.telestrater().showCustomCursor == false)
{
referenceManager.telestrater().showCustomCursor = true;
Screen.showCursor = false;
}
}
// A movie counts as ended when the summed deltaTime reaches its audio clip length. A gallery movie
// stops in place. Any other movie is destroyed and the "nomovie" timeline plays.
if ((bool) movieAsset)
{
if (keepTrackOfMovieTime)
{
moviePlayTime += Time.deltaTime;
}
if ((bool) movieTex)
{
float totalLen = movieAsset.audio.clip.length;
if (!(moviePlayTime < totalLen))
{
if (inGalleryMovie) {
keepTrackOfMovieTime = false;
moviePlayTime = 0;
movieTex.Stop();
} else {
destroyMovie();
keepTrackOfMovieTime = false;
moviePlayTime = 0;
timelineManagerFunctionsReference.playTimeline("nomovie");
}
}
}
}

// The spinner advances one frame every 0.15 s and wraps from 7 to 0, giving 8 frames.
if (!(Time.time - lastTime < 0.15f))
{
lastTime = Time.time;
currentSpinner++;

}
if (currentSpinner > 7)
{
currentSpinner = 0;
}

// Until the timeline manager is initialized, only the else branch runs. It resets the camera to
// full screen unless in screenshot mode, and hides the controls.
if (timelineManagerFunctionsReference.initialized == true)
{
showTopBar = true;
if (quickviewsSelection == "regional" || quickviewsSelection == "custom")
{
showLogo = false;
}
else if (showLogo == false)
{
showLogo = true;
}
referenceManager.telestrater().updateOffLimitZone("drawBubble", drawRect);
referenceManager.telestrater().updateOffLimitZone("bottomBar", new Rect(0, Screen.height - bottomBarHeight, Screen.width, bottomBarHeight));
// A stored mask of -1 means none was saved. Otherwise the saved mask is put back on both camera
// and light once no quickview is selected.
if (quickviewsSelection == string.Empty && lastCullingMask != -1 && mainScriptReference.mainCamera.camera.cullingMask != lastCullingMask) {
mainScriptReference.mainCamera.camera.cullingMask = lastCullingMask;
mainScriptReference.mainLight.light.cullingMask = lastCullingMask;
}

// Any touch or click outside the search scroll view closes the results.
if (showSearchResults)
{
if (!touchingScrollview())
{
if (Input.touchCount > 0 || Input.GetMouseButton(0))
{
showSearchResults = false;
showSearch = false;
}
}
}
else if (stringTooSmall)
{
// A tap outside dismisses the too-short-query notice. A tap inside reopens search with the A–Z
// index hidden.
if (!touchingScrollview() && (Input.touchCount > 0 || Input.GetMouseButton(0)))
{
stringTooSmall = false;
showSearch = false;
}
else if (Input.touchCount > 0 || Input.GetMouseButton(0))
{
showSearchAZIndex = false;
toggleButtons(string.Empty);
searchFlag = true;
openedKeyboard = false;
showSearch = true;
}
}

if (Input.touchCount == 1 && Input.GetTouch(0).phase == TouchPhase.Began)
{
float touchY = Input.GetTouch(0).position.y;

// A touch in the bottom bar or the top band is marked as GUI. The top band is measured from fixed
// heights, 1024 when portrait and 768 when landscape, not from Screen.height.
if ((Screen.width < Screen.height && (touchY <= bottomBarHeight || touchY >= 1024 - topBarHeight)) || (Screen.width > Screen.height && (touchY <= bottomBarHeight || touchY >= 768 - topBarHeight)))
{
touchingGUI = true;
}

touchPos = Input.GetTouch(0).position;
}
else if (Input.GetMouseButtonDown(0))
{
touchPos = Input.mousePosition;
}
if (timelineManagerFunctionsReference.onRails)
{
autoCameraLabel = "Auto Off";
}
else
{
autoCameraLabel = "Auto On";
}
// `touchingGUI` stays set until a frame with no touches that is not a mouse-up frame.
if (touchingGUI || Input.GetMouseButtonUp(0))
{
if (Input.touchCount == 0 && !Input.GetMouseButtonUp(0))
{
touchingGUI = false;
}
}
referenceManager.telestrater().updateOffLimitZone("drawBubble", drawRect);
referenceManager.telestrater().updateOffLimitZone("bottomBar", new Rect(0, Screen.height - bottomBarHeight, Screen.width, bottomBarHeight));
// Capture is a two-frame handshake. The first pass captures and sets `_saveScreenshotFinished` to
// 1. The next pass sees the 1, starts the notice timer, and clears both flags.
if (tookScreenshot)
{
if (PlayerPrefs.GetInt("_saveScreenshotFinished") == 1)
{
screenshotMessage = true;
screenshotMessageTime = Time.time;
tookScreenshot = false;
PlayerPrefs.SetInt("_saveScreenshotFinished", 0);
}
else
{
// Slashes and colons in the local date text are replaced, since they cannot appear in a file name.
string date = System.DateTime.Now.ToString();
date = date.Replace("/", "-");
date = date.Replace(":", ".");
if (Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.OSXEditor)
{
// On macOS, shots go to a subfolder of Pictures, which is created if missing. Other platforms
// write to the Desktop.
string path = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures) + "/Skeleton Premium 2";
if (!(Directory.Exists(path)))
{
Directory.CreateDirectory(path);
}
Application.CaptureScreenshot(path + "/Screen Shot " + date + ".png");
}
else
{
Application.CaptureScreenshot(Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "/Screen Shot " + date + ".png");
}
PlayerPrefs.SetInt("_saveScreenshotFinished", 1);
}
}
}
else
{
if (!screenshotMode)
{
mainScriptReference.mainCamera.camera.rect = new Rect(0, 0, 1, 1);
}
toggleControls(false);
}
}

/// <summary>
/// The notice appears from 0.5 to 3.5 s after the timer starts, and the flag is cleared once 3.5 s
/// have passed.
/// </summary>
public virtual void  alertNotifications()
{
if (screenshotMessage)
{
if (Time.time - screenshotMessageTime < 3.5f && Time.time - screenshotMessageTime > 0.5f)
{
int h = 0;
string message = string.Empty;
if (Application.platform == RuntimePlatform.WindowsPlayer)
{
message = "Screenshot Saved to Desktop.";
}
else
{
message = "Screenshot Saved to Pictures Folder.";
}
// The box height is the message wrapped at 400 pixels plus 14 pixels of padding.
h = (int) (GUI.skin.GetStyle("AddedObject").CalcHeight(new GUIContent(message), 400) + 14);
GUI.Box(new Rect(Screen.width - 400, Screen.height - (bottomBarHeight + h), 400, h), message, "addedObject");
}
else if (Time.time - screenshotMessageTime >= 3.5f)
{
screenshotMessage = false;
}
}
}

/// <summary>
/// Skipped unless the screen size or `quickviewsFlag` changed, or a caller forces it. The camera
/// rect is in normalized viewport units, so pixel bar heights are divided by the screen size. A
/// 60-pixel bar on a 768-pixel screen gives about 0.078.
/// </summary>
public virtual void  reposition(bool forceReposition)
{
if (lastHeight != Screen.height || lastWidth != Screen.width || quickviewsFlag != lastQuickviewsFlag || forceReposition)
{
lastHeight = Screen.height;
lastWidth = Screen.width;
lastQuickviewsFlag = quickviewsFlag;
lastQuickviewsTabWidth = quickviewsTabWidth;
float tempVal1 = 0;
float tempVal2 = 0;
tempVal1 = Mathf.Max(intendedDimension1, intendedDimension2);
tempVal2 = Mathf.Min(intendedDimension1, intendedDimension2);
standardWidth = tempVal1;
standardHeight = tempVal2;

Vector3 nullVector = new Vector3(0, 0, 0);
Quaternion angles = Quaternion.Euler(0, 0, 0);
Vector3 scale = new Vector3(1, 1, 1);
transformMat = Matrix4x4.TRS(nullVector, angles, scale);


float posX = 76;
float posY = 0;
float topRatio = topBarHeight / (float) Screen.height;
float bottomRatio = bottomBarHeight / (float) Screen.height;
float tabRatio = quickviewsTabWidth / (float) Screen.width;
Rect screenRect;

// MAX mode, outside cross-section, fits the viewport between the bars. It also leaves a left strip
// for the quickviews tab, except in study-by-bone or index quickviews. Every other case uses the
// full screen.
if (screenMode == "MAX" && lastQuickviewsSelection != "cross-section")
{
posY = Screen.height - 161;
if (quickviewsFlag && !studyByBoneQuickview && !indexQuickview)
{
screenRect = new Rect(tabRatio, bottomRatio, 1 - tabRatio, 1 - topRatio - bottomRatio);
posX = 168 - quickviewsTabWidth;
}
else
{
screenRect = new Rect(0, bottomRatio, 1, 1 - topRatio - bottomRatio);
posX = 75;
}
}
else
{
screenRect = new Rect(0, 0, 1, 1);
posY = Screen.height - 161;
posX = 75;
}
mainScriptReference.mainCamera.camera.rect = screenRect;
mainScriptReference.p = new Vector3(posX, posY, 5);
// The joystick is placed by converting a screen point at depth 5 through the GUI camera.
mainScriptReference.q = mainScriptReference.GUICamera.camera.ScreenToWorldPoint(mainScriptReference.p);
mainScriptReference.joystick.transform.position = mainScriptReference.q;
// The joystick is scaled against the starting screen height. Starting at 768 and now at 1536 gives
// 0.225 × 768 / 1536 = 0.1125.
float newDiv = 0.225f * mainScriptReference.initScreenHeight / Screen.height;
mainScriptReference.joystick.transform.localScale = new Vector3 {x = newDiv, y = newDiv, z = newDiv};
float tempX = 33;
// In any of these modes the wheel moves 19 pixels left, from x 33 to x 14.
if (jointsQuickview || isQuizModeActive || refMan.quizManager().isQuizInProgress() || studyByBoneQuickview || indexQuickview || lastQuickviewsSelection == "cross-section" || (refMan.animationMan().animationModeIsOn() && lastQuickviewsSelection != "cross-section"))
{
tempX -= 19;
}
// The wheel sits 184 pixels below a band made of the top bar, 10 pixels, and two breadcrumb rows
// of height plus 3. In cross-section it drops 58 more pixels.
float wheelY = Screen.height - (topBarHeight + 10 + ((breadcrumbHeight + 3) * 2)) - 184;
if (lastQuickviewsSelection == "cross-section")
{
wheelY += 58;
}
mainScriptReference.wheel.guiTexture.pixelInset = new Rect(tempX, wheelY, 120, 120);
}
}

/// <summary>
/// The info text is measured at full screen width. The extra 50 pixels hold the 30-pixel header and
/// a 20-pixel gap, and the rect sits just above the bottom bar.
/// </summary>
public virtual void  calculateInfoSize()
{
string str = string.Empty;
float drawHeight = 0;
str = refMan.animationMan().getCurrentInfo();
drawHeight = GUI.skin.GetStyle("definitionText").CalcHeight(new GUIContent(str), Screen.width);
infoRect = new Rect(0, Screen.height - (drawHeight + bottomBarHeight + 50), Screen.width, drawHeight + 50);
}

/// <summary>
/// A window function whose layout assumes `infoRect` from `calculateInfoSize`: header from 0 to 30,
/// background from 30, text from 50. The Done button clears `infoFlag`.
/// </summary>
public virtual void  drawActionInfo(int windowId)
{
string str = string.Empty;
string popupSize = string.Empty;
str = refMan.animationMan().getCurrentInfo();
popupSize = "definitionHeader";
GUI.Box(new Rect(0, 0, infoRect.width, 30), refMan.animationMan().getCurrentActionAnimationObject().name, popupSize);
GUI.Box(new Rect(0, 30, infoRect.width, infoRect.height - 30), string.Empty, "definitionBG");
GUI.Box(new Rect(0, 50, infoRect.width, infoRect.height - 50), refMan.animationMan().getCurrentInfo(), "definitionText");
Rect doneRect = new Rect();
doneRect = new Rect(infoRect.width - 56, 2.5f, 42, 25);
if (GUI.Button(doneRect, "", "BlackDone"))
{
infoFlag = false;
}
}

public virtual void  drawSlider(Rect drawRegion)
{
float currentSlide = objectInspectionScript.distance;
// The left end is `distanceMax` and the right end is `distanceMin`, so dragging right lowers
// distance, toward the zoom-in icon drawn on the right.
float tempFloat = GUI.HorizontalSlider(new Rect(drawRegion.x + 25, drawRegion.y, 83, 20), objectInspectionScript.distance, objectInspectionScript.distanceMax, objectInspectionScript.distanceMin, "navSlider", "navSliderThumb");
// `sliderPressed` is set whenever the value changed this pass. It is cleared only once the value
// is unchanged and the mouse button is released.
if (objectInspectionScript.distance != tempFloat)
{
sliderPressed = true;
objectInspectionScript.distance = tempFloat;
}
else if (objectInspectionScript.distance == tempFloat && !Input.GetMouseButton(0))
{
sliderPressed = false;
}

GUI.Box(new Rect(drawRegion.x + 4, drawRegion.y, 12, 24), string.Empty, "zoomOutIcon");
GUI.Box(new Rect(drawRegion.x + 112, drawRegion.y, 16, 31), string.Empty, "zoomInIcon");
}
}
