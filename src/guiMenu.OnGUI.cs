/*
 * Draws the viewer's per-event immediate-mode GUI for the guiMenu component. OnGUI repositions the
 * layout, applies GUI.matrix and the skin, then shows either the loading screen or one full-screen
 * page (home, joints, gallery, index, bone, gallery image, quickviews, quiz thumbnails). When a
 * full-screen page is drawn, skipFlag suppresses the navigation pad and everything after the
 * keyboard-flag handling. Otherwise drawJoyButtons draws an arrow pad, a slider and a column of 32
 * px buttons stacked by growing navBottom. Shared flags pass work between steps and later passes:
 * the Save View OK button sets kbIsScreening, which becomes needScreenshot and then a makeNewView
 * coroutine. Timed notices compare Time.time with stored start times over 3 to 3.5 second windows.
 */
using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Linq;

public partial class guiMenu : MonoBehaviour
{
    /// <summary>
    /// Draws the left navigation area: the four-arrow drag pad with its slider, then a column of
    /// context buttons. Each row adds 32 to navBottom, so the order of the blocks below sets the
    /// order of the rows on screen.
    /// </summary>
    public virtual void drawJoyButtons()
    {
        // Exists only to be compared against, so drawFlag != boolTrue means the same as !drawFlag.
        bool boolTrue = true;
        int offset;

        // The column sits at the left edge during a quiz or when the main camera viewport starts
        // at x 0; otherwise it is pushed 56 px right, so for example the pad's x becomes 10 + 56 =
        // 66.
        if (refMan.quizManager().isQuizInProgress() || mainScriptReference.mainCamera.camera.rect.x == 0)
        {
            offset = 0;
        }
        else
        {
            offset = 56;
        }

        float offsetForWide = offset;
        // The pad is hidden while taking screenshots and while the telestrator is drawing, and it
        // also requires the joystick renderer to be enabled.
        if (!screenshotMode && !refMan.telestrater().telestraterIsActive())
        {
            if (mainScriptReference.joystick.renderer.enabled)
            {
                // GUI.enabled stays false for every control drawn after this until it is set back
                // to true, so the pad greys out and ignores clicks while a tip, the contact panel
                // or the store is showing.
                if (tipShowing || contactFlag || storeFlag)
                {
                    GUI.enabled = false;
                }

                // The pad is a 125 x 125 box below the top bar and two breadcrumb rows, each with
                // a 3 px gap. For example, with topBarHeight 50 and breadcrumbHeight 20, y = 50 +
                // 10 + 23 * 2 = 106. The arrows sit inside it in a cross: up at (49, 0), down at
                // (49, 98), left at (0, 49) and right at (97, 49).
                arrowRect = new Rect(10 + offsetForWide, topBarHeight + 10 + (breadcrumbHeight + 3) * 2, 125, 125);

                //UP ARROW
                if (GUI.RepeatButton(new Rect(49 + arrowRect.x, arrowRect.y, arrowSize, arrowSize), new GUIContent(string.Empty, "Up Arrow"), "NavArrowUp"))
                {
                    // RepeatButton stays true for each pass while it is held. The nested checks
                    // then drag only when Input.mousePosition lies inside the screen (edges
                    // included), the left button is down and the camera is not animating. Up
                    // passes (0, +dragBodySpeed).
                    if (!(Input.mousePosition.x < 0))
                    {
                        if (!(Input.mousePosition.x > Screen.width))
                        {
                            if (!(Input.mousePosition.y < 0))
                            {
                                if (!(Input.mousePosition.y > Screen.height))
                                {
                                    if (Input.GetMouseButton(0) && !cameraFunctionsReference.animating)
                                    {
                                        guiFunctionsReference.dragBody(0, mainScriptReference.dragBodySpeed);
                                    }
                                }
                            }
                        }
                    }
                }

                //DOWN ARROW
                if (GUI.RepeatButton(new Rect(49 + arrowRect.x, arrowRect.y + 98, arrowSize, arrowSize), new GUIContent(string.Empty, "Down Arrow"), "NavArrowDown"))
                {
                    // Same guards as the up arrow; down passes a negative y speed, (0,
                    // -dragBodySpeed).
                    if (!(Input.mousePosition.x < 0))
                    {
                        if (!(Input.mousePosition.x > Screen.width))
                        {
                            if (!(Input.mousePosition.y < 0))
                            {
                                if (!(Input.mousePosition.y > Screen.height))
                                {
                                    if (Input.GetMouseButton(0) && !cameraFunctionsReference.animating)
                                    {
                                        guiFunctionsReference.dragBody(0, -mainScriptReference.dragBodySpeed);
                                    }
                                }
                            }
                        }
                    }
                }

                //LEFT ARROW
                if (GUI.RepeatButton(new Rect(arrowRect.x, arrowRect.y + 49, arrowSize, arrowSize), new GUIContent(string.Empty, "Left Arrow"), "NavArrowLeft"))
                {
                    if (!(Input.mousePosition.x < 0))
                    {
                        if (!(Input.mousePosition.x > Screen.width))
                        {
                            if (!(Input.mousePosition.y < 0))
                            {
                                if (!(Input.mousePosition.y > Screen.height))
                                {
                                    if (Input.GetMouseButton(0) && !cameraFunctionsReference.animating)
                                    {
                                        // Left drags by a negative x speed; the right arrow below
                                        // passes the same speed as a positive value.
                                        guiFunctionsReference.dragBody(-mainScriptReference.dragBodySpeed, 0);
                                    }
                                }
                            }
                        }
                    }
                }

                //RIGHT ARROW
                if (GUI.RepeatButton(new Rect(97 + arrowRect.x, arrowRect.y + 49, arrowSize, arrowSize), new GUIContent(string.Empty, "Right Arrow"), "NavArrowRight"))
                {
                    if (!(Input.mousePosition.x < 0))
                    {
                        if (!(Input.mousePosition.x > Screen.width))
                        {
                            if (!(Input.mousePosition.y < 0))
                            {
                                if (!(Input.mousePosition.y > Screen.height))
                                {
                                    if (Input.GetMouseButton(0) && !cameraFunctionsReference.animating)
                                    {
                                        guiFunctionsReference.dragBody(mainScriptReference.dragBodySpeed, 0);
                                    }
                                }
                            }
                        }
                    }
                }

                // The slider goes 10 px under the pad. arrowRect.width (125) is used as the pad's
                // height because the pad is square.
                drawSlider(new Rect(arrowRect.x, arrowRect.y + arrowRect.width + 10, 140, 20));

                // Restores GUI.enabled. Without this, every control drawn later in this pass would
                // stay disabled.
                if (tipShowing || contactFlag || storeFlag)
                {
                    GUI.enabled = true;
                }
            }
        }

        // The button column appears only when no quickview is selected, or while a quiz runs, and
        // never in drawing mode.
        if ((quickviewsSelection == string.Empty || refMan.quizManager().isQuizInProgress()) && drawFlag != boolTrue)
        {
            // In screenshot mode the joystick and wheel textures are switched off as well as the
            // pad controls.
            if (screenshotMode)
            {
                mainScriptReference.joystick.renderer.enabled = false;
                mainScriptReference.wheel.guiTexture.enabled = false;
            }

            if (tipShowing || contactFlag || storeFlag)
            {
                GUI.enabled = false;
            }

            // Starting y of the button column. For example, with topBarHeight 50 and
            // breadcrumbHeight 20 it is 140 + 50 + 46 + 30 + 5 = 271; the cast truncates any
            // fraction.
            navBottom = (int)(140 + topBarHeight + (breadcrumbHeight + 3) * 2 + 30 + 5);

            //REFRESH VIEW
            if (refMan.quizManager().isQuizInProgress())
            {
                // Each row is a visible 109 x 23 button 4 px down plus an invisible 108 x 32
                // "noBG" button over the whole row. Either one triggers the action, so a click
                // anywhere in the row counts.
                if (GUI.Button(new Rect(offsetForWide + 22, navBottom + 4, 109, 23), "Refresh View") ||
                    GUI.Button(new Rect(offsetForWide + 22, navBottom, 108, 32), string.Empty, "noBG"))
                {
                    landmarkFlag = false;
                    // After the reset, countVisibleObjects(true) refreshes isOnlyOneObjectVisible.
                    // That value then chooses whether landmark maps and the landmark table turn on
                    // (one object isolated) or off.
                    guiFunctionsReference.resetAll("unity");
                    visibilityFunctionsReference.countVisibleObjects(true);

                    if (visibilityFunctionsReference.isOnlyOneObjectVisible)
                    {
                        refMan.textureSwapper().swapMaps(true);
                        landmarkFlag = true;
                        scrollBarFadeTime = 0;
                    }
                    else
                    {
                        refMan.textureSwapper().swapMaps(false);
                    }
                }
                // The row height is added whether or not the button was clicked, so the rows below
                // keep their places from pass to pass.
                navBottom += 32;
            }

            //SHOW / SOLID
            if (selectionFunctionsReference.lastSelectedObject != null)
            {
                // && binds tighter than ||, so this reads: animation mode off, or animation mode
                // on with crossSectionDisableButtons set.
                if (!refMan.animationMan().animationModeIsOn() ||
                     refMan.animationMan().animationModeIsOn() && crossSectionDisableButtons)
                {
                    // Reads as (more than one object visible and cross-section buttons not
                    // disabled) or a quiz in progress.
                    if (!visibilityFunctionsReference.isOnlyOneObjectVisible && !crossSectionDisableButtons ||
                        refMan.quizManager().isQuizInProgress())
                    {
                        if (!visibilityFunctionsReference.isOnlyOneObjectVisible)
                        {
                            if (GUI.Button(new Rect(offsetForWide + 22, navBottom + 4, 109, 23), "Show") ||
                                GUI.Button(new Rect(offsetForWide + 22, navBottom, 108, 32), string.Empty, "noBG"))
                            {
                                // Show first makes the selection solid and then visible. Fade
                                // below makes it visible first and then transparent, so a hidden
                                // object comes back faded.
                                guiFunctionsReference.solidSelectedObjects();
                                guiFunctionsReference.showSelectedObjects();
                            }

                            navBottom += 32;

                            //FADE
                            if (GUI.Button(new Rect(offsetForWide + 22, navBottom + 4, 109, 23), "Fade") ||
                                GUI.Button(new Rect(offsetForWide + 22, navBottom, 108, 32), string.Empty, "noBG"))
                            {
                                guiFunctionsReference.showSelectedObjects();
                                guiFunctionsReference.transparentSelectedObjects();
                            }

                            navBottom += 32;

                            //HIDE
                            if (GUI.Button(new Rect(offsetForWide + 22, navBottom + 4, 109, 23), "Hide") ||
                                GUI.Button(new Rect(offsetForWide + 22, navBottom, 108, 32), string.Empty, "noBG"))
                            {
                                guiFunctionsReference.hideSelectedObjects();
                            }

                            navBottom += 32;
                        }

                        // Selection-mode buttons are left out during a quiz.
                        // mainScriptReference.shiftDown works as the multi-select switch, and the
                        // label flips on the next pass.
                        if (!refMan.quizManager().isQuizInProgress())
                        {
                            if (!mainScriptReference.shiftDown)
                            {
                                //MULTIPLE SELECT
                                if (GUI.Button(new Rect(offsetForWide + 22, navBottom + 4, 109, 23), "Multiple Select") ||
                                    GUI.Button(new Rect(offsetForWide + 22, navBottom, 108, 32), string.Empty, "noBG"))
                                {
                                    // Switching mode also closes the tools panel.
                                    mainScriptReference.shiftDown = true;
                                    toolsFlag = false;
                                }

                                navBottom += 32;
                            }
                            else
                            {
                                //SINGLE SELECT
                                if (GUI.Button(new Rect(offsetForWide + 22, navBottom + 4, 109, 23), "Single Select") ||
                                    GUI.Button(new Rect(offsetForWide + 22, navBottom, 108, 32), string.Empty, "noBG"))
                                {
                                    mainScriptReference.shiftDown = false;
                                    toolsFlag = false;
                                }

                                navBottom += 32;

                                //DESELECT ALL
                                if (GUI.Button(new Rect(offsetForWide + 22, navBottom + 4, 109, 23), "Deselect All") ||
                                    GUI.Button(new Rect(offsetForWide + 22, navBottom, 108, 32), string.Empty, "noBG"))
                                {
                                    // Clears the whole selection; the breadcrumb cleanup at the
                                    // end of this method runs once lastSelectedObject becomes
                                    // null.
                                    selectionFunctionsReference.deselectAll(string.Empty);
                                }

                                navBottom += 32;
                            }
                        }
                    }
                }
            }

            //LANDMARKS
            if (!screenshotMode && !crossSectionDisableButtons && !disableLandmarksButton && !refMan.animationMan().animationModeIsOn())
            {
                // Toggle row: the "On" style marks landmark maps as active, and clicking swaps
                // back to the normal maps. The else branch does the reverse.
                if (referenceManager.textureSwapper().usingAltTextures == boolTrue)
                {
                    if (GUI.Button(new Rect(offsetForWide + 22, navBottom + 2, 109, 27), "Landmark Maps", "LandmarkToggleBtnOn") ||
                        GUI.Button(new Rect(offsetForWide + 22, navBottom, 108, 32), string.Empty, "noBG"))
                    {
                        referenceManager.textureSwapper().swapMaps(false);
                    }
                }
                else
                {
                    if (GUI.Button(new Rect(offsetForWide + 22, navBottom + 2, 109, 27), "Landmark Maps", "LandmarkToggleBtn") ||
                        GUI.Button(new Rect(offsetForWide + 22, navBottom, 108, 32), string.Empty, "noBG"))
                    {
                        referenceManager.textureSwapper().swapMaps(true);
                    }
                }
                navBottom += 32;
            }

            //PREVIOUS VIEW
            if (visibilityFunctionsReference.isOnlyOneObjectVisible && !oneObjectFromStart)
            {
                // Leaves the single-object view: landmark maps off, stored camera bounds zeroed, a
                // full resetAll, and the temporary quickview name and frontal sinus exception
                // cleared.
                if (GUI.Button(new Rect(offsetForWide + 22, navBottom + 4, 109, 23), "Previous View") ||
                    GUI.Button(new Rect(offsetForWide + 22, navBottom, 108, 32), string.Empty, "noBG"))
                {
                    referenceManager.textureSwapper().swapMaps(false);
                    landmarkFlag = false;
                    mainScriptReference.oldBounds = new Bounds(Vector3.zero, Vector3.zero);
                    mainScriptReference.oldPosBounds = new Bounds(Vector3.zero, Vector3.zero);
                    guiFunctionsReference.resetAll("unity");
                    quickviewsTempName = string.Empty;
                    frontalSinusException = false;
                }
                navBottom += 32;
            }
            else if (!visibilityFunctionsReference.isOnlyOneObjectVisible &&
                       !refMan.animationMan().animationModeIsOn() &&
                         !refMan.quizManager().isQuizInProgress())
            {
                // When explore is not offered, a note is drawn instead. That note does not advance
                // navBottom, so controlRect ends above it.
                if (shouldDisplayExploreBoneBox())
                {
                    displayExploreBoneBox(offsetForWide + 22, navBottom);
                    navBottom += 32;
                }
                else
                {
                    // The note appears only if something is selected and the last quickview was
                    // not the cross-section one.
                    if (lastQuickviewsSelection != "cross-section" &&
                        !refMan.animationMan().animationModeIsOn() &&
                         selectionFunctionsReference.lastSelectedObject != null)
                    {
                        GUI.Label(new Rect(offsetForWide + 15, navBottom, 128, 60),
                                 "Explore not available. See definition for structure details.", "ExploreText");
                    }
                }
            }
            if (tipShowing || contactFlag || storeFlag)
            {
                GUI.enabled = true;
            }

            // Covers the column from y 120 down to the last row. For example, navBottom 367 gives
            // a height of 247.
            controlRect = new Rect(offsetForWide + 25, 120, 125, navBottom - 120);

            // A pending "added" notice expires 3 seconds after addedTime.
            if (addedDisplay == string.Empty || Time.time - addedTime >= 3)
            {
                addedDisplay = string.Empty;
            }
            
            // The breadcrumb is hidden while search results or a search are active, while an
            // "added" notice shows, when stringTooSmall is set, and during a quiz.
            if (!showSearchResults && !searchFunctionsReference.isSearching() && 
                addedDisplay == string.Empty &&
                !stringTooSmall &&
                 !refMan.quizManager().isQuizInProgress())
            {
                displayBreadcrumb(selectionFunctionsReference.lastSelectedObject);
                if (selectionFunctionsReference.lastSelectedObject != null)
                {
                    breadcrumbWasDisplayed = true;
                }
            }

            // The first pass after the selection is cleared drops the cached breadcrumb data and
            // unloads assets. Resetting breadcrumbWasDisplayed keeps this from repeating every
            // pass.
            if (breadcrumbWasDisplayed && selectionFunctionsReference.lastSelectedObject == null)
            {
                breadcrumbWasDisplayed = false;
                lastBreadcrumbObj = null;
                bcRect = null;
                bcText = null;
                Resources.UnloadUnusedAssets();
                System.GC.Collect();
            }
        }
    }
    
    
    /// <summary>
    /// Entry point for every GUI event. The order of the blocks matters: overlays drawn later
    /// appear on top, and the keyboard flags set earlier in a pass are consumed further down the
    /// same pass.
    /// </summary>
    public virtual void OnGUI()
    {
        bool boolTrue = true;
        
        // With nothing selected the cached breadcrumb target is dropped, so the next selection
        // rebuilds it.
        if (selectionFunctionsReference.lastSelectedObject == null )
        {
            lastBreadcrumbObj = null;
        }
        
        // transformMat, when set, scales or moves every rect drawn after it in this pass.
        reposition(false);
        if (transformMat != null)
        {
            GUI.matrix = transformMat;
        }

        GUI.skin = vbSkin;

        // A gallery movie takes precedence over the gradient. The movie frame is 640 x 480 over a
        // black fill, centred in the area above a 50 px bottom strip. For example, at 1024 x 768,
        // x = 192 and y = (768 - 50 - 480) / 2 = 119. Mathf.Max pins it to the top-left on smaller
        // screens.
        if (_showGradientBackground && !inGalleryMovie)
        {
            displayGradientBackground();
        }
        else if (inGalleryMovie && movieTex != null)
        {
            GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Resources.Load("textures/black") as Texture);

            GUI.DrawTexture(new Rect(Mathf.Max(0, (Screen.width - 640) / 2), Mathf.Max(0, (Screen.height - 50 - 480) / 2), 640, 480), movieTex);
        }
        
        // Until content is loaded only the loading screen is drawn; everything else lives in the
        // else branch.
        if (!contentLoaded)
        {
            drawLoadingScreen();
        }
        else
        {
            alertNotifications();
            
            //ONLY ONE BOX TO SELECT TYPE OF OBJECT
            bool skipFlag = false;
            
            // No full-screen page or quickview tabs are drawn during a gallery movie, but the top
            // bar, bottom bar and overlays below still are.
            if (!inGalleryMovie)
            {
                if (onHomeScreen)
                {
                    // The home page group is centred horizontally. Vertically it is centred when
                    // the screen is at least 768 high, and otherwise starts 768 - height above the
                    // top. For example, at height 700 it starts at y -68.
                    GUI.BeginGroup(new Rect((Screen.width - standardWidth) / 2, (Screen.height >= 768) ? (Screen.height - standardHeight) / 2 : -1 * (768 - Screen.height), standardWidth, standardHeight));
                    drawHomeScreen();
                    GUI.EndGroup();
                    skipFlag = true;
                }
                else if (onJointsScreen)
                {
                    drawJointsScreen();
                    skipFlag = true;
                }
                else if (onGalleryScreen)
                {
                    drawGalleryScreen();
                    skipFlag = true;
                }
                else if (onIndexScreen)
                {
                    drawIndexScreen();
                    skipFlag = true;
                }
                else if (onBoneScreen)
                {
                    drawBoneScreen();
                    skipFlag = true;
                }
                else if (imageFlag)
                {
                    drawGalleryImage();
                    skipFlag = true;
                }
                else if (_showGradientBackground &&
                         quickviewsFlag == boolTrue &&
                          screenMode == "MAX")
                {
                    // The quickviews page fills the area between the top and bottom bars, forces
                    // the bottom bar on and closes any tip.
                    GUI.DrawTexture(new Rect(0, topBarHeight, Screen.width, Screen.height - topBarHeight - bottomBarHeight), Resources.Load("textures/light_bg") as Texture);
                    displayQuickviews();
                    skipFlag = true;
                    showBottomBar = true;
                    if (tipShowing)
                    {
                        tipShowing = false;
                    }
                }
                else if (isQuizModeActive == boolTrue &&
                         _hasQuizBeenChosen == false)
                {
                    showQuizThumbs();
                    skipFlag = true;
                    showBottomBar = true;
                }
                
                // Grouping: (viewport not at x 0 and none of the index, joints or study-by-bone
                // quickviews) or (gradient, quickviews and MAX). The tabs can therefore appear
                // over a full-screen page.
                if (mainScriptReference.mainCamera.camera.rect.x != 0 &&
                    !indexQuickview &&
                    !jointsQuickview &&
                    !studyByBoneQuickview ||
                     _showGradientBackground &&
                     quickviewsFlag &&
                     screenMode == "MAX")
                {
                    QuickviewTabs();
                }
            }
            // The top bar is skipped on the home screen.
            if (!onHomeScreen && contentLoaded)
            {
                displayTopBar(new Rect(0, 0, Screen.width, topBarHeight));
            }

            drawCorrectBottomBar();
            
            // Modal Save View dialog. On a black background, a white box 1 px larger than the
            // header is drawn behind it as a border.
            if (openSaveViewFlag)
            {
                if (refMan.main_VB().mainCamera.camera.backgroundColor == Color.black)
                {
                    GUI.Box(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 115, 300, 30), string.Empty, "whiteBox");
                    GUI.Box(new Rect((Screen.width / 2 - 150) + 1, (Screen.height / 2 - 115) + 1, 298, 29), "Save View", "saveViewHead");
                }
                else
                {
                    GUI.Box(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 115, 300, 30), "Save View", "saveViewHead");
                }

                GUI.Box(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 85, 300, 100), string.Empty, "borderBox");
                GUI.Box(new Rect(Screen.width / 2 - 150 + 6 + 22 + 45, Screen.height / 2 - 66, 155, 20), string.Empty, "borderBox");

                // The placeholder texture shows only while the name is empty.
                if (viewNameString == string.Empty)
                {
                    GUI.Box(new Rect(Screen.width / 2 - 150 + 8 + 22 + 45, Screen.height / 2 - 66, 155, 20), Resources.Load("textures/saveViewPrompt") as Texture);
                }

                // Input is capped at maxViewNameLength characters, and any typed newline is
                // removed on the next line.
                viewNameString = GUI.TextField(new Rect(Screen.width / 2 - 150 + 12 + 22 + 45, Screen.height / 2 - 64, 245, 20), viewNameString, maxViewNameLength, "resultsText");
                viewNameString = viewNameString.Replace("\n", string.Empty);

                // The OK button is drawn with the VB_GUISkin resource; vbSkin is restored right
                // after it.
                GUISkin remember = vbSkin;
                remember = Resources.Load("VB_GUISkin") as GUISkin;
                GUI.skin = remember;
    
                // OK sets kbIsScreening, which the keyboard block below turns into needScreenshot
                // in this same pass.
                if (GUI.Button(new Rect(Screen.width / 2 - 54, Screen.height / 2 - 32 + 4, 109, 23), "OK"))
                {
                    kbIsScreening = true;
                    stringTooSmall = false;
                    openSaveViewFlag = false;
                }
                GUI.skin = vbSkin;
            }

            // Side links appear only in MAX mode over the 3D view, not in drawing mode, and only
            // for a non-cross-section quickview, the joints quickview, or animation mode without
            // quickviews.
            if (screenMode == "MAX" && !_showGradientBackground && !inGalleryMovie && !drawFlag)
            {
                if (quickviewsFlag && lastQuickviewsSelection != "cross-section" ||
                    jointsQuickview ||
                     refMan.animationMan().animationModeIsOn() && !quickviewsFlag)
                {
                    drawLinks(new Vector2(Screen.width - 82, topBarHeight + 50));
                }
            }

            // The navigation column is drawn only when no full-screen page was chosen above.
            if (!skipFlag && screenMode == "MAX" && !inGalleryMovie)
            {
                drawJoyButtons();
            }

            // Only one of these overlays is shown at a time, in this order of priority. The help
            // window is forced to cover the whole screen on every pass.
            if (moreFlag)
            {
                moreRect = GUI.Window(0, moreRect, displayMore, string.Empty, "noBG");
            }
            else if (helpFlag)
            {
                helpRect = new Rect(0, 0, Screen.width, Screen.height);
                helpRect = GUI.Window(99, helpRect, drawHelp, string.Empty);
            }
            else if (contactFlag)
            {
                displayContact(contactRect);
            }
            else if (storeFlag)
            {
                displayStore(storeRect);
            }

            //THE BIG RENAME BLOCK FOR MY VIEWS
            if (needRename && !editScreensMode)
            {
                // Applies the renames queued during view editing, but only once editing has ended.
                // Entries are read by property name at runtime.
                int z = 0;
                while (z < renameArray.length)
                {
                    object renameEntry = renameArray[z];
                    int screenTarget = Convert.ToInt32(UnityScript.Lang.UnityRuntimeServices.GetProperty(renameEntry, "screenTarget"));
                    object newName = UnityScript.Lang.UnityRuntimeServices.GetProperty(renameEntry, "newName");
                    // An empty new name restores the entry's previous name.
                    if (!string.Empty.Equals(newName))
                    {
                        viewSaverReference.renameView(screenTarget, Convert.ToString(newName));
                    }
                    else
                    {
                        viewSaverReference.renameView(screenTarget, Convert.ToString(UnityScript.Lang.UnityRuntimeServices.GetProperty(renameEntry, "prevName")));
                    }
                    z++;
                }
                // After applying, the queue is emptied, the rename target is reset to -1 and the
                // views are sorted again by the current order (alpha or time).
                renameArray = new UnityScript.Lang.Array();
                needRename = false;
                renameScreensTarget = -1;

                if (viewSaverReference.sortBy == "alpha")
                {
                    viewSaverReference.alphaSort();
                }
                else
                {
                    viewSaverReference.timeSort();
                }
            }

            // At most one keyboard flag is handled per pass, in this order of priority. A queued
            // rename is applied by the block above on the next pass.
            if (kbIsSearching)
            {
                openedKeyboard = true;
                kbIsSearching = false;
            }
            else if (kbIsScreening)
            {
                needScreenshot = true;
                waitScreenshot = true;
                kbIsScreening = false;
            }
            else if (kbIsRenaming == true)
            {
                needRename = true;
                kbIsRenaming = false;
            }

            // Full-screen pages end the pass here, so saving, timed notices, hideScreen and cursor
            // handling wait until no such page is showing.
            if (skipFlag)
            {
                return;
            }

            if (loadContent == -1 && contentLoaded == false)
            {
                showBottomBar = true;
            }
            else
            {
                // Nothing below runs until the timeline manager reports it is initialized; until
                // then only the system loading message is drawn.
                if (timelineManagerFunctionsReference.initialized == true)
                {
                    contentLoaded = true;

                    // The store opens on load when loadStore is 1, and the stored preference is
                    // reset to 0.
                    if (loadStore == 1)
                    {
                        storeFlag = true;
                        PlayerPrefs.SetInt("_loadStore", 0);
                    }

                    // Passes initReposition once and then clears it, so only the first initialized
                    // pass uses it.
                    reposition(initReposition);
                    initReposition = false;

                    if (refMan.telestrater().telestraterIsActive())
                    {
                        GUI.DrawTexture(refMan.telestrater().texturePosition, refMan.telestrater().getTex());
                    }

                    // The screenshot notice is cleared on the first pass at least 3.5 s after
                    // screenshotMessageTime. For example, a start time of 10.0 clears at 13.5 or
                    // later, followed by an asset unload and a GC.
                    if (mainScriptReference.readyForGUI &&
                         screenshotMessage)
                    {
                        if (Time.time - screenshotMessageTime < 3.5f &&
                              Time.time - screenshotMessageTime > 0.5f)
                        {
                            //DO NOTHING
                        }
                        else if (Time.time - screenshotMessageTime >= 3.5f)
                        {
                            screenshotMessage = false;
                            emailScreenshot = false;
                            Resources.UnloadUnusedAssets();
                            System.GC.Collect();
                        }
                    }

                    //RENDERING EMAIL CONFIRMATION OR SAVE CONFIRMATION
                    if (savedMessage)
                    {
                        // The saved notice is visible from 0.5 s to 3.5 s after savedMessageTime.
                        // Unlike the screenshot timer, it is also cleared at or before 0.5 s when
                        // the later check matches.
                        if (Time.time - savedMessageTime < 3.5f &&
                               Time.time - savedMessageTime > 0.5f)
                        {
                            // On the first pass in the window, the joystick and wheel that were
                            // hidden for the capture are switched back on.
                            if (resetJoystick)
                            {
                                resetJoystick = false;
                                mainScriptReference.joystick.renderer.enabled = true;
                                mainScriptReference.wheel.guiTexture.enabled = true;
                            }

                            Vector2 sizingBox = new Vector2();

                            string tempSavedString;

                            tempSavedString = "View saved to My Views.";
                            // The box is sized from the text in the addedObject style and anchored
                            // to the right edge above the bottom bar. For example, a 160 x 18 size
                            // gives x = width - 170 and height 36.
                            sizingBox = GUI.skin.GetStyle("addedObject").CalcSize(new GUIContent(tempSavedString));

                            if (!emailScreenshot)
                            {
                                GUI.Box(new Rect(Screen.width - (sizingBox.x + 10),
                                                  Screen.height - (bottomBarHeight + sizingBox.y + 16),
                                                    sizingBox.x + 10,
                                                     sizingBox.y * 2),
                                                      tempSavedString, "addedObject");
                            }
                            else
                            {
                                // When the capture was made for e-mail, the saved notice is
                                // dropped instead of shown.
                                savedMessage = false;
                            }
                        }
                        else if (Time.time - savedMessageTime >= 3.5f)
                        {
                            savedMessage = false;
                            Resources.UnloadUnusedAssets();
                            System.GC.Collect();
                        }
                    }

                    // In MAX mode at most one side panel is drawn, in this order of priority:
                    // tools, definition, landmark table, info, drawing, screenshot, search.
                    if (screenMode == "MAX")
                    {
                        if (toolsFlag)
                        {
                            displayTools(toolsRect);
                        }
                        else if (definitionFlag)
                        {
                            calculateDefinitionSize();
                            definitionRect = GUI.Window(0, definitionRect, displayDefinition, string.Empty, "noBG");
                        }
                        else if (landmarkFlag &&
                                !refMan.quizManager().isQuizInProgress())
                        {
                            calculateTableDataSize();
                            tableDataRect = GUI.Window(0, tableDataRect, displayTableData, string.Empty, "noBG");
                        }
                        else if (infoFlag)
                        {
                            calculateInfoSize();
                            infoRect = GUI.Window(0, infoRect, windowId => drawActionInfo(windowId), string.Empty, "noBG");
                        }
                        else if (drawFlag)
                        {
                            if (!tookScreenshot && !screenshotMessage)
                            {
                                // Each pass, the draw bubble and the bottom bar are registered as
                                // areas the telestrator should not draw on, before the bubble is
                                // drawn. This is skipped while a screenshot is being taken or
                                // announced.
                                referenceManager.telestrater().updateOffLimitZone("drawBubble", drawRect);
                                referenceManager.telestrater().updateOffLimitZone("bottomBar", new Rect(0, Screen.height - bottomBarHeight, Screen.width, bottomBarHeight));

                                displayDraw(drawRect);
                            }
                        }
                        else if (screenshotFlag)
                        {
                            displayScreenshot(screenshotRect);
                        }
                        else if (searchFlag)
                        {
                            displaySearchType(searchTypeRect);
                        }
                    }

                    // Blocking notice drawn over the view until OK is clicked.
                    if (tooManySavedFlag)
                    {
                        GUI.Box(new Rect(Screen.width / 2 - 150, Screen.height / 2 - 100, 300, 100), string.Empty, "borderBox");
                        GUI.Label(new Rect(Screen.width / 2 - 150 + 6, Screen.height / 2 - 90, 290, 100), "Maximum number of saved views has been reached. Please go to My Views and delete one or more views in order to save additional views.", "resultsText");

                        if (GUI.Button(new Rect(Screen.width / 2 - 54, Screen.height / 2 - 43, 108, 32), "OK"))
                        {
                            tooManySavedFlag = false;
                        }
                    }

                    // Handles the request set by the Save View OK button. The view is named from
                    // the dialog and records whether landmark maps are on.
                    if (needScreenshot)
                    {
                        string screenshotUsed = string.Empty;
                        // A screenshot name is passed only when exactly one object is isolated,
                        // and it is that object's name.
                        if (selectionFunctionsReference.lastSelectedObject != null && 
                            visibilityFunctionsReference.isOnlyOneObjectVisible)
                        {
                            screenshotUsed = selectionFunctionsReference.lastSelectedObject.name;
                        }

                        viewSaverReference.StartCoroutine(viewSaverReference.makeNewView(viewNameString, referenceManager.textureSwapper().usingAltTextures, screenshotUsed));

                        savedMessage = true;
                        resetJoystick = true;
                        savedMessageTime = Time.time;
                        // addedViewDisplay is read from the view saver at the moment the coroutine
                        // is started. needScreenshot is then cleared so the save starts once.
                        addedViewDisplay = viewSaverReference.addedName;
                        needScreenshot = false;
                    }   

                    // An object "added" notice takes precedence: it clears the view notice and its
                    // timer, and the gender notice.
                    if (addedDisplay != string.Empty)
                    {
                        addedViewDisplay = string.Empty;
                        addedGenderDisplay = string.Empty;
                        viewSaverReference.addedTime = 0;
                    }
                    else if (addedViewDisplay != string.Empty)
                    {
                        addedGenderDisplay = string.Empty;
                    }

                    // addedViewTime is copied from viewSaverReference.addedTime until a view
                    // notice exists, then timed from that copy for 3 s.
                    if (addedViewDisplay != string.Empty && addedViewTime != 0)
                    {
                        if (Time.time - addedViewTime < 3)
                        {
                            // The first pass within the 3 s consumes waitScreenshot. Later passes
                            // may turn the GUI and joystick back on, provided the spinner
                            // preference is 0 and the GUI is not ready yet.
                            if (waitScreenshot == true)
                            {
                                waitScreenshot = false;
                            }
                            else
                            {
                                if ((PlayerPrefs.GetInt("_vb_showSpinner") == 0) && mainScriptReference.readyForGUI == false)
                                {
                                    mainScriptReference.readyForGUI = true;
                                    mainScriptReference.joystick.renderer.enabled = true;
                                    mainScriptReference.wheel.guiTexture.enabled = true;
                                }
                            }
                        }
                        else
                        {
                            // After 3 s the view notice and the saver's time are reset, followed
                            // by an asset unload and a GC.
                            addedViewDisplay = string.Empty;
                            viewSaverReference.addedTime = 0;
                            Resources.UnloadUnusedAssets();
                            System.GC.Collect();
                        }
                    }
                    else
                    {
                        addedViewTime = viewSaverReference.addedTime;
                    }

                    // The object "added" notice shows for 3 s after addedTime and is then cleared.
                    if (addedDisplay != string.Empty)
                    {
                        if (Time.time - addedTime < 3)
                        {
                            displayAddedInfo(addedDisplay, string.Empty);
                        }
                        else
                        {
                            addedDisplay = string.Empty;
                        }
                    }

                    if (showSearch)
                    {
                        displaySearchingItems();
                    }


                    // genderChanged is cleared only once the gradient background is gone.
                    if (genderChanged &&
                        _showGradientBackground == false)
                    {
                        genderChanged = false;
                    }
                }
                else
                {
                    // The system loading text is centred within loadingWidth, with its 65 px label
                    // 70 px above loadingHeight.
                    guiTextMessageWidth = (int)GUI.skin.GetStyle("loadingText").CalcSize(new GUIContent(systemLoadingBarReference.guiTextMessage)).x;
                    GUI.Label(new Rect((loadingWidth - guiTextMessageWidth) / 2, loadingHeight - 65 - 5, guiTextMessageWidth, 65), systemLoadingBarReference.guiTextMessage, "loadingText");
                }
            }

            // With the _launchMovie preference at 1, the white cover stays. At -2 it is drawn for
            // this pass and then reset. Any other value resets it at once.
            if (hideScreen)
            {
                if (PlayerPrefs.GetInt("_launchMovie") == 1)
                {
                    GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "whiteBox");
                }
                else if (PlayerPrefs.GetInt("_launchMovie") == -2)
                {
                    GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "whiteBox");
                    PlayerPrefs.SetInt("_launchMovie", 0);
                    hideScreen = false;
                }
                else
                {
                    PlayerPrefs.SetInt("_launchMovie", 0);
                    hideScreen = false;
                }
            }

            // tipShowing is cleared at the end of every pass that gets here, so it only affects
            // controls drawn earlier in the pass in which it was set.
            if (tipShowing)
            {
                tipShowing = false;
            }

            // While the telestrator is active with a custom cursor, the system cursor is hidden
            // and the marker or eraser image is drawn at the mouse. Y is flipped because
            // Input.mousePosition starts at the bottom and GUI at the top. The white image is used
            // unless the background is white.
            if (referenceManager.telestrater().telestraterIsActive())
            {
                if (referenceManager.telestrater().isUsingMarker() &&
                    referenceManager.telestrater().showCustomCursor == boolTrue)
                {
                    Screen.showCursor = false;
                    // The offsets place the 19 x 21 marker image at -9, -10 from the pointer; the
                    // eraser below uses a 19 x 13 image at -9, -6.
                    GUI.Box(new Rect(Input.mousePosition.x - 9, 
                                      Screen.height - Input.mousePosition.y - 10, 
                                       19, 21), 
                                        Resources.Load("textures/cursor_marker_" + ((refMan.main_VB().mainCamera.camera.backgroundColor != Color.white) ? "white" : "black")) as Texture, 
                                         "noBG");
                }
                else if (referenceManager.telestrater().isUsingEraser() &&
                         referenceManager.telestrater().showCustomCursor == boolTrue)
                {
                    Screen.showCursor = false;
                    GUI.Box(new Rect(Input.mousePosition.x - 9, 
                                      Screen.height - Input.mousePosition.y - 6,
                                       19, 13), 
                                        Resources.Load("textures/cursor_erase_" + ((refMan.main_VB().mainCamera.camera.backgroundColor != Color.white) ? "white" : "black")) as Texture, 
                                         "noBG");
                }
                else
                {
                    // The system cursor is shown again when neither tool uses a custom cursor.
                    // When the telestrator is inactive, the cursor setting is left as it is.
                    Screen.showCursor = true;
                }
            }
        } 
    }
}
