/*
 * Draws the bottom toolbar and the breadcrumb trail in Unity's immediate-mode GUI, and switches
 * the active quickview set and loads its thumbnails. displayBottomBar and displayBreadcrumb are
 * called on each GUI pass and redraw everything each time. Most button presses clear a shared
 * group of panel flags (infoFlag, moreFlag, toolsFlag and others) and then toggle their own flag,
 * and most do nothing but set showingDrawPopupWarning while drawFlag is on. displayBreadcrumb
 * caches its layout in bcRect, bcText and ancestorList through establishBreadcrumbTrail and
 * rebuilds it only when its inputs change. switchQuickviews resets view state, stores the new
 * quickviewsSelection and then calls establishGUITextures, which reads that selection.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;

public partial class guiMenu : MonoBehaviour {

	/// <summary>
	/// Lays buttons out left to right, moving xOffset on by buttonExtraWidth after each one.
	/// GUI.enabled is never reset on entry; a condition that disables one button also disables
	/// every button after it, until a later line turns it back on.
	/// </summary>
	public virtual void displayBottomBar(Rect drawRegion) {
		GUISkin saveSkin = vbSkin;
		// With the gradient background the dark skin becomes saveSkin, so it is restored after
		// each switch to bottomBarSkin; vbSkin itself is restored on exit.
		if (_showGradientBackground) {
			saveSkin = Resources.Load("VB_GUISkin_dark") as GUISkin;
			GUI.skin = saveSkin;
		}

		// In any other screen mode nothing is drawn and only the skin is reset.
		if (screenMode == "MAX") {
			GUI.BeginGroup(drawRegion);

			int numButtons = 8;
			float buttonWidth = 63;
			float imageHeight = 55;
			float wideEdgeOffset = 29;
			float bigPressOffset = 20;
			// Example: width 1024 gives (1024 - 58) / 8 = 120.75. The value is recomputed below
			// and then replaced at the home button, so numButtons only affects spacing through
			// that later formula.
			float buttonExtraWidth = (drawRegion.width - (wideEdgeOffset * 2)) / UnityScript.Lang.UnityBuiltins.parseFloat(numButtons);

			// Shift buttons 
			if (isQuizModeActive) buttonExtraWidth = drawRegion.width / UnityScript.Lang.UnityBuiltins.parseFloat(numButtons);
			else {
				// Outside quiz mode there is one more slot, so the gaps are narrower.
				numButtons++;
				buttonExtraWidth = (drawRegion.width - (wideEdgeOffset * 2)) / UnityScript.Lang.UnityBuiltins.parseFloat(numButtons);
			}

			// Coordinates inside the group are relative to drawRegion, so the box fills the whole
			// bar.
			GUI.Box(new Rect(0, 0, drawRegion.width, drawRegion.height), String.Empty, "bottomBarBackground");
			float xOffset;
			float yOffset;
			if (showBottomBar) {
				// Display Home button
				xOffset = (0 * buttonExtraWidth) + ((buttonExtraWidth - buttonWidth) / 2) + (!(refMan.animationMan().animationModeIsOn() || lastQuickviewsSelection == "cross-section" || isQuizModeActive) ? wideEdgeOffset * 2 : 0);
				// This centres the 55-pixel button image vertically, plus 3 pixels. Example: bar
				// height 70 gives (70 - 55) / 2 + 3 = 10.5.
				yOffset = (drawRegion.height - imageHeight) / 2 + 3;
				
				xOffset = 80;
				// The 80-pixel margins are removed on both sides and the rest is split among
				// numButtons - 1 gaps. Example: width 1024 outside quiz mode gives (1024 - 160) /
				// 8 = 108, and in quiz mode gives 864 / 7 ≈ 123.4.
				buttonExtraWidth = (drawRegion.width - (xOffset * 2)) / (numButtons - 1);
				xOffset -= 5;
				// While the quickview tip is up, this disables every following button, including
				// the thumb button, until the re-enable near the end.
				if (tipShowing) GUI.enabled = false;
				// Each button is paired with a wider invisible "noBG" button to enlarge its hit
				// area. Because || short-circuits, the second button is not processed on a frame
				// when the first one reports a click.
				if (GUI.Button(new Rect(xOffset, yOffset, 45, 50), String.Empty, "homeBtn") || GUI.Button(new Rect(xOffset, yOffset, 45 + bigPressOffset / 2, 50), String.Empty, "noBG")) {
					if (!drawFlag) {
						// Any running animation is paused and unloaded before the screens are
						// left.
						if (refMan.animationMan().animationModeIsOn()) {
							refMan.animationMan().pauseAnimation();
							refMan.animationMan().unloadAnimation();
						}
						isQuizModeActive = false;
						leaveIndexScreen();
						leaveBoneScreen();
						goToHomeScreen();
					} else showingDrawPopupWarning = true;
				}
				
				xOffset += buttonExtraWidth;
				// This disables the menu slot on those screens and leaves the buttons after it
				// disabled until the re-enable lines further on.
				if (isQuizModeActive || _showGradientBackground || onIndexScreen || onBoneScreen) GUI.enabled = false;
				// The menu button's target depends on the current screen: joints, bone or index
				// here; otherwise the gallery in cross-section or animation mode; otherwise the
				// last quickview set is reopened.
				if (jointsQuickview || studyByBoneQuickview || indexQuickview || onIndexScreen || onBoneScreen) {
					GUI.skin = bottomBarSkin;
					// The joints branch is taken only when no bone or index view is also active,
					// so those views take priority.
					if (jointsQuickview && !studyByBoneQuickview && !onIndexScreen && !indexQuickview) {
						if (GUI.Button(new Rect(xOffset, yOffset, 45, 50), String.Empty, "MenuBtn")) {
							if (!drawFlag) {
								// Display Joints Quickviews button
								selectionFunctionsReference.deselectAll("placeholder");
								infoFlag = false;
								moreFlag = false;
								landmarkFlag = false;
								jointsQuickview = false;
								isExceptionView = false;
								toolsFlag = false;
								screenshotFlag = false;
								searchFlag = false;
								definitionFlag = false;
								crossSectionDisableButtons = false;
								mainScriptReference.oldBounds = new Bounds(Vector3.zero, Vector3.zero);
								mainScriptReference.oldPosBounds = new Bounds(Vector3.zero, Vector3.zero);
								showActionsForBottomBar = false;
								refMan.animationMan().pauseAnimation();
								refMan.animationMan().unloadAnimation();
								referenceManager.textureSwapper().swapMaps(false);
								if (anatomyComponent != null) enableRenderersOnObject(true, anatomyComponent);
								goToJointsScreen();
							} else showingDrawPopupWarning = true;
						}
					} else if (studyByBoneQuickview) {
						if (GUI.Button(new Rect(xOffset, yOffset, 45, 50), String.Empty, "MenuBtn")) {
							if (!drawFlag) {
								// Display Bone Screen button
								selectionFunctionsReference.deselectAll("placeholder");
								infoFlag = false;
								moreFlag = false;
								landmarkFlag = false;
								toolsFlag = false;
								searchFlag = false;
								jointsQuickview = false;
								isExceptionView = false;
								definitionFlag = false;
								quickviewsFlag = false;
								studyByBoneQuickview = false;
								screenshotFlag = false;
								crossSectionDisableButtons = false;
								mainScriptReference.oldBounds = new Bounds(Vector3.zero, Vector3.zero);
								mainScriptReference.oldPosBounds = new Bounds(Vector3.zero, Vector3.zero);
								refMan.animationMan().pauseAnimation();
								refMan.animationMan().unloadAnimation();
								referenceManager.textureSwapper().swapMaps(false);
								if (anatomyComponent != null) enableRenderersOnObject(true, anatomyComponent);
								goToBoneScreen();
							} else showingDrawPopupWarning = true;
						}
					} else if (onIndexScreen || indexQuickview) {
						if (GUI.Button(new Rect(xOffset, yOffset, 45, 50), String.Empty, "MenuBtn")) {
							if (!drawFlag) {
								// Display Index Screen button
								selectionFunctionsReference.deselectAll("placeholder");
								infoFlag = false;
								moreFlag = false;
								landmarkFlag = false;
								toolsFlag = false;
								searchFlag = false;
								jointsQuickview = false;
								isExceptionView = false;
								definitionFlag = false;
								indexQuickview = false;
								quickviewsFlag = false;
								screenshotFlag = false;
								crossSectionDisableButtons = false;
								mainScriptReference.oldBounds = new Bounds(Vector3.zero, Vector3.zero);
								mainScriptReference.oldPosBounds = new Bounds(Vector3.zero, Vector3.zero);
								refMan.animationMan().pauseAnimation();
								refMan.animationMan().unloadAnimation();
								referenceManager.textureSwapper().swapMaps(false);
								if (anatomyComponent != null) enableRenderersOnObject(true, anatomyComponent);
								goToIndexScreen();
							} else showingDrawPopupWarning = true;
						}
					}
					// Each branch advances xOffset exactly once, so the Definitions button lands
					// in the same slot whichever branch ran.
					xOffset += buttonExtraWidth;
					GUI.skin = saveSkin;
				} else if (lastQuickviewsSelection == "cross-section" || refMan.animationMan().animationModeIsOn()) {
					GUI.skin = bottomBarSkin;
					// Display Gallery QuickView button
					if (GUI.Button(new Rect(xOffset, yOffset, 45, 50), String.Empty, "MenuBtn")) {
						if (!drawFlag) {
							selectionFunctionsReference.deselectAll("placeholder");
							infoFlag = false;
							moreFlag = false;
							landmarkFlag = false;
							jointsQuickview = false;
							toolsFlag = false;
							searchFlag = false;
							definitionFlag = false;
							isExceptionView = false;
							screenshotFlag = false;
							quickviewsFlag = false;
							crossSectionDisableButtons = false;
							mainScriptReference.oldBounds = new Bounds(Vector3.zero, Vector3.zero);
							mainScriptReference.oldPosBounds = new Bounds(Vector3.zero, Vector3.zero);
							refMan.animationMan().pauseAnimation();
							refMan.animationMan().unloadAnimation();
							if (anatomyComponent != null) enableRenderersOnObject(true, anatomyComponent);
							goToGalleryScreen();
						} else showingDrawPopupWarning = true;
					}
					GUI.skin = saveSkin;
					xOffset += buttonExtraWidth;
				} else {
					GUI.skin = bottomBarSkin;
					if (GUI.Button(new Rect(xOffset, yOffset, 45, 50), String.Empty, "MenuBtn")) {
						// Display Varient Quickview button
						if (!drawFlag) {
							moreFlag = false;
							isExceptionView = false;
							crossSectionDisableButtons = false;
							// switchQuickviews also turns the gradient background on and reloads
							// the thumbnails for that selection.
							switchQuickviews(lastQuickviewsSelection);
						} else showingDrawPopupWarning = true;
					}
					GUI.skin = saveSkin;
					xOffset += buttonExtraWidth;
				}
				if (GUI.Button(new Rect(xOffset, yOffset, 45, 50), String.Empty, "definitionBtn") || GUI.Button(new Rect(xOffset - bigPressOffset, yOffset, 45 + (bigPressOffset * 2), 50), String.Empty, "noBG")) {
					// Display Definitions button
					if (!drawFlag) {
						definitionFlag = !definitionFlag;
						infoFlag = false;
						moreFlag = false;
						landmarkFlag = false;
						toolsFlag = false;
						screenshotFlag = false;
						searchFlag = false;
						storeFlag = false;
						contactFlag = false;
					} else showingDrawPopupWarning = true;
				}
				
				xOffset += buttonExtraWidth;
				// The popup rectangle is rebuilt each pass from this button's xOffset.
				// drawRegion.x/y is added because the group offsets drawing but not the rectangles
				// used elsewhere. Example: drawRegion.x 0 and xOffset 291 give x 107, so the
				// 417-pixel panel spans the button.
				toolsRect = new Rect((drawRegion.x + xOffset) - 184, drawRegion.y - 165, 417, 165);
				// This stays in force for Save and is lifted for Draw only under the cross-section
				// condition below.
				if (crossSectionDisableButtons) GUI.enabled = false;
				if (GUI.Button(new Rect(xOffset, yOffset, 45, 50), String.Empty, "actionsBtn") || GUI.Button(new Rect(xOffset - bigPressOffset, yOffset, 45 + (bigPressOffset * 2), 50), String.Empty, "noBG")) {
					// Display Tools/Actions button
					if (!drawFlag) {
						toolsFlag = !toolsFlag;
						infoFlag = false;
						moreFlag = false;
						landmarkFlag = false;
						definitionFlag = false;
						searchFlag = false;
						screenshotFlag = false;
						toggleButtons("tools");
					} else showingDrawPopupWarning = true;
				}
				
				xOffset += buttonExtraWidth;
				if (lastQuickviewsSelection == "cross-section") GUI.enabled = false;
				// Save is also disabled in cross-section view.
				if (GUI.Button(new Rect(xOffset, yOffset, 50, 50), String.Empty, "saveViewBtn") || GUI.Button(new Rect(xOffset - bigPressOffset, yOffset, 45 + (bigPressOffset * 2), 50), String.Empty, "noBG")) {
					// Display Save button
					if (!drawFlag) {
						// The save dialog opens only when no quickview is selected and no
						// added-view message is pending; otherwise the press only clears
						// editScreensMode.
						if (quickviewsSelection == String.Empty && addedViewDisplay == String.Empty && addedViewTime == 0) {
							toggleButtons("save");
							landmarkFlag = false;
							// The saved-view list is capped at 72. At 72 or more, tooManySavedFlag
							// is set instead of opening the dialog.
							if (viewSaverReference.viewList.Count < 72) {
								openSaveViewFlag = true;
								viewNameString = String.Empty;
								stringTooSmall = false;
								screenshotFlag = false;
							} else tooManySavedFlag = true;
						} else editScreensMode = false;
					} else showingDrawPopupWarning = true;
				}
								
				xOffset += buttonExtraWidth;
				// In cross-section view this re-enables Draw, but only when none of the screen
				// conditions that disabled the menu slot apply.
				if (lastQuickviewsSelection == "cross-section" && !isQuizModeActive && !_showGradientBackground && !onIndexScreen && !onBoneScreen) GUI.enabled = true;
				// This is in screen coordinates so it can be registered with the telestrater as an
				// area where strokes are ignored.
				drawRect = new Rect((drawRegion.x + xOffset) - 145 + 24, drawRegion.y - 160, 290, 160);
				if (GUI.Button(new Rect(xOffset, yOffset, 45, 50), String.Empty, "drawBtn") || GUI.Button(new Rect(xOffset - bigPressOffset, yOffset, 45 + (bigPressOffset * 2), 50), String.Empty, "noBG")) {
					// Display Draw button
					if (!drawFlag) {
						// drawFlag is false inside this branch, so the toggle always turns drawing
						// on here.
						drawFlag = !drawFlag;
						infoFlag = false;
						moreFlag = false;
						landmarkFlag = false;
						toolsFlag = false;
						searchFlag = false;
						definitionFlag = false;
						screenshotFlag = false;
						toggleButtons("draw");
						referenceManager.telestrater().setActive(drawFlag);
						referenceManager.telestrater().addOffLimitZone("drawBubble", drawRect);
						// The top and bottom bars are registered in full-screen coordinates so
						// drawing does not land on the toolbars.
						referenceManager.telestrater().addOffLimitZone("bottomBar", new Rect(0, Screen.height - bottomBarHeight, Screen.width, bottomBarHeight));
						referenceManager.telestrater().addOffLimitZone("topBar", new Rect(0, -1, Screen.width, topBarHeight));
						quickviewsFlag = false;
						// displayBreadcrumb uses quickviewsOffset as bcOffset whenever
						// quickviewsFlag is true.
						quickviewsOffset = 37;
					} else showingDrawPopupWarning = true;
				}
				
				xOffset += buttonExtraWidth;
				screenshotRect = new Rect((drawRegion.x + xOffset) - 111 + 25, drawRegion.y - 159, 223, 159);	
				if (GUI.Button(new Rect(xOffset, yOffset, 53, 50), String.Empty, "screenshotBtn") || GUI.Button(new Rect(xOffset - bigPressOffset, yOffset, 45 + (bigPressOffset * 2), 50), String.Empty, "noBG")) {
					// Display Screenshot button
					if (!drawFlag) {
						landmarkFlag = false;
						toggleButtons("screenshot");
						tookScreenshot = true;
						// A persisted _saveScreen value of 1 is stored in PlayerPrefs along with
						// the in-memory tookScreenshot flag.
						PlayerPrefs.SetInt("_saveScreen", 1);
					} else showingDrawPopupWarning = true;
				}
				
				xOffset += buttonExtraWidth;
				searchTypeRect = new Rect((drawRegion.x + xOffset) - 152, (drawRegion.y) - 169, 220, 169);
				if (lastQuickviewsSelection == "cross-section") GUI.enabled = false;
				// When exactly one object is visible and there is no gradient background,
				// Landmarks replaces Search in this slot.
				if (visibilityFunctionsReference.isOnlyOneObjectVisible && !_showGradientBackground) {
					// Display Landmarks button
					if (GUI.Button(new Rect(xOffset, yOffset, 55, 50), String.Empty, "landmarkBtn") || GUI.Button(new Rect(xOffset - bigPressOffset, yOffset, 55 + (bigPressOffset * 2), 50), String.Empty, "noBG")) {
						if (!drawFlag) {
							landmarkFlag = !landmarkFlag;
							if (landmarkFlag) scrollBarFadeTime = 0;
							definitionScrollPos = new Vector2(0, 0);
							infoFlag = false;
							moreFlag = false;
							toolsFlag = false;
							definitionFlag = false;
							searchFlag = false;
							screenshotFlag = false;
							storeFlag = false;
							contactFlag = false;
						} else showingDrawPopupWarning = true;
					}
				} else {
					// Display Search button
					if (quickviewsFullName == "Sagittal Skull" || quickviewsFullName == "Coronal Skull") GUI.enabled = false;
					if (GUI.Button(new Rect(xOffset, yOffset, 45, 50), String.Empty, "searchBtn") || GUI.Button(new Rect(xOffset - bigPressOffset, yOffset, 45 + (bigPressOffset * 2), 50), String.Empty, "noBG")) {
						if (!visibilityFunctionsReference.isOnlyOneObjectVisible) {
							if (!drawFlag) {
								searchFlag = !searchFlag;
								infoFlag = false;
								landmarkFlag = false;
								toolsFlag = false;
								definitionFlag = false;
								moreFlag = false;
								screenshotFlag = false;
								if (showSearch) showSearch = false;
								toggleButtons("search");
							} else showingDrawPopupWarning = true;
						}
					}
				}
				
				xOffset += buttonExtraWidth;
				if (lastQuickviewsSelection == "cross-section" && !isQuizModeActive && !_showGradientBackground && !onIndexScreen && !onBoneScreen) GUI.enabled = true;
				if (quickviewsFullName == "Sagittal Skull" || quickviewsFullName == "Coronal Skull") if (!isQuizModeActive && !_showGradientBackground && !onIndexScreen && !onBoneScreen) GUI.enabled = true;
				// Once the tip is gone, More stays usable on quiz, gradient, index and bone
				// screens. While the tip shows it stays disabled.
				if (!tipShowing) if (isQuizModeActive || _showGradientBackground || onIndexScreen || onBoneScreen) GUI.enabled = true;
				moreRect =new Rect((drawRegion.x + xOffset) - 110 - 45, (drawRegion.y) - 252, 220, 252);
				if (GUI.Button(new Rect(xOffset, yOffset, 45, 50), String.Empty, "moreBtn") || GUI.Button(new Rect(xOffset - bigPressOffset, yOffset, 45 + (bigPressOffset * 2), 50), String.Empty, "noBG")) {
					// Display More button
					if (!drawFlag) {
						moreFlag = !moreFlag;
						infoFlag = false;
						landmarkFlag = false;
						toolsFlag = false;
						definitionFlag = false;
						searchFlag = false;
						screenshotFlag = false;
						contactFlag = false;
						storeFlag = false;
						screenshotFlag = false;
						helpFlag = false;
					} else showingDrawPopupWarning = true;
				}

				xOffset += buttonExtraWidth;

			}
			
			// The group ends here, so the thumb button below uses absolute screen coordinates at
			// the bottom-left corner.
			GUI.EndGroup();
			
			// Thumb Button
			String quickviewsOrb = null;
			// The selected orb style marks that the custom saved-view set is open.
			if (quickviewsSelection != "custom") quickviewsOrb = "myViews"; else quickviewsOrb = "myViewsSelected";
			if (GUI.Button(new Rect(0, Screen.height - 58, 35, 58), String.Empty, quickviewsOrb) || GUI.Button(new Rect(0, Screen.height - 58, 55, 58), String.Empty, "noBG")) {
				if (!drawFlag) {
					selectionFunctionsReference.deselectAll("placeholder");
					clearScreenData();
					
					// Lock all other buttons when tips is showing
					if (!PlayerPrefs.HasKey("_quickviewTip") || PlayerPrefs.GetInt("_quickviewTip") == 0) tipShowing = true;
					jointsQuickview = false;
					enterQuickviewMode();
					customThumbsLoaded = false;
										
					// The list is sorted by the stored mode before it is loaded, and it is loaded
					// before switchQuickviews("custom") and reposition run.
					if (viewSaverReference.sortBy == "alpha") viewSaverReference.alphaSort();
					else viewSaverReference.timeSort();
					viewSaverReference.loadCustomViewList();
					switchQuickviews("custom");
					reposition(true);
				} else showingDrawPopupWarning = true;
			}

			// This undoes the tip lock so GUI drawn later in the pass is not left disabled.
			if (tipShowing) GUI.enabled = true;
		}
		GUI.skin = vbSkin;
	}
	
	/// <summary>
	/// Element 0 of bcRect, bcText and ancestorList is obj itself, and higher indexes are its
	/// ancestors. Ancestors are drawn as plain links with "&gt;" arrows, and obj is drawn last in
	/// bold with optional sound and definition buttons to its right.
	/// </summary>
	public virtual void displayBreadcrumb(GameObject obj) {
		bool noChildObj = true;
		float bcOffset = 0;
		bool soundExists = false;

		if (obj != null) {
			soundExists = refMan.proMan().doesSoundExistForObject(obj.name);
			// noChildObj is always true, so this tests whether quickviewsFlag is true.
			if (quickviewsFlag == noChildObj) bcOffset = quickviewsOffset;
			else bcOffset = quickviewsTabWidth;
			// Each rebuild decrements resetBread. Example: with resetBread 2, the first pass
			// rebuilds (leaving 1) and the check below skips drawing and clears lastBreadcrumbObj;
			// the next pass rebuilds again (leaving 0) and draws.
			if (lastBreadcrumbObj == null || obj != lastBreadcrumbObj || lastBreadcrumbWidth != Screen.width || quickviewsFlag != lastQuickviewsFlag || resetBread > 0) {
				resetBread--;
				lastBreadcrumbWidth = Screen.width;
				establishBreadcrumbTrail(obj, soundExists); 
			}
						
			// Clearing lastBreadcrumbObj makes establishBreadcrumbTrail rebuild ancestorList on
			// its next call, since it only rebuilds when the object differs.
			if (bcRect == null || resetBread > 0) lastBreadcrumbObj = null;
			else {
				// The background's height grows with the row count: (breadcrumbHeight + 3) × (rows
				// + 1).
				GUI.Box(new Rect(quickviewsTabWidth - bcOffset, topBarHeight, Screen.width, (breadcrumbHeight + 3) * (breadcrumbRows + 1)), String.Empty, "breadcrumbBG");
				
				int i=0;
				// In animation or single-object mode only element 0 is laid out, so the ancestor
				// links are skipped. Either way i is 0 after this block.
				if (!refMan.animationMan().animationModeIsOn() && !referenceManager.visibilityFunctions().isOnlyOneObjectVisible) {
					for (i = bcRect.Length - 1; i > 0; i--) {
						if (GUI.Button(bcRect[i], bcText[i], "breadcrumbText")) {
							// Ancestors whose names contain "@" cannot be selected; clicking one
							// clears the selection.
							if (!(ancestorList[i] as GameObject).name.Contains("@")) {
								visibilityFunctionsReference.showObjectByID((ancestorList[i] as GameObject).transform.GetInstanceID().ToString());
								selectionFunctionsReference.selectObjectByID((ancestorList[i] as GameObject).transform.GetInstanceID().ToString());
								selectionFunctionsReference.lastSelectedObject = ancestorList[i] as GameObject;
							} else selectionFunctionsReference.deselectAll("placeholder");
						}
						GUI.Label(new Rect(bcRect[i].x + bcRect[i].width + 4, bcRect[i].y + 2, 6, 13), ">", "breadcrumbArrow");
					}
				}
				
				// i is 0 here, so this button acts on obj. When a sound exists, 26 pixels are
				// taken off its width to make room for the sound button.
				if (GUI.Button(new Rect(bcRect[0].x, bcRect[0].y, bcRect[0].width - ((i == 0 && soundExists != false) ? 26 : 0), bcRect[0].height), bcText[0], "boldBreadcrumbText")) {
					visibilityFunctionsReference.showObject(ancestorList[i] as GameObject);
					selectionFunctionsReference.selectObject(ancestorList[i] as GameObject, true);
					selectionFunctionsReference.lastSelectedObject = ancestorList[i] as GameObject;
				}
				
				if (soundExists) if (GUI.Button(new Rect(bcRect[0].x + bcRect[0].width - 22, bcRect[0].y, 22, 18), String.Empty, "SoundBtn")) {
					if (!refMan.telestrater().telestraterIsActive()) {
						// The sound name is the part after the first "~", cut before a "_coronal"
						// or "_sagittal" suffix found after position 0. Example:
						// "Part~femur_coronal" plays "femur". A name without "~" plays nothing.
						int index = obj.name.IndexOf("~");
						string stringName = null;
						if (index != -1) {
							stringName = obj.name.Substring(index + 1, obj.name.Length - (index + 1));
							if (stringName.IndexOf("_coronal") > 0) stringName = stringName.Substring(0, stringName.IndexOf("_coronal"));
							if (stringName.IndexOf("_sagittal") > 0) stringName = stringName.Substring(0, stringName.IndexOf("_sagittal"));
							refMan.proMan().playSound(stringName);
						}
					}
				}

				// The definition button shows unless the last selected object's ID is missing from
				// definitionsHash. It also shows when the lookup is skipped.
				bool lastObjESExists = true;
				if (!crossSectionDisableButtons && selectionFunctionsReference.lastSelectedObject != null && !visibilityFunctionsReference.isOnlyOneObjectVisible) {
					string lastObjESID = utilityFunctionsReference.getID(selectionFunctionsReference.lastSelectedObject.gameObject);
					// For section views or animation mode the ID is cut at its first "_". Example:
					// "femur_sagittal" is looked up as "femur".
					if (lastObjESID.IndexOf("_sagittal") >= 0 || lastObjESID.IndexOf("_coronal") >= 0
					    || refMan.animationMan().animationModeIsOn()) if (lastObjESID.IndexOf("_") >= 0) lastObjESID = lastObjESID.Substring(0, lastObjESID.IndexOf("_"));
					if (systemLoadingBarReference.definitionsHash[lastObjESID] == null) lastObjESExists = false;
				}

				// The style name becomes "DefBtnDown" while definitions are open.
				if (lastObjESExists) if (GUI.Button(new Rect(bcRect[0].x + bcRect[0].width + 4, bcRect[0].y, 25, 18), String.Empty, "DefBtn" + (!definitionFlag ? String.Empty : "Down"))) {
					definitionFlag = !definitionFlag;
					infoFlag = false;
					moreFlag = false;
					landmarkFlag = false;
					toolsFlag = false;
					searchFlag = false;
					storeFlag = false;
					contactFlag = false;
				}
			}
		}
	}
	
	/// <summary>
	/// The custom-thumbnail check runs before quickviewsSelection is changed, so it tests the
	/// selection being left. Unused assets are freed before establishGUITextures loads the new set.
	/// </summary>
	public virtual void switchQuickviews(string system) {
		if (!PlayerPrefs.HasKey("_quickviewTip") || PlayerPrefs.GetInt("_quickviewTip") == 0) tipShowing = true;
		mainScriptReference.oldBounds = new Bounds(Vector3.zero, Vector3.zero);
		mainScriptReference.oldPosBounds = new Bounds(Vector3.zero, Vector3.zero);
		landmarkFlag = false;
		mainScriptReference.shiftDown = false;
		crossSectionDisableButtons = false;
		disableLandmarksButton = false;
		isExceptionView = false;
		definitionFlag = false;
		quickviewsTempName = String.Empty;
		frontalSinusException = false;
		selectionFunctionsReference.deselectAll("placeholder");
		referenceManager.textureSwapper().swapMaps(false);
		if (refMan.animationMan().animationModeIsOn()) {
			refMan.animationMan().pauseAnimation();
			refMan.animationMan().unloadAnimation();
		}
		
		if (quickviewsSelection == "custom") {
			viewSaverReference.unloadViewsListThumbs();
			customThumbsLoaded = false;
		}
		Resources.UnloadUnusedAssets();
		GC.Collect();
		if (quickviewsSelection != system) quickviewsSelection = system;
		_showGradientBackground = true;

		establishGUITextures();
	}
	
	/// <summary>
	/// The walk reads transform.parent at each step, so obj must have an ancestor whose parent is
	/// named "Anatomy" or that has the listed name. That ancestor is not added to the list.
	/// </summary>
	public virtual void establishBreadcrumbTrail(GameObject obj, bool soundExists) {
		int w = 0;
		int noRow = 0;
		float xpos = 0;
		float ypos = 0;
		float space = 16;
		GameObject lObj = null;

		if (obj != null) {
			lObj = obj;
			
			// ancestorList is rebuilt only for a new object, but positions are recomputed on every
			// call, for example after a screen-width change.
			if (obj != lastBreadcrumbObj) {
				ancestorList = new UnityScript.Lang.Array();
				while (lObj.transform.parent.name != "Anatomy" && lObj.transform.name != "Healthy and Osteoporotic Bone#dummy~300755") {
					ancestorList.Add(lObj);
					lObj = lObj.transform.parent.gameObject;
				}
				
				lastBreadcrumbObj = obj;
			}
			
			// The trail starts after the quickviews tab when the camera viewport is shifted or a
			// custom view set is involved.
			xpos = ((mainScriptReference.mainCamera.camera.rect.x != 0 || lastQuickviewsSelection == "custom" || quickviewsSelection == "custom") ? quickviewsTabWidth : 0);
			ypos = topBarHeight + 3;
			xpos += 3;
			noRow = 0;
			bcRect = new Rect[ancestorList.length];
			bcText = new String[ancestorList.length];
			
			int c;
			string ts;
			// Entries are laid out from the farthest ancestor down to obj, so the trail reads
			// outer to inner from left to right. In animation or single-object mode only index 0
			// gets a rectangle and text.
			for (c = ancestorList.length - 1; c >= 0; c--) {
				if ((refMan.animationMan().animationModeIsOn() || referenceManager.visibilityFunctions().isOnlyOneObjectVisible) && c > 0) {
					continue;
				}
				ts = (ancestorList[c] as GameObject).name;
				// Display text drops everything from "#" on and turns brackets into parentheses.
				// Example: "Bone [left]#x" becomes "Bone (left)".
				if (ts.IndexOf("#") != -1) ts = ts.Substring(0, ts.IndexOf("#"));
				ts = ts.Replace("[", "(");
				ts = ts.Replace("]", ")");
				if (c == 0) w = (int)GUI.skin.GetStyle("boldBreadcrumbText").CalcSize(new GUIContent(ts)).x;
				else w = (int)GUI.skin.GetStyle("breadcrumbText").CalcSize(new GUIContent(ts)).x;
				if (c == 0) {
					if (soundExists) w += 26;
				}
				// Element 0 always gets 26 extra pixels for the definition button, plus 26 more
				// when a sound exists.
				if (c == 0) w += 26;
				// This wraps to a new row when the entry would pass Screen.width - 3. Example:
				// with width 1024, xpos 950, w 80 and space 16, the total 1046 exceeds 1021, so it
				// wraps. Wrapped rows start after the tab only when the camera viewport is
				// shifted.
				if (xpos + w + space > Screen.width - 3) {
					noRow++;
					xpos = (mainScriptReference.mainCamera.camera.rect.x == 0 ? 0 : quickviewsTabWidth);
					xpos += 3;
					ypos += breadcrumbHeight + 3;
				}
				
				Rect stringBtnSize = new Rect(xpos, ypos, w, breadcrumbHeight);
				bcRect[c] = stringBtnSize;
				bcText[c] = ts;
				xpos += w + space;
			}
			
			// displayBreadcrumb uses the row count to size the trail's background.
			breadcrumbRows = noRow;
		}
	}

	/// <summary>
	/// An empty selection releases the loaded thumbnails. "custom" leaves them untouched; any other
	/// selection loads one thumbnail per entry in viewHash for that selection.
	/// </summary>
	public virtual void establishGUITextures() {
		int i=0;
		string qty = "standard";
		if (quickviewsSelection == String.Empty) {
			if (thumbTexArray != null) {
				if (thumbTexArray != null) thumbTexArray.Clear();
				thumbTexArray = null;
				Resources.UnloadUnusedAssets();
				GC.Collect();
				lastImagePath = String.Empty;
			}
		} else if (quickviewsSelection != "custom") {
			imagePath = "quickviews/" + qty + "/" + quickviewsSelection + "_thumb_";
			thumbTexLength = (viewHash[quickviewsSelection] as List<quickviewsObject>).Count;
			lastImagePath = imagePath;
			lastQuickviewsFlag = quickviewsFlag;
			if (thumbTexArray != null) thumbTexArray.Clear();
			thumbTexArray = new List<Texture2D>();
			for (i = 0; i < thumbTexLength; i++) {
				// Indexes get two-digit numbers starting at 01. Example: i = 8 loads
				// "..._thumb_09" and i = 9 loads "..._thumb_10".
				if (i >= 9) newImagePath = imagePath + (i + 1);
				else newImagePath = imagePath + "0" + (i + 1);
				thumbTexArray.Add(Resources.Load(newImagePath) as Texture2D); 
			}
			lastRegionalPage = regionalPage;
			Resources.UnloadUnusedAssets();
			GC.Collect();
		}
	}
}
