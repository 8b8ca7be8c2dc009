/*
 * Draws part of the immediate-mode menu for browsing anatomy quickviews: a rotated strip of five
 * region tabs, the thumbnail grid of the chosen region, a tools popup of visibility and landmark
 * actions, and a column of link thumbnails that load related views. The methods read and write
 * shared guiMenu fields such as quickviewsSelection, lastQuickviewsSelection, quickviewsShortName
 * and the panel flags. A tab click, a link click or a tool button therefore changes what the next
 * GUI pass draws. GUI.enabled, GUI.skin and GUI.matrix are global Unity GUI state, so the methods
 * mostly set them back before returning. calculateTableDataSize measures the landmark table text
 * with the current skin and stores tableDataRect, which drawLinks reads to ignore clicks that fall
 * on the table.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public partial class guiMenu : MonoBehaviour
{
    #region Nav Menus

    /// <summary>
    /// Draws the five region tabs as one vertical strip along the left edge of the area between the
    /// top and bottom bars. The buttons are laid out as a horizontal row, and the GUI matrix is
    /// rotated 270 degrees so the row stands on end. Clicking a tab hands its key to
    /// switchQuickviews.
    /// </summary>
    public virtual void QuickviewTabs()
    {
        // While any overlay (more, contact, store, help or a tip) is open, the tabs are drawn but
        // cannot be clicked; the same condition turns GUI back on at the end.
        if (moreFlag || contactFlag || storeFlag || helpFlag || tipShowing) GUI.enabled = false;//disable dat (tabs)

        float left = 0;
        float top = topBarHeight;
        // Each tab gets a fifth of the usable height after 8 pixels are taken for the four 2-pixel
        // gaps. For example, if the space between the bars is 508, each tab is (508 - 8) / 5 = 100
        // long, and 5 * 100 + 4 * 2 fills the 508 exactly.
        float width = ((Screen.height - bottomBarHeight - topBarHeight) - 8) / 5;
        float height = 28.0f;

        // The pivot sits one tab height in from the left and 2.5 tab lengths below the top bar,
        // halfway down the strip, so rotating around it turns the row into a column over the
        // strip.
        Vector2 pivotPoint;
        pivotPoint = new Vector2(0, 0);
        pivotPoint.x = height;
        pivotPoint.y = top + (width * 2.5f);

        // Saved so the rotation below can be undone; otherwise GUI drawn after this method would
        // be rotated too.
        Matrix4x4 guiMatrix = GUI.matrix;

        // The row starts two and a half tab-plus-gap lengths left of the pivot, so it is roughly
        // centred on it before rotation. With width 100 this gives -(102 * 2.5) + 28 - 3 = -230.
        float tempLeft = (width + 2) * 2.5f * -1f + pivotPoint.x - 3;
        // The vertical offset from the pivot becomes a horizontal one after rotation, which places
        // the tabs a few pixels in from the left edge.
        float tempTop = 7 + (pivotPoint.y - height);

        // Background panel for the strip, drawn before the rotation so it stays upright and spans
        // quickviewsTabWidth by the full height between the bars.
        GUI.Box(new Rect(0, topBarHeight, quickviewsTabWidth, (Screen.height - topBarHeight - bottomBarHeight)), string.Empty, "RegionBg");

        // Everything drawn from here until GUI.matrix is restored turns 270 degrees about the
        // pivot. Buttons laid out left to right therefore appear bottom to top: the first tab ends
        // up lowest and Skull highest.
        GUIUtility.RotateAroundPivot(270.0f, pivotPoint);

		// Shorter labels are used below 768 pixels of screen height, where the tabs are shorter
		// because their length follows the screen height.
		string tempString = "Pelvis/Lower Limb";
		if(Screen.height<768) tempString = "Pelvis/Limb";

		// A tab is white when it is the current selection, or when no grid is open and it was the
		// last region chosen. The region of the loaded view therefore stays marked after
		// quickviewsSelection is cleared.
		if (GUI.Button(new Rect(tempLeft, tempTop, width, height), tempString, (((quickviewsSelection == string.Empty && lastQuickviewsSelection == "lower-limb") || quickviewsSelection == "lower-limb") ? "tabWhite" : "tabBlack")))
        {
            switchQuickviews("lower-limb");
        }		
        // Each following tab moves one tab length plus a 2-pixel gap along the row.
        tempLeft += width + 2;

		tempString = "Shoulder/Upper Limb";
		if(Screen.height<768) tempString = "Shoulder/Limb";

        if (GUI.Button(new Rect(tempLeft, tempTop, width, height), tempString, (((quickviewsSelection == string.Empty && lastQuickviewsSelection == "upper-limb") || quickviewsSelection == "upper-limb") ? "tabWhite" : "tabBlack")))
        {
            switchQuickviews("upper-limb");
        }
   
        tempLeft += width + 2;
        if (GUI.Button(new Rect(tempLeft, tempTop, width, height), "Thoracic Cage", (((quickviewsSelection == string.Empty && lastQuickviewsSelection == "thoracic-cage") || quickviewsSelection == "thoracic-cage") ? "tabWhite" : "tabBlack")))
        {
            switchQuickviews("thoracic-cage");
        }
  
        tempLeft += width + 2;
        if (GUI.Button(new Rect(tempLeft, tempTop, width, height), "Vertebral Column", (((quickviewsSelection == string.Empty && lastQuickviewsSelection == "vertebral-column") || quickviewsSelection == "vertebral-column") ? "tabWhite" : "tabBlack")))
        {
            switchQuickviews("vertebral-column");
        }
 
        tempLeft += width + 2;
        if (GUI.Button(new Rect(tempLeft, tempTop, width, height), "Skull", (((quickviewsSelection == string.Empty && lastQuickviewsSelection == "skull") || quickviewsSelection == "skull") ? "tabWhite" : "tabBlack")))
        {
            switchQuickviews("skull");
        }

        // Puts back the unrotated matrix saved above.
        GUI.matrix = guiMatrix;

        if (moreFlag || contactFlag || storeFlag || helpFlag || tipShowing) GUI.enabled = true;//enable dat (tabs)
    }

	/// <summary>
	/// Shows the thumbnail grid for the selected region, or the custom thumbnails when the
	/// selection is "custom"; nothing is drawn while quickviewsSelection is empty.
	/// </summary>
	public virtual void displayQuickviews()
	{
        // The dark skin is loaded while the gradient background is shown. GUI.skin is set to
        // vbSkin at the end, whatever skin was active on entry.
        if(_showGradientBackground)
        {
            GUI.skin = (GUISkin)(Resources.Load("VB_GUISkin_dark"));
        }

        string name = string.Empty;
		string mags = string.Empty;
		
		name = "_land";

        string temp = string.Empty;
        temp = "standard";
       
        if(skinMode=="DARK") mags = "_dark";
        else mags = string.Empty;

        if (quickviewsSelection != string.Empty)
        {
            // Thumbnails are drawn disabled while a tip is open, and GUI is turned back on under
            // the same condition.
            if (tipShowing) GUI.enabled = false;

            // viewHash maps a region key such as "skull" to its list of quickviewsObject entries,
            // which showThumbs draws.
            if (quickviewsSelection != "custom")
                showThumbs(viewHash[quickviewsSelection] as List<quickviewsObject>);
            else showCustomThumbs();

            if (tipShowing) GUI.enabled = true;
           
        }

        GUI.skin = vbSkin;
    }
    #endregion

    #region Quickviews

	/// <summary>
	/// Draws the tools popup inside drawRegion. Because of BeginGroup, the button rectangles are
	/// relative to the region. Every action closes the popup by clearing toolsFlag.
	/// </summary>
	public virtual void displayTools(Rect drawRegion)
	{
        bool _useAltTextures = true;
        string temp = null;
        string mags = null;
        temp = "standard";
        // Picks the dark variant of the background texture when skinMode is DARK, giving
        // popups/standard/actions_dark rather than popups/standard/actions.
        if (skinMode == "DARK")
            mags = "_dark";
        else mags = string.Empty;
        {
            GUI.Box(drawRegion, (Texture)Resources.Load((("popups/") + temp) + "/actions" + mags));
        }
        GUI.BeginGroup(drawRegion);
        // The field value is kept in a local so the popup can draw with VB_GUISkin and then put
        // the usual skin back at the end.
        GUISkin vbSkin = this.vbSkin;
        {
            GUISkin guiSkin = ((GUISkin)(Resources.Load("VB_GUISkin")));
            GUI.skin = guiSkin;
        }
        // Show All, Fade Others and Hide Others are disabled while only one object is visible.
        if (visibilityFunctionsReference.isOnlyOneObjectVisible)
            GUI.enabled = false;
        // Each action has a labelled button plus a slightly larger borderless noBG button over it,
        // so a click on either counts. Because || short-circuits, the second button is not
        // processed on a frame when the first one fires.
        if (GUI.Button(new Rect(16, 43, 109, 23), "Show All") || GUI.Button(new Rect(16, 39, 108, 32), string.Empty, "noBG"))
        {
            // The stored bounds are reset to zero-size boxes at the origin before everything is
            // shown.
            mainScriptReference.oldBounds = new Bounds(Vector3.zero, Vector3.zero);
            mainScriptReference.oldPosBounds = new Bounds(Vector3.zero, Vector3.zero);
            guiFunctionsReference.showAllActive("unity");
            toolsFlag = false;
        }
        if (GUI.Button(new Rect(154, 43, 109, 23), "Fade Others") || GUI.Button(new Rect(154, 39, 108, 32), string.Empty, "noBG"))
        {
            guiFunctionsReference.transparentOthers("unity");
            toolsFlag = false;
        }
        if (GUI.Button(new Rect(292, 43, 109, 23), "Hide Others") || GUI.Button(new Rect(292, 39, 108, 32), string.Empty, "noBG"))
        {
            guiFunctionsReference.hideOthers("unity");
            toolsFlag = false;
        }
        if (visibilityFunctionsReference.isOnlyOneObjectVisible)
            GUI.enabled = true;
        // The landmark toggle is disabled in cross-section views and whenever
        // disableLandmarksButton is set.
        if (crossSectionDisableButtons || disableLandmarksButton)
            GUI.enabled = false;
        // usingAltTextures decides the label. When it is true, the button reads Landmarks Off and
        // calls swapMaps(false); otherwise it reads Landmarks On and calls swapMaps(true).
        if (referenceManager.textureSwapper().usingAltTextures == _useAltTextures)
        {
            if (GUI.Button(new Rect(16, 79, 109, 23), "Landmarks Off") || GUI.Button(new Rect(16, 75, 108, 32), string.Empty, "noBG"))
            {
                referenceManager.textureSwapper().swapMaps(false);
                toolsFlag = false;
            }
        }
        else
        {
            if (GUI.Button(new Rect(16, 79, 109, 23), "Landmarks On") || GUI.Button(new Rect(16, 75, 108, 32), string.Empty, "noBG"))
            {
                referenceManager.textureSwapper().swapMaps(true);
                toolsFlag = false;
            }
        }
        if (crossSectionDisableButtons || disableLandmarksButton)
            GUI.enabled = true;
        // Previous View is disabled only when one object is visible and oneObjectFromStart is also
        // set.
        if (visibilityFunctionsReference.isOnlyOneObjectVisible && oneObjectFromStart)
            GUI.enabled = false;
        // Previous View turns landmarks off, resets the scene through resetAll, clears the
        // temporary quickview name and the stored bounds, and drops the frontal sinus exception
        // flag.
        if (GUI.Button(new Rect(154, 79, 109, 23), "Previous View") || GUI.Button(new Rect(154, 75, 108, 32), string.Empty, "noBG"))
        {
            referenceManager.textureSwapper().swapMaps(false);
            landmarkFlag = false;
            guiFunctionsReference.resetAll("unity");
            quickviewsTempName = string.Empty;
            mainScriptReference.oldBounds = new Bounds(Vector3.zero, Vector3.zero);
            mainScriptReference.oldPosBounds = new Bounds(Vector3.zero, Vector3.zero);
            toolsFlag = false;
            frontalSinusException = false;
        }


        if (visibilityFunctionsReference.isOnlyOneObjectVisible && oneObjectFromStart)
            GUI.enabled = true;
        // Close button near the top right of the group; toggleButtons receives an empty string.
        if (GUI.Button(new Rect(361, 2.5f, 42f, 25f), string.Empty, "BlackDone"))
            toggleButtons(string.Empty);
        // Restores the skin held in the local before the group ends.
        GUI.skin = vbSkin;
        GUI.EndGroup();
    }

	/// <summary>
	/// Draws a column of link thumbnails starting at pos, each of which loads a related quickview
	/// when clicked. Links come from systemLoadingBarReference, keyed by a category and the short
	/// name of the loaded view. If no link exists for that pair, the method returns without
	/// drawing.
	/// </summary>
	public virtual void drawLinks(Vector2 pos)
    {
		List<linkObject> linksArray = null;
		// In the joints view or while animation mode is on, links are looked up under "joints";
		// otherwise they are looked up under the region of the last loaded view.
		if (jointsQuickview || (refMan.animationMan().animationModeIsOn()))
		{
			if (!systemLoadingBarReference.linkExists("joints", quickviewsShortName))
				return;
            linksArray = systemLoadingBarReference.getLinks("joints", quickviewsShortName);		
		}
		else
		{
			if (!systemLoadingBarReference.linkExists(lastQuickviewsSelection, quickviewsShortName))
                return;
			linksArray = systemLoadingBarReference.getLinks(lastQuickviewsSelection, quickviewsShortName);  		
        }

        float yPos = pos.y;
        // Sizes scale with screen height capped at 768 and divided by standardHeight, so the
        // thumbnails stop growing above 768 pixels. Before scaling, each thumbnail is 72 wide and
        // 100 tall.
        float width = 72 * Mathf.Min(768.0f, Screen.height) / standardHeight;
		// Thumbnails are drawn disabled while search results or an overlay are showing; the wider
		// check after the loop turns GUI back on.
		if(showSearchResults || storeFlag || contactFlag || helpFlag || tipShowing) GUI.enabled = false;

        int num = 0;

        foreach (linkObject link in linksArray)
        {
            // The texture path is quickviews/, then black/ when the camera background is black,
            // then standard/, the section, _thumb_ and a two-digit number. For example, the third
            // skull entry on a non-black background gives quickviews/standard/skull_thumb_03.
            string texName = ("quickviews/" + (refMan.main_VB().mainCamera.camera.backgroundColor == Color.black ? "black/" : string.Empty));
            
            texName += "standard/";

            texName += link.section + "_thumb_";

            quickviewsObject quickviewItem = null;
            string quickviewLabel = string.Empty;

            // Plain joint links, whose target lacks "action", are numbered by the target's
            // position in the joints list counting from 7. The first entry is 07 and the sixth is
            // 12; 01 to 06 belong to the joint-type action links below.
            if (link.section == "joints" && link.target.IndexOf("action") == -1)
            {
                string temp = null;

                int jointNum = 6;

                foreach (quickviewsObject obj in viewHash[link.section] as List<quickviewsObject>)
                {
                    quickviewItem = obj;
                    // The counter rises before the name test, so on a match it holds the item's
                    // position plus 6. If no name matches, the loop ends holding the last item and
                    // its number.
                    jointNum++;
                    if (quickviewItem.shortName == link.target.Trim())
                    {
                        break;
                    }
                }

                if (jointNum < 10 ) temp = ("0" + jointNum);
                else temp = (string.Empty + jointNum);

                texName += temp;

                quickviewLabel = link.target;
            }
            else if (link.section == "joints")
            {
                // Action links are matched by a joint-type keyword in the target. IndexOf > 0
                // ignores a keyword at the very start of the target, and a target with none of
                // these keywords gets no number and an empty label.
                if (link.target.IndexOf("ballsocket") > 0)
                {
                    texName += "01";
                    quickviewLabel = "Ball and Socket Joints";
                }
                else if (link.target.IndexOf("ellipsoid") > 0)
                {
                    texName += "02";
                    quickviewLabel = "Condyloid";
                }
                else if (link.target.IndexOf("gliding") > 0)
                {
                    texName += "03";
                    quickviewLabel = "Gliding Joints";
                }
                else if (link.target.IndexOf("hinge") > 0)
                {
                    texName += "04";
                    quickviewLabel = "Hinge Joints";
                }
                else if (link.target.IndexOf("pivot") > 0)
                {
                    texName += "05";
                    quickviewLabel = "Pivot Joints";
                }
                else if (link.target.IndexOf("saddle") > 0)
                {
                    texName += "06";
                    quickviewLabel = "Saddle Joints";
                }
            }
            else
            {
                // Other sections number entries from 1 by their position in the section's list,
                // pad to two digits, and use the matched item's short name as the label. If
                // nothing matches, the last item and its position are used.
                num = 0;
                foreach (quickviewsObject obj in viewHash[link.section] as List<quickviewsObject>)
                {
                    quickviewItem = obj;
                    num++;
                    if (quickviewItem.shortName.Trim() == link.target.Trim())
                    {
                        break;
                    }
                }
                                
                if (num < 10)
                    texName += "0";

                texName += num;

                quickviewLabel = quickviewItem.shortName;
            }

			// Below 768 pixels, long single-word labels are split with a hyphen and a space so
			// they can wrap in the narrower thumbnail; two of them are split only below 750 and
			// 720.
			if(Screen.height<768)
			{
				if(quickviewLabel == "Radiocarpal") quickviewLabel = "Radio- carpal";
				if(quickviewLabel == "Intervertebral") quickviewLabel = "Inter- vertebral";
				if(quickviewLabel == "Atlantoaxial" && Screen.height<750) quickviewLabel = "Atlanto- axial";
				if(quickviewLabel == "Radioulnar" && Screen.height<720) quickviewLabel = "Radio- ulnar";
			}

            if (GUI.Button(new Rect(pos.x, yPos, width, (100 * Mathf.Min(768.0f, Screen.height) / standardHeight)), new GUIContent(quickviewLabel, (Texture)Resources.Load(texName)), "linkThumb"))
            {
                bool onlyUIButton = true;
                // Input.mousePosition counts y from the bottom of the screen, so y is flipped to
                // GUI coordinates before comparing it with the panel rectangles.
                Vector2 mousePosition = (Vector2)Input.mousePosition;
                mousePosition.y = Screen.height - mousePosition.y;
                // If an open definition, landmark table, info or more panel lies at or above the
                // clicked point, the click is left to that panel and no view is loaded.
                if (definitionFlag && mousePosition.y >= definitionRect.y)
                    onlyUIButton = false;
                if (landmarkFlag && mousePosition.y >= tableDataRect.y)
                    onlyUIButton = false;
                if (infoFlag && mousePosition.y >= infoRect.y)
                    onlyUIButton = false;
                if (moreFlag && mousePosition.y >= moreRect.y)
                    onlyUIButton = false;

                if (onlyUIButton)
                {
                    // Clears selection, landmark, cross-section and one-object state from the
                    // current view before the next one is loaded.
                    infoFlag = false;
                    landmarkFlag = false;
                    mainScriptReference.shiftDown = false;
                    crossSectionDisableButtons = false;
                    disableLandmarksButton = false;
                    quickviewsTempName = string.Empty;
                    frontalSinusException = false;
                    selectionFunctionsReference.deselectAll("placeholder");
                    referenceManager.textureSwapper().swapMaps(false);
                    visibilityFunctionsReference.isOnlyOneObjectVisible = false;

                    // A loaded animation is paused and unloaded before switching.
                    if (refMan.animationMan().animationModeIsOn())
                    {
                        refMan.animationMan().pauseAnimation();
                        refMan.animationMan().unloadAnimation();
                    }

                    if (quickviewItem == null)
                        isExceptionView = false;
                    else isExceptionView = quickviewItem.exception;

                    // Unloads assets that are no longer referenced and forces a garbage collection
                    // before the next view loads.
                    Resources.UnloadUnusedAssets();
                    System.GC.Collect();

                    // prevent clicks when inside of tips as a result of closing them with a click != ESC			
                    if (!PlayerPrefs.HasKey("_insideTip") || PlayerPrefs.GetInt("_insideTip") == 0) tipShowing = true;

                    // num was counted from 1 in the general branch above. Decrementing it gives a
                    // zero-based index, so num == 1 is the second cross-section entry. The joint
                    // branches neither update num nor read it after this.
                    num--;

                    if (link.section == "joints" && link.target.IndexOf("action") == -1)
                        jointsQuickview = true;
                    else jointsQuickview = false;

                    // The second cross-section entry opens as an action view of its system. Other
                    // entries load like any quickview, and the fourth and fifth (num 3 and 4) also
                    // disable the cross-section buttons.
                    if (link.section == "cross-section")
                    {
                        if (num == 1)
                        {
                            _showGradientBackground = false;
                            loadActionView(quickviewItem.system);
                            crossSectionDisableButtons = true;
                            disableLandmarksButton = true;
                                                      
                            reposition(true);
                        }
                        else
                        {
                            // Loads the view: copies its scale and timeline, starts the timeline
                            // coroutine, and stores its region and names, which drawLinks uses to
                            // find links on the next pass. quickviewsSelection is then cleared so
                            // the grid closes.
                            quickviewsScale = quickviewItem.originalSize;
                            quickviewsTimeline = quickviewItem.timeline;
                            timelineManagerFunctionsReference.StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));

                            lastQuickviewsSelection = link.section;

                            quickviewsFullName = quickviewItem.fullName;
                            quickviewsShortName = quickviewItem.shortName;

                            if (num == 3 || num == 4) crossSectionDisableButtons = true;

                            quickviewsSelection = string.Empty;
                            showLogo = true;

                            if (thumbTexArray != null)
                                thumbTexArray.Clear();
                            thumbTexArray = null;
                            lastImagePath = string.Empty;//_05_20_2011
                            _showGradientBackground = false;
                            reposition(true);
                        }
                    }

                    else if (link.section == "joints" && link.target.IndexOf("action") > -1)
                    {
                        // Joint action links load the target as an action view, open the info
                        // panel and set showActionsForBottomBar.
                        loadActionView(link.target);

                        reposition(true);
                        infoFlag = true;
                        showActionsForBottomBar = true;
                    }
                    else
                    {
                        // General case, with the same loading steps as the ordinary cross-section
                        // entries, after clearing showActionsForBottomBar.
                        showActionsForBottomBar = false;
                        quickviewsScale = quickviewItem.originalSize;
                        quickviewsTimeline = quickviewItem.timeline;
                        timelineManagerFunctionsReference.StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));

                        lastQuickviewsSelection = link.section;

                        quickviewsFullName = quickviewItem.fullName;
                        quickviewsShortName = quickviewItem.shortName;

                        quickviewsSelection = string.Empty;
                        showLogo = true;

                        if (thumbTexArray != null) thumbTexArray.Clear();
                        thumbTexArray = null;
                        lastImagePath = string.Empty;//_05_20_2011
                        _showGradientBackground = false;

                        reposition(true);
                    }
                }

            }
            // Each thumbnail advances 110 scaled pixels, leaving a scaled 10-pixel gap below the
            // 100-pixel button.
            yPos += 110 * Mathf.Min(768.0f, Screen.height) / standardHeight;
        }

        // Turns GUI back on if any panel or overlay flag is set, which is a wider set than the one
        // that disabled it above.
        if (showSearchResults || moreFlag || storeFlag || contactFlag || helpFlag || tipShowing || definitionFlag || landmarkFlag || infoFlag) GUI.enabled = true;
	}
    #endregion

	#region landmarkdata

	/// <summary>
	/// Works out the height of the landmark table for the current view and stores it in
	/// tableDataScrollHeight and tableDataRect. Text is measured with GUI.skin styles, so the
	/// result depends on the skin active at the call.
	/// </summary>
	public virtual void calculateTableDataSize()
	{
        GameObject first = referenceManager.visibilityFunctions().getFirstVisibleObject();
        string idCheck, id, engId = null;
        // The table is keyed by the ID of the unchopped object. A coronal or sagittal suffix found
        // after position 0 is cut off along with the character before it, so abc_coronal becomes
        // abc and the cut views share the whole object's table.
        GameObject tempObj = visibilityFunctionsReference.getUnchoppedObject();
        idCheck = visibilityFunctionsReference.getObjectIDFromName(tempObj.name);

        string requick = string.Empty;
        if (idCheck.IndexOf("coronal") > 0)
        {
            idCheck = idCheck.Substring(0, idCheck.IndexOf("coronal") - 1);
            requick = "_coronal";
        }

        if (idCheck.IndexOf("sagittal") > 0)
        {
            idCheck = idCheck.Substring(0, idCheck.IndexOf("sagittal") - 1);
            requick = "_sagittal";
        }

        TableDataObject tObject1 = systemLoadingBarReference.getTableData(idCheck);
        TableDataRecord tableDataRecord = null;

        string regulatedName;

        // Without table data, the name falls back to the first visible object's name up to its
        // '#', or to empty when nothing is visible.
        if (tObject1 != null)
            regulatedName = tObject1.name;
        else regulatedName = (first != null) ? first.name.Substring(0, first.name.IndexOf("#")) : string.Empty;

        string tString, eng, definition;

        // With a selection, its ID, cut the same way, chooses the record and the row to highlight;
        // without one, the table's own name and text are used.
        if (selectionFunctionsReference.lastSelectedObject != null)
        {
           
            string selName = selectionFunctionsReference.lastSelectedObject.name;
            id = visibilityFunctionsReference.getObjectIDFromName(selName);

            if (id.IndexOf("coronal") > 0)
            {
                id = id.Substring(0, id.IndexOf("coronal") - 1);
                requick = "_coronal";
            }

            if (id.IndexOf("sagittal") > 0)
            {
                id = id.Substring(0, id.IndexOf("sagittal") - 1);
                requick = "_sagittal";
            }

            tableDataRecord = systemLoadingBarReference.getTableRecord(idCheck, id);            

                       
            if (tableDataRecord == null)
            {
                eng = regulatedName;
                tString = tObject1 == null ? "No definition available." : tObject1.text;
            }
            else
            {
                eng = tableDataRecord.name;
                tString = tableDataRecord.text;
            }
        }
        else
        {
            id = idCheck;
            
            engId = regulatedName;

            eng = engId;
            tString = tObject1 == null ? "No definition available." : tObject1.text;
            
        }
        
        definition = systemLoadingBarReference.definitionsHash[idCheck] as string;
                      
       int width = 0, height = 0;
        float left = 0, left2 = 0, varHeight = 0, lineHeight = 0, currHeight = 0;		
        
        {
            // The table spans the screen width, minus the tab strip except in the joints,
            // study-by-bone and index views. Its height is at most a third of the space between
            // the bars.
            width = (Screen.width - (!(jointsQuickview || studyByBoneQuickview || indexQuickview) ? quickviewsTabWidth : 0));
            height = (Screen.height - bottomBarHeight - topBarHeight) / 3;
            left = (!(jointsQuickview || studyByBoneQuickview || indexQuickview) ? quickviewsTabWidth : 0);
        }

        // The height stays 0 when no object is visible.
        tableDataScrollHeight = 0;
       
        if (first != null)
        {
            eng = eng.Replace("[", "(");
            eng = eng.Replace("]", ")");

            // Starts with 20 pixels of padding; each row then adds its measured height plus 20.
            int scrollHeight = 20;
            if (tObject1 != null)
            {
                // Each row is measured as a numbered title on the left with its text wrapped in
                // the remaining width. The row whose ID matches the selection uses the highlighted
                // styles, which may measure differently.
                for (int i = 0; i < tObject1.tableData.Count; i++)
                {
                    //check for highlight
                    Vector2 titleSize = GUI.skin.GetStyle(((tObject1.tableData[i].ID == id) ? "landmarkTextHighlighted" : "landmarkText")).CalcSize(new GUIContent(((i + 1) + ".  ") + tObject1.tableData[i].name));

                    // lineHeight starts as the title height and grows with each wrapped line of
                    // the row's text.
                    lineHeight = (int)titleSize.y;

                    // currHeight serves here as a horizontal offset: 10 plus the title width plus
                    // 8 is where the first text line starts, and varHeight keeps that value. left2
                    // is the indent for wrapped lines: the measured width of spaces and a dot, two
                    // spaces wider from row 10 on, plus 7.
                    currHeight = 10;
                    left2 = GUI.skin.GetStyle((tObject1.tableData[i].ID == id) ? "landmarkTextHighlighted" : "landmarkText").CalcSize(new GUIContent(((i < 9 ? string.Empty : "  ") + "     ."))).x + 7;
                    currHeight += titleSize.x + 8;
                    varHeight = currHeight;

                    //get current bodies def
                    string restOfText = tObject1.tableData[i].text.Trim();
                    //while there is some definition text left...
                    float newHeight = scrollHeight;

                    // Each pass either finds that all remaining text fits and stops, or removes
                    // one line or one fitting paragraph from the front of restOfText.
                    while (restOfText != string.Empty)
                    {
                        //check if segment fits in the available horizontal space
                        Vector2 articleSize = GUI.skin.GetStyle((tObject1.tableData[i].ID == id) ? "landmarkSubtextHighlighted" : "landmarkSubtext").CalcSize(new GUIContent(restOfText));
                        // Text that fits, or a single word with no space to break at, ends the
                        // row. Each newline in it then adds half a line height; for example, two
                        // short paragraphs add articleSize.y / 2.
                        if (articleSize.x <= width - currHeight - 10 || restOfText.IndexOf(" ") < 0)
                        {
                            if (restOfText.IndexOf("\n") >= 0)
                            {
                                string[] tempArray = restOfText.Split("\n"[0]);
                                for (int n = 0; n < tempArray.Length; n++)
                                {
                                    if (n != tempArray.Length - 1)
                                    {                             
                                        currHeight = varHeight;
                                        newHeight += articleSize.y / 2;
                                        lineHeight = (int)(lineHeight + articleSize.y / 2);
                                    }
                                }
                            }
                            break;
                        }
                        else
                        {
                            //see if segment has paragraph breaks (\n)
                            
                            if (restOfText.IndexOf("\n") >= 0)
                            {
                                //yes

                                string[] tempLine = restOfText.Split("\n"[0]);

                                //chop text up if there are line breaks

                                Vector2 secondLoopSize = GUI.skin.GetStyle(((tObject1.tableData[i].ID == id) ? "landmarkSubtextHighlighted" : "landmarkSubtext")).CalcSize(new GUIContent(tempLine[0]));

                                // If the first paragraph fits, half a line is counted for the
                                // break and measuring continues with the paragraphs after it.
                                bool shortEnough = false;
                                if (secondLoopSize.x <= width - currHeight - 10 || tempLine[0].IndexOf(" ") < 0)
                                {
                                    shortEnough = true;
                                }

                                if (shortEnough)
                                {
                                    currHeight = varHeight;
                                    newHeight += secondLoopSize.y / 2;
                                    lineHeight = (int)(lineHeight + secondLoopSize.y / 2);
                                    restOfText = string.Empty;

                                    for (int t = 1; t < tempLine.Length; t++)
                                    {
                                        restOfText = restOfText + tempLine[t];
                                        if (t != tempLine.Length - 1)
                                            restOfText = restOfText + "\n";
                                    }
                                    restOfText = restOfText.Trim();
                                }
                                else
                                {
                                    //not short enough

                                    string wordBlock = string.Empty;
                                    // If the first paragraph is too wide, words are gathered until
                                    // the next would overflow. That word starts the new first
                                    // paragraph with the remaining words after it, one full line
                                    // is added, and the indent becomes left2.
                                    string[] tempChoppedLine = tempLine[0].Split(" "[0]);
                                    bool wordblockFull = false;
                                    for (int t = 0; t < tempChoppedLine.Length; t++)
                                    {
                                        if (wordblockFull)
                                        {
                                            tempLine[0] = tempLine[0] + tempChoppedLine[t] + " ";
                                        }
                                        else
                                        {
                                            string tempWordblock;
                                            tempWordblock = wordBlock;
                                            tempWordblock = tempWordblock + tempChoppedLine[t] + " ";
                                            Vector2 wordSize = GUI.skin.GetStyle((tObject1.tableData[i].ID == id) ? "landmarkSubtextHighlighted" : "landmarkSubtext").CalcSize(new GUIContent(tempWordblock));
                                            // An empty wordBlock always accepts its word, so at
                                            // least one word is consumed before any overflow. The
                                            // while loop therefore moves forward even when one
                                            // word is wider than the space.
                                            if (wordSize.x <= width - currHeight - 10 || wordBlock == string.Empty)
                                            {
                                                wordBlock = tempWordblock;
                                            }
                                            else
                                            {
                                                wordblockFull = true;
                                                tempLine[0] =   tempChoppedLine[t] + " ";
                                                currHeight = left2;
                                                newHeight += wordSize.y;
                                                lineHeight = (int)(lineHeight + wordSize.y);
                                            }

                                        }
                                    }
                                    restOfText = string.Empty;

                                    // Joins the shortened first paragraph back up with the later
                                    // ones.
                                    for (int t = 0; t < tempLine.Length; t++)
                                    {
                                        restOfText = restOfText + tempLine[t];
                                        if (t != tempLine.Length - 1)
                                            restOfText = restOfText + "\n";
                                    }

                                    restOfText = restOfText.Trim();
                                }

                            }
                            else
                            {
                                //no
                                string wordBlock = string.Empty;
                                // Without a newline, the same wrapping runs on the whole text, and
                                // the words from the overflow point on become restOfText.
                                string[] tempLine = restOfText.Split(" "[0]);
                                bool wordblockFull = false;
                                for (int t = 0; t < tempLine.Length; t++)
                                {
                                    if (wordblockFull)
                                    {
                                        restOfText = restOfText + tempLine[t] + " ";
                                    }
                                    else
                                    {
                                        string tempWordblock;
                                        tempWordblock = wordBlock;
                                        tempWordblock = tempWordblock + tempLine[t] + " ";
                                        Vector2 wordSize = GUI.skin.GetStyle((tObject1.tableData[i].ID == id) ? "landmarkSubtextHighlighted" : "landmarkSubtext").CalcSize(new GUIContent(tempWordblock));
                                        if (wordSize.x <= width - currHeight - 10 || wordBlock == string.Empty)
                                        {
                                            wordBlock = tempWordblock;
                                        }
                                        else
                                        {
                                            wordblockFull = true;
                                            restOfText = tempLine[t] + " ";
                                            currHeight = left2;                                           
                                            newHeight += wordSize.y;
                                            lineHeight = (int)(lineHeight + wordSize.y);
                                        }
                                    }
                                }
                                restOfText = restOfText.Trim();
                            }
                        }
                       
                    }
                    // Example: a row whose title is 16 high and whose text fits on one line adds
                    // 16 + 20 = 36, so two such rows give 20 + 36 + 36 = 92.
                    scrollHeight += (int)lineHeight + 20;                    
                }
            }
            
            tableDataScrollHeight = scrollHeight;
         
        }
        else tableDataScrollHeight = 0;
        // 30 pixels are added and the result is capped at a third of the space between the bars;
        // the rect sits directly above the bottom bar. With the 92 above and a cap of 200, the
        // rect is 122 high.
        float rectheight = tableDataScrollHeight+30;
        rectheight = Mathf.Min(rectheight, height);
        tableDataRect = new Rect(left, Screen.height - bottomBarHeight - rectheight, width, rectheight);
       
    }

    #endregion
}
