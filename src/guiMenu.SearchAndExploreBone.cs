/*
 * Draws parts of the menu's immediate-mode GUI: the bottom bar for the current screen, a fading
 * scroll bar, the "Explore Bone" button, the search popup, and the scrolling list of search
 * results with its A–Z jump index. Every method runs once per GUI pass, and a GUI.Button call
 * returns true on the pass where it is clicked, so each click handler runs inside the draw call
 * that draws its button. displaySearchType and displaySearchingItems share state through fields.
 * The popup writes searchString and tempString and sets showSearch, showSearchResults,
 * showSearchAZIndex and stringTooSmall. The results list reads those same fields and clears them
 * when an entry is chosen. incrementSearchScroll and the A–Z buttons both move
 * searchScrollPosition, which the results list reads.
 */
using UnityEngine;
using System;

public partial class guiMenu
{
 	/// <summary>
 	/// Picks exactly one bottom bar per pass. The choices are checked in priority order: gallery
 	/// bar, section bar, animation bar, then the default bar.
 	/// </summary>
 	public virtual void drawCorrectBottomBar(){
    	bool tempYes = true;

		// Nothing is drawn on the home screen, before content loads or during a quiz, unless a
		// gallery movie is playing.
		if((onHomeScreen || !contentLoaded || refMan.quizManager().isQuizInProgress()) && !inGalleryMovie)
			return;
			
		bottomBarRect = new Rect(0,Screen.height-bottomBarHeight,Screen.width,bottomBarHeight);
		
		if(inGalleryView || imageFlag || inGalleryMovie)
			drawGalleryBar(bottomBarRect);
		else if(onBoneScreen || onIndexScreen || onGalleryScreen || onJointsScreen ||
		(isQuizModeActive == tempYes && !_hasQuizBeenChosen || 
		_showGradientBackground && quickviewsFlag == tempYes && screenMode=="MAX")){
			// Reached on the bone, index, gallery or joints screens. It is also reached when quiz
			// mode is active but no quiz has been chosen, or when the gradient background and
			// quickviews are both showing in MAX mode. Because && binds tighter than ||, those two
			// pairs group as written.
			drawSectionBar(bottomBarRect);
		}
		else
		{
			// The animation bar replaces the default bar only in MAX mode. In any other mode
			// control falls through to the check below.
			if(showActionsForBottomBar == tempYes || ((lastQuickviewsSelection == "cross-section") && refMan.animationMan().animationModeIsOn())){
				if(screenMode == "MAX")
				{
					drawAnimationBar(bottomBarRect);
					return;
				}
			}
			// The default bar stays hidden while quiz mode is active.
			if(!isQuizModeActive)
				displayBottomBar(bottomBarRect);
		}
	}

	/// <summary>
	/// pos is the top-left of the track, viewHeight is the content height, windowHeight is the
	/// visible height and yPos is the current scroll offset. The thumb is a 3-pixel-wide grey
	/// texture.
	/// </summary>
	public virtual void drawScrollBar(Vector2 pos, float viewHeight, float windowHeight, float yPos)
	{ 
		// No bar is drawn when all the content already fits.
		if(windowHeight >= viewHeight)      return;
	
		// Dragging resets the fade timer, so the bar stays fully opaque while the user scrolls.
		if(beingDragged){
			scrollBarFadeTime = 0;
		}

		var origColor = GUI.color; 

		// The timer is capped at 1.5 below, so alpha falls from 1 at t=1 to 0 at t=1.5. For
		// example, t=1.25 gives 1-(0.25*2)=0.5.
		if(scrollBarFadeTime > 1)
		{
			var newAlpha = 1 - (scrollBarFadeTime - 1) * 2;
			var fadedColor = GUI.color;
			fadedColor.a = newAlpha;
			GUI.color = fadedColor;
		}

		// Thumb length is proportional to the visible share. A 300-pixel window over 900 pixels of
		// content gives a 100-pixel thumb.
		float height         = windowHeight * windowHeight / viewHeight; 
		// With the same numbers, a scroll offset of 300 places the thumb 300*300/900=100 pixels
		// below pos.y.
		float offset = pos.y + (yPos*windowHeight)/viewHeight;
		GUI.DrawTexture(new Rect(pos.x, offset, 3, height), (Texture)Resources.Load("textures/grey_bg"));
		// The timer grows by each frame's duration, so the bar stays solid for one second after
		// the last reset and is invisible from 1.5 seconds on.
		scrollBarFadeTime += Time.deltaTime;
		scrollBarFadeTime = Mathf.Min(scrollBarFadeTime, 1.5f);
		// The saved colour is put back so that later GUI calls are not drawn faded.
		GUI.color = origColor;                   
	}  
	
	/// <summary>
	/// Decides whether the Explore Bone button should appear for the last selected object by
	/// looking for a scene object whose name matches the selection's name in a transformed form.
	/// </summary>
	public virtual bool shouldDisplayExploreBoneBox()
	{
		//check to see if the object already has a corresponding piano_key
		if(refMan.selectionFunctions().lastSelectedObject == null){
			return false;
		} else{
			string findObjName = refMan.selectionFunctions().lastSelectedObject.name;
			// Inserts "@" before the first "~" and keeps the "~" itself, so "abc~001" becomes
			// "abc@~001".
			findObjName = findObjName.Substring(0,findObjName.IndexOf("~")) + "@" + findObjName.Substring(findObjName.IndexOf("~"));

			// GameObject.Find returns null when nothing is found, and a null Unity object converts
			// to false here.
			if(GameObject.Find(findObjName))
				return true;
			else
			{
				// If the object itself has no match, the same name transform is tried on its
				// parent.
				findObjName = refMan.selectionFunctions().lastSelectedObject.transform.parent.gameObject.name;
				// A parent named "component" never shows the box.
				if(findObjName == "component")
					return false;
				findObjName = findObjName.Substring(0,findObjName.IndexOf("~")) + "@" + findObjName.Substring(findObjName.IndexOf("~"));
				if(GameObject.Find(findObjName))
					return true;
				else
				{
					// These five exact parent names are excluded.
					if(refMan.selectionFunctions().lastSelectedObject.transform.parent.gameObject.name == "Foramina (sphenoid), L#dummy~001144" ||
						refMan.selectionFunctions().lastSelectedObject.transform.parent.gameObject.name == "Foramina (sphenoid), R#dummy~001152" ||
						refMan.selectionFunctions().lastSelectedObject.transform.parent.gameObject.name == "Foramina (sphenoid), L#dummy~001144_coronal" ||
						refMan.selectionFunctions().lastSelectedObject.transform.parent.gameObject.name == "Foramina (sphenoid), R#dummy~001152_coronal" ||
						refMan.selectionFunctions().lastSelectedObject.transform.parent.gameObject.name == "Foramina (sphenoid), R#dummy~001152_sagittal"
					){
						return false;
					}
					// Once both lookups fail, the result is still true unless the parent is
					// "component" or one of the names above.
					return true;
				}
			}
		}
	}

	/// <summary>
	/// Draws the Explore Bone button at the given position. On a click it isolates the last
	/// selected object and switches the menu into landmark view.
	/// </summary>
	public virtual void displayExploreBoneBox(float xPos, float yPos)
	{
		GameObject gam = null;
		// The first selected entry may hold either a GameObject or a Transform. Both cases are
		// resolved to a GameObject.
		if(selectionFunctionsReference.selectedObjects[0].GetType() == typeof(GameObject))
			gam = selectionFunctionsReference.selectedObjects[0];
		else if((((object)selectionFunctionsReference.selectedObjects[0]) as Transform).gameObject != null)
			gam = (((object)selectionFunctionsReference.selectedObjects[0]) as Transform).gameObject;

		// Either the gold labelled button or the slightly larger invisible "noBG" hit area around
		// it counts as a click.
		if(GUI.Button(new Rect(xPos, yPos + 4, 109, 23), "Explore Bone", "exploreGold") ||
			GUI.Button(new Rect(xPos, yPos, 108, 32), string.Empty, "noBG")
		){
			// Alternate textures are switched on only if they are not already in use.
			if(!referenceManager.textureSwapper().usingAltTextures)
				referenceManager.textureSwapper().swapMaps(true);
			
			// The click is flagged on the main script as having landed on the GUI.
			mainScriptReference.mouseClickOverGUI = true;
			// Other objects are hidden by the selected transform's instance ID, passed as a
			// string. The ID is read before deselectAll runs on the next line.
			visibilityFunctionsReference.hideOthersByID(selectionFunctionsReference.lastSelectedObject.transform.GetInstanceID() + "");
			selectionFunctionsReference.deselectAll("placeholder");

			// Closes the other panels so that only the landmark panel is open.
			moreFlag=false;
			screenshotFlag = false;
			definitionFlag=false;

			//turn on the landmark flag
			scrollBarFadeTime = 0;
			landmarkFlag=true;
			// The definition panel starts scrolled to the top.
			definitionScrollPos=Vector2.zero;
			drawFlag=false;
			toolsFlag=false;

			// Visible objects are recounted after hideOthersByID changed visibility.
			referenceManager.visibilityFunctions().countVisibleObjects(false);

			// Keeps the unchopped object's name up to its first "#", so "Name#tag" becomes "Name".
			quickviewsTempName = (referenceManager.visibilityFunctions().getUnchoppedObject().name.Substring(0, referenceManager.visibilityFunctions().getUnchoppedObject().name.IndexOf("#")));
	
		}
	}

	/// <summary>
	/// Shrinks the camera viewport so it fits between the top and bottom bars. The rect uses 0–1
	/// viewport units, measured from the bottom of the screen.
	/// </summary>
	public virtual void adjustCameraWindowSize()
	{
		float topPercent = topBarHeight / (float)(Screen.height);
		float bottomPercent = bottomBarHeight / (float)(Screen.height);
		// On a 1000-pixel screen with a 50-pixel top bar and a 100-pixel bottom bar, this gives
		// y=0.1 and height 1-(0.05+0.1)=0.85.
		mainScriptReference.mainCamera.camera.rect = new Rect(0,bottomPercent,1,1-(topPercent+bottomPercent));
	}

	/// <summary>
	/// Applies the adjustment to only the first open panel in this order: help, bone, index,
	/// landmark, then search. Only the lower bound of 0 is enforced here.
	/// </summary>
	public virtual void incrementSearchScroll(float adjustment)
	{
		if(helpFlag)
		{
			helpScrollPos.y += adjustment;
			if(helpScrollPos.y < 0) helpScrollPos.y = 0;
		}
		else if(onBoneScreen)
		{
			boneScrollPosition.y += adjustment;
			if(boneScrollPosition.y < 0) boneScrollPosition.y = 0;
		}
		else if(onIndexScreen)
		{
			indexScrollPosition.y += adjustment;
			if(indexScrollPosition.y < 0) indexScrollPosition.y = 0;
		}
		else if(landmarkFlag)
		{
			definitionScrollPos.y += adjustment;
			if(definitionScrollPos.y < 0) definitionScrollPos.y = 0;
		}
		else
		{
			searchScrollPosition.y += adjustment;
			if(searchScrollPosition.y < 0) searchScrollPosition.y = 0;
		}
	}

	/// <summary>
	/// Draws the search popup inside drawRegion. Group-relative coordinates start at drawRegion's
	/// top-left corner.
	/// </summary>
	public virtual void displaySearchType(Rect drawRegion)
	{
		string mode = null;
		string tagText = null;
		
		mode = "standard";
		
		// The dark skin loads the "_dark" texture variant, for example
		// "popups/standard/search_dark".
		if(skinMode == "DARK")
			tagText = "_dark";
		else
			tagText = string.Empty;
		
		GUI.Box(drawRegion, Resources.Load("popups/"+mode+"/search"+tagText) as Texture);
		GUI.BeginGroup(drawRegion);
			var temp = vbSkin;
			// The popup is drawn with the skin loaded from resources. vbSkin is put back before
			// EndGroup, so the rest of the GUI keeps its own skin.
			temp = Resources.Load("VB_GUISkin") as GUISkin;
		    GUI.skin = temp; 
			
			// The Done button closes the popup by calling toggleButtons with an empty name.
			if(GUI.Button(new Rect(drawRegion.width-56,2.5f,42,25),string.Empty, "BlackDone")){
				toggleButtons(string.Empty);
			}
			
			//search window
			GUI.Box(new Rect(5,41,210,26), Resources.Load("textures/search_field") as Texture,"noBG");
			// The placeholder image shows only while the field is empty.
			if(searchString == string.Empty)
				GUI.Box(new Rect(32,44,116,20), Resources.Load("textures/EnterSearchHere") as Texture,"noBG");
			// A TextArea lets Enter insert a newline, and that newline is treated below as a
			// submit.
			searchString = GUI.TextArea(new Rect(35, 42, 147, 26), searchString, "SearchText");
	
			// New searches cannot be submitted while one is still running.
			if(!searchFunctionsReference.isSearching()){
				searchingIndicator = string.Empty;
				// A submit comes from Enter, the invisible hit area over the search icon on the
				// left, or the invisible button on the right of the field.
				if(searchString.IndexOf("\n") > -1 || GUI.Button(new Rect(5,41, 26,26), string.Empty, "noBG") ||
					GUI.Button(new Rect(178,36,34,37), string.Empty,"noBG")){

					
					// The newline is removed, and tempString records the submitted text so that
					// displaySearchingItems sees no change and does not search again.
					searchString = searchString.Replace("\n", string.Empty);
					tempString = searchString;
					removeSpacesString = searchString.Replace(" ", string.Empty);
					
					// At least three non-space characters are needed. "a b" becomes "ab", length
					// 2, and shows the too-short message instead.
					if(removeSpacesString.Length > 2){
						searchFunctionsReference.search(searchString);
						showSearchResults = true;
						searchScrollPosition = Vector2.zero;
						stringTooSmall = false;
					}else{
						showSearchResults = false;
						stringTooSmall = true;
					}
					searchFlag = false;
	                showSearchAZIndex = false;
	                showSearch = true;
				}
			}
			
			
			// Browse by Name loads the alphabetical index and shows it as results with the A–Z
			// sidebar. Clearing tempString makes the text look changed to the results logic.
			if(GUI.Button(new Rect((drawRegion.width-150)/2+20,79,109,23), "Browse by Name")|| GUI.Button(new Rect((drawRegion.width-150)/2,75,150,32), string.Empty, "noBG")){
				refMan.searchFunctions().returnAlphabeticalIndex();
				showSearchAZIndex = true;
				showSearchResults = true;
				stringTooSmall = false;
				toggleButtons(string.Empty);
				tempString=string.Empty;
				showSearch=true;
			}
            GUI.skin = vbSkin;
			
		GUI.EndGroup();	
		
	}

	/// <summary>
	/// Draws the search status and the results list docked at the bottom-right above the bottom
	/// bar, and handles the Add, Select and Go To actions for each row.
	/// </summary>
	public virtual void displaySearchingItems()
	{
		bool tempYes = true;
		var searchFontSize = 14;
		
		// The first pass after search opens without the A–Z index marks the keyboard as opened, so
		// this branch runs only once.
		if(showSearch == tempYes && !openedKeyboard && !showSearchAZIndex && !kbVisible){
		    searchFlag=false;
		    openedKeyboard = true;
		}
		
		// When the keyboard closes, the search runs again only if the text or the gender setting
		// changed. Otherwise only the message flags are recomputed.
		if(kbVisible == tempYes){
			if(tempString != searchString || refMan.searchFunctions().changedGender)
			{
				kbVisible = false;
				
				tempString = searchString;
				removeSpacesString = searchString.Replace(" ", string.Empty);
				if(removeSpacesString.Length > 2){
					refMan.searchFunctions().search(searchString);
					showSearchResults = true;
					stringTooSmall = false;
				}else{
					showSearchResults = false;
					stringTooSmall = true;
				}
			}
			else if(tempString == searchString)
			{
				kbVisible = false;
				tempString = searchString;
				removeSpacesString = searchString.Replace(" ", string.Empty);
				if(removeSpacesString.Length > 2){
					showSearchResults = true;
					stringTooSmall = false;
				}else{
					showSearchResults = false;
					stringTooSmall = true;
				}
			}
		}
		// This first rect reserves resultsPerPage+1 rows and sits 21 pixels from the right edge.
		// It is rebuilt below once the real height is known.
		searchResultsRect = new Rect(Screen.width - (searchResultsWidth+21), Screen.height - (searchItemHeight * (resultsPerPage+1)) - bottomBarHeight, searchResultsWidth, searchItemHeight * (resultsPerPage+1));
		searchResultsHeight = searchResultsRect.height;
		
		// While a search runs, one dot is added every 0.15 seconds. "Searching..." is 12
		// characters, so it grows by 20 dots to 32 characters and then starts over.
		if(refMan.searchFunctions().isSearching()){
			if(searchingIndicator == string.Empty){
				lastSearchTime = Time.time;
				searchingIndicator = "Searching...";
			}else if(Time.time - lastSearchTime >= .15f){
				lastSearchTime = Time.time;
				if(searchingIndicator.Length < 32)
					searchingIndicator += ".";
				else searchingIndicator = "Searching...";
			}
			GUI.Box(new Rect(searchResultsRect.x, Screen.height - bottomBarHeight - searchItemHeight, searchResultsRect.width, searchItemHeight), string.Empty, "borderBox");
			GUI.Label(new Rect(searchResultsRect.x + 5,(Screen.height - bottomBarHeight - searchItemHeight + searchFontSize), searchResultsRect.width, searchItemHeight ), searchingIndicator, "resultsText");
			
			// The page index returns to 0 while a search is running.
			resultsPage = 0;
		}
		if(stringTooSmall){
			GUI.Box(new Rect(searchResultsRect.x, Screen.height - bottomBarHeight - searchItemHeight, searchResultsRect.width, searchItemHeight), string.Empty, "borderBox");
			GUI.Label(new Rect(searchResultsRect.x + 5,(Screen.height - bottomBarHeight - searchItemHeight + searchFontSize), searchResultsRect.width, searchItemHeight ), "Please provide a search string of at least 3 characters.", "resultsText");
			// The too-short message takes exactly one row.
			searchResultsHeight = searchItemHeight;
		}
		
		
		if(showSearchResults && !refMan.searchFunctions().isSearching())
		{
			var arrResult = refMan.searchFunctions().getLatestResults();
			var lastPartName = string.Empty;
			var colorInt = -1;
			if(arrResult != null)
			{
				// With more results than fit on one page, the height is a full page or the
				// remainder on the last page. With 10 per page and 23 results, page 0 shows 10
				// rows and page 2 shows 23%10=3.
				if(arrResult.length > resultsPerPage)
				{
				 	var count = 0; 
					if(arrResult.length >= resultsPerPage * (resultsPage+1) )
						count = (int)(resultsPerPage);
					else
						count = (int)(arrResult.length % resultsPerPage);
					searchResultsHeight = count * searchItemHeight;
				}
				else
				{
					// A small result set adds font-size padding. With zero results the height
					// would equal the padding alone, so one row is used for the "0 results"
					// message.
					searchResultsHeight = (arrResult.length * searchItemHeight) + searchFontSize;
					if(searchResultsHeight == searchFontSize) searchResultsHeight = searchItemHeight;
				}
				
				//we reset the rect based on the correct height.
				searchResultsRect = new Rect(Screen.width - (searchResultsWidth+21), Screen.height - searchResultsHeight - bottomBarHeight, searchResultsWidth, searchResultsHeight);
				
				searchScrollPosition = GUI.BeginScrollView(searchResultsRect, searchScrollPosition, new Rect(0,0,searchResultsWidth-10,searchResultsHeight * (arrResult.length / resultsPerPage) ));
				if(arrResult.length > 0){
					GUI.Box(new Rect(0, 0, searchResultsRect.width-10, Mathf.Max(arrResult.length * searchItemHeight + 30, searchResultsHeight * Mathf.Ceil(arrResult.length / resultsPerPage))), string.Empty, "borderBox");
					
					// Only a window of rows is drawn. The scroll fraction is mapped to an index,
					// and rows from one page before it to two pages after it are drawn. With 100
					// results, rows of 20 pixels, a scroll of 1000 and 10 per page, 1000/2000*99
					// floors to 49, and rows 39 to 69 are drawn.
					var startCount = (int)Mathf.Floor((searchScrollPosition.y  / (arrResult.length * searchItemHeight)) * (arrResult.length-1));
					
					var pageLoop0 = (int)Mathf.Clamp(startCount - (resultsPerPage * 1), 0.0f, arrResult.length-1);
					var pageLoop1 = (int)Mathf.Clamp(startCount + (resultsPerPage * 2), 0.0f, arrResult.length-1);
					
					for(var i=pageLoop0; i<=pageLoop1; ++i)
					{
						var tempInt = i;
						GameObject objMe = null;
						
						var active = true; //Does this object have visibility?
						
						// The result's val keys the lookup table of scene objects. Results with no
						// object are skipped and get no row.
						objMe = refMan.xmlFunctions().gamObjHash[(arrResult[i] as ResultObject).val] as GameObject;
						//check to make sure that the object exists
						if(objMe == null)
						{
							active = false;	
							continue;
						}
						//check to see if it's a group
						else if(objMe.transform.renderer == null)
						{
							//this is only for groups made by showing all surface geo in the skeletal system; instead of making a white cube for a group, just say that it's inactive
							//(should be less confusing for the user!)
							var groupVis = 0; 
							groupVis = refMan.utilityFunctions().findGroupVisibility(objMe); //now this returns an int...
							// A group has no renderer, so it counts as inactive when
							// findGroupVisibility returns 0 and it is not in addedObjects.
							if(groupVis == 0)
							{
								//check to see if it's in the addedObjects HT
								if(refMan.visibilityFunctions().addedObjects[objMe.transform.GetInstanceID()] == null)
								{
									active = false;
								}
							}
						}else{
							
							// An object with a renderer is active exactly when that renderer is
							// enabled.
							active = objMe.transform.renderer.enabled;
						}
						
						Transform transformParent = objMe.transform.parent;
						
						//if we have a special intersection, make it small; if more than one result comes up (ex. "Posterior"), display the bigger name over the intersection
						if(transformParent.name.IndexOf("@") != -1){
							GUI.Label(new Rect(220, (tempInt * searchItemHeight) + searchFontSize, 100, searchItemHeight), transformParent.name.Substring(0, transformParent.name.IndexOf("#")), "resultsText");
						}
							
						//check to calculate size
						string tempStr = (arrResult[i] as ResultObject).origStr;
						// Labels wider than 210 pixels are capped at that width, and their height
						// is recomputed for wrapping.
						var vect = GUI.skin.GetStyle("resultsText").CalcSize(new GUIContent(tempStr));
						if(vect.x > System.Convert.ToSingle(210)){
							vect.x = System.Convert.ToSingle(210);
							vect.y = GUI.skin.GetStyle("resultsText").CalcHeight(new GUIContent(tempStr), 210);
						}
						
						var piano_key = null as Transform;
						// piano_key is found by removing the "@" from the parent's name. This
						// undoes the insertion made in shouldDisplayExploreBoneBox, so "abc@~001"
						// becomes "abc~001".
						if(transformParent.name.IndexOf("@") != -1)
							piano_key = (GameObject.Find(transformParent.name.Substring(0, transformParent.name.IndexOf("@")) + transformParent.name.Substring(transformParent.name.IndexOf("@")+1))).transform;
						
						//active is whether an object is visible
						if(!active){
							//this item isn't currently visible. Two options: show & select, or select
							if(GUI.Button(new Rect(5, (tempInt * searchItemHeight) + searchFontSize, vect.x, vect.y), tempStr, "resultsText"     ) || 
								GUI.Button(new Rect(searchResultsRect.width - 79, tempInt * searchItemHeight + searchFontSize, 32, searchItemHeight), "Add", "resultsText")){
								
								
								// For a hidden row, clicking the label or Add shows it. An
								// intersection shows only its piano_key and others are hidden; any
								// other result is simply made visible.
								if(transformParent.name.IndexOf("@") != -1){
									refMan.visibilityFunctions().hideOthersByID(piano_key.GetInstanceID() + "");
									visibilityFunctionsReference.countVisibleObjects(false);
								}else
									refMan.visibilityFunctions().showObjectByID((arrResult[i] as ResultObject).val.ToString());
								
								//turn off search box
								showSearchResults = false;
								showSearch = false;
								// The time and name of the addition are kept in addedTime and
								// addedDisplay.
								addedTime = Time.time;
								addedDisplay = (arrResult[i] as ResultObject).origStr;
							}
						}else{
							// For a visible row, clicking the label or Select selects it. Holding
							// shift keeps the existing selection.
							if(GUI.Button(new Rect(5, (tempInt * searchItemHeight) + searchFontSize, vect.x, vect.y), tempStr, "resultsText"     ) ||
							 GUI.Button(new Rect(searchResultsRect.width - 91, tempInt * searchItemHeight + searchFontSize, 42, searchItemHeight), "Select", "resultsText")){
								//select this item
								if(!refMan.main_VB().shiftDown)
									refMan.selectionFunctions().deselectAll("placeholder");
								refMan.visibilityFunctions().showObjectByID((arrResult[i] as ResultObject).val.ToString());
								refMan.selectionFunctions().selectObjectByID((arrResult[i] as ResultObject).val.ToString());
								// lastSelectedObject is set directly to the chosen scene object.
								refMan.selectionFunctions().lastSelectedObject = refMan.xmlFunctions().gamObjHash[(arrResult[i] as ResultObject).val] as GameObject;
								
								//turn off search box
								showSearchResults = false;
								showSearch = false;
							}
						}
						// Draws a "|" separator between the Select or Add button and Go To.
						GUI.Label(new Rect(searchResultsRect.width - 53, tempInt * searchItemHeight - 1 + searchFontSize, 4, searchItemHeight), "|", "resultsText");
						// Go To replaces the selection, isolates an intersection's piano_key, and
						// applies zoom visibility only to non-intersections. It then shows the
						// object and zooms the camera onto it.
						if(GUI.Button(new Rect(searchResultsRect.width - 47, tempInt * searchItemHeight + searchFontSize, 37, searchItemHeight), "Go To", "resultsText"     )){
							//select this item
							refMan.selectionFunctions().deselectAll("placeholder");
							if(transformParent.name.IndexOf("@") != -1)
								refMan.visibilityFunctions().hideOthersByID(piano_key.GetInstanceID() + "");
							
							refMan.selectionFunctions().selectObjectByID((arrResult[i] as ResultObject).val.ToString());
							if(transformParent.name.IndexOf("@") == -1)
								refMan.visibilityFunctions().setZoomVisibility();
							refMan.visibilityFunctions().showObjectByID((arrResult[i] as ResultObject).val.ToString());
							mainScriptReference.zoomInOnObject(refMan.xmlFunctions().gamObjHash[(arrResult[i] as ResultObject).val] as GameObject, false,false, 0,0);
							refMan.selectionFunctions().lastSelectedObject = refMan.xmlFunctions().gamObjHash[(arrResult[i] as ResultObject).val] as GameObject;
							
							if(transformParent.name.IndexOf("@") != -1)
								visibilityFunctionsReference.countVisibleObjects(false);
							
							//turn off search box
							showSearchResults = false;
							showSearch = false;
						}
					}
				}else{
					GUI.Box(new Rect(0,0, searchResultsRect.width, searchItemHeight), string.Empty, "borderBox");
					GUI.Label(new Rect(5,(0 + searchFontSize), searchResultsRect.width, searchItemHeight), "Your search returned 0 results.", "resultsText");
				}
				// Closes the scroll view opened above. Both calls sit inside the same null check,
				// so they always pair.
				GUI.EndScrollView();
				
				
				if(arrResult.length > 0){
				// Draws a one-pixel top border over the results.
				GUI.Box(new Rect(searchResultsRect.x, searchResultsRect.y, searchResultsRect.width - 10, 1), string.Empty, "blueBoxSolid" );
				}
				
		// The A–Z index is drawn only inside the results branch, after the list and with a
		// non-null result set.
		if(showSearchAZIndex == tempYes)
		{
			string[] alphabet = new string[]{"A","B","C","D","E","F","G","H","I","J","K","L","M","N","O","P","Q","R","S","T","U","V","W","X","Y","Z","0"};
			
			// Button spacing is the rect height divided by 27, clamped to 20–25 pixels. A
			// 600-pixel rect gives about 22.2.
			var buttonHeight = Mathf.Max(Mathf.Min(searchResultsRect.height/27, 25), 20);
			// The letter stack is aligned to the bottom of the results rect.
			var startHeight = 	(int)(searchResultsRect.y + (searchResultsRect.height) - (buttonHeight * alphabet.Length) + 1);
			GUI.Box(new Rect(searchResultsRect.x + (searchResultsRect.width), startHeight, 20, (buttonHeight * alphabet.Length)+1), string.Empty,"borderBox");
			for(var i=0; i<alphabet.Length; ++i)
			{
				if(GUI.Button(new Rect(searchResultsRect.x + (searchResultsRect.width), startHeight + (buttonHeight*i), 20, 20), "  "
				 + alphabet[i],"resultsText")){
					var setTargetIndex = 0;
					var foundIndex =  -1;
					string firstLetter = null;
					// Scans the results in list order for the first entry whose lowercase first
					// character compares at or after the chosen letter.
					for(setTargetIndex=0; setTargetIndex<arrResult.length; ++setTargetIndex)
					{
						firstLetter = (arrResult[setTargetIndex] as ResultObject).origStr.Substring(0,1).ToLower();
						
						//for the numbers (ex. "3rd ventricle")
						if(alphabet[i] == "0"){
							// The "0" button matches the first entry whose first character
							// compares at or before "9", for names such as "3rd ventricle".
							if(string.Compare(firstLetter, "9") <= 0){
								foundIndex = setTargetIndex;
								break;
							}
						}
						else
						{
							if(string.Compare(firstLetter, (alphabet[i].ToLower())) >= 0){
								foundIndex = setTargetIndex;
								break;
							}
						}
					}
					// With no match, the list jumps to the last entry. The scroll offset becomes
					// index times row height, so entry 12 with 20-pixel rows scrolls to 240.
					if(foundIndex == -1)
						foundIndex = arrResult.length - 1;
					//calculate search y pos based on foundIndex
					searchScrollPosition.y = foundIndex * searchItemHeight;
				}
			}
			// The index rect is stored one pixel to the right of the results.
			AZIndexRect = new Rect(searchResultsRect.x + searchResultsRect.width+1, startHeight, 20, buttonHeight * alphabet.Length);
		}
			}
		}
	}
}
