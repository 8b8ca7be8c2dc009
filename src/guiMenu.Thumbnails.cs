using UnityEngine;
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

public partial class guiMenu : MonoBehaviour
{
	public virtual void showThumbs( List<quickviewsObject> views)
	{
		GUISkin guiSkinHolder = vbSkin;
		
		//Check to see which GUISkin we've targeted
		if(this._showGradientBackground)
		{
			guiSkinHolder = (GUISkin) Resources.Load("VB_GUISkin_dark");
			GUI.skin = guiSkinHolder;
		}
		
		//Position and some size variable based on screen shot for design
		//vertical button spacing
		int thumbWidth = (int) Mathf.Round(72 * Mathf.Min(768, Screen.height)/ standardHeight);
		int thumbHeight = (int) Mathf.Round(100 * Mathf.Min(768, Screen.height)/ standardHeight);	
		int VERT_CNT = 6;
		int HORZ_CNT = 6;
		int spaceBetween = (Screen.width - quickviewsTabWidth - (thumbWidth * VERT_CNT))/7;
		int vertSpaceBetween = (Screen.height - topBarHeight - bottomBarHeight - (thumbHeight * HORZ_CNT))/7;
		int i = 0;
		
		//horizontal button spacing
		int startY = topBarHeight + vertSpaceBetween/2;
		int startX = quickviewsTabWidth + spaceBetween;
		qvStart = 0;
		qvEnd = 0;
		
		regionalPage = 0;
		
		if(tipShowing==false){
			// if more menu is on, all other buttons are disabled
			if(moreFlag || contactFlag || storeFlag || helpFlag) GUI.enabled=false;
		}
		
		for(i = qvStart; i < (qvStart == 0 ? Mathf.Min(views.Count, 36) : views.Count - (qvEnd*36)); i++)
		{
			//check for if a view is turned off. if it is, break out of the loop immediately. this is to fix issue with 
			//missing thumbGUITexture if the view is off. Acceptable because all views are on in consequtive order. when the first one
			//is not on, then the rest are not on.
			if(!views[i].show)
			{
				break;
			} 
			
			if(thumbTexArray!=null && i<(thumbTexLength + (regionalPage*36)))
			{
					//name specific layout
					string buttonName = views[i].shortName;
					if(Screen.height < 768) {
						if(buttonName == "Metatarsals" && Screen.height < 740) buttonName = "Meta- tarsals";
						if(buttonName == "Metacarpals") buttonName = "Meta- carpals";
					}
					
					if(GUI.Button(new Rect(startX,startY,thumbWidth, thumbHeight), new GUIContent(buttonName, thumbTexArray[i]), "quickviewsThumbDark")&& !touchingHelp())
					{
						//Turn off the tip when any thumbnail is pressed (only if the user has not opted out of seeing the tip) 
						if(!PlayerPrefs.HasKey("_insideTip") || PlayerPrefs.GetInt("_insideTip") == 0) tipShowing = true;

						isExceptionView = views[i].exception;

						//Start loading in view you picked (which is what the buttons represent). 
						quickviewsScale = views[i].originalSize;
						quickviewsTimeline = views[i].timeline;
						
						timelineManagerFunctionsReference.StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
						
						lastQuickviewsSelection = quickviewsSelection;
						
						quickviewsFullName = views[i].fullName;
						quickviewsShortName = views[i].shortName;

						quickviewsSelection = "";
						showLogo = true;
						
						//Wipe out the thumb array so that we reload the images when going back to the TOC
						//We don't have to do this for the Quiz GUI, since we fire showQuizThumbs() everytime showQuickViewsMenu() is called
						if(thumbTexArray!=null) thumbTexArray.Clear();
						
						//set them to null so that they'll get garbage collected as soon as possilbe
						thumbTexArray = null;
		
						lastImagePath = "";
						_showGradientBackground = false;
						reposition(true);
					}
			}
			
			//reposition buttons
			if(  (i + 1) % VERT_CNT ==0) //move to the next row
			{
				startY += vertSpaceBetween + thumbHeight;
				startX = quickviewsTabWidth + spaceBetween;
			}
			else
			{
				startX += spaceBetween + thumbWidth;
			}
		}
		
		if(tipShowing == false){
			// if more menu is on, all other buttons are disabled
			if(moreFlag || contactFlag || storeFlag || helpFlag) GUI.enabled= true;
		}
		
		//Reset GUISkin
		GUI.skin = vbSkin;
	}
	
	//*************
	//SWIPE CONTROLLER
	//*************
	//Context: the 'span' aka startX for the quizes is half the normal as there are 20 quizes and thus the scroll views would occupy a very small area
	//if we didn't do this. It looks as if there are two quizes per row (1st and 21st quizes are in the same visible row) because this is the function
	//of the spans overlapping. HOWEVER, this means that when adjusting the positions of the quizes (i.e showing/breadcrumb-going them) we need to account
	//for this halved span (total initial offset) or else it'll get confusing for adjustments to actualscrollspeed / actual position of quizes.
	//Basically, each quiz is half the initial normal size and to breadcrumb them we want to move them the normal size which is twice as much as the
	//current adjustment (value passed in). 
	
	//************
	public virtual void incrementQuizScroll(float adjustment, Vector2 fingerPos)
	{
		//Get finger (assumption is user is using mutiple fingers)
		if(fingerPos != Vector2.zero) storedPos = fingerPos;
		else fingerPos = storedPos;
		
		fingerPos.y = Screen.height - fingerPos.y;
		
		//Check each scroll bar region to see if they're the one the user is using. 
		//Increment the appropriate one if so
		
		float thumbHeight= 100;
		float scrollBarRegion = (Screen.height - topBarHeight - bottomBarHeight)/3.0f; //1/3 of the main GUI; each scroll bar has this space initally.
		float top = (scrollBarRegion - 28 - thumbHeight - 10)/2; //28(label) + 10(space) = 38 offset from ends for th top and bottom
		
		//We wan't to incremenet the scroll bars but ONLY if the user is actually touching the correct scroll bar! If user touches a non-thumb space (height wise)
		//then don't scroll the scrollbar at all (to make consistent with iPhone)
		
		//1st Quiz
		if(!(fingerPos.y < topBarHeight + top + 28 || fingerPos.y > topBarHeight + top + thumbHeight + 10 + 28))
		{
			quiz1Pos.x -= (adjustment);
			if(quiz1Pos.x < 0) quiz1Pos.x = 0;  //clamp'd from starting too far left;
		}
		
		if(!(fingerPos.y < topBarHeight + top+scrollBarRegion + 28 || fingerPos.y > topBarHeight + top + thumbHeight + 10 + scrollBarRegion + 28))
		{
			//2nd Quiz
			quiz2Pos.x -= (adjustment);
			if(quiz2Pos.x < 0) quiz2Pos.x =0;  //clamp'd from starting too far left;
		}
	
		if(!(fingerPos.y < topBarHeight + top + scrollBarRegion * 2f + 28 || fingerPos.y > topBarHeight + top + thumbHeight + 10 + scrollBarRegion * 2f + 28))
		{
			//3rd Quiz
			quiz3Pos.x -= (adjustment);
			if(quiz3Pos.x < 0) quiz3Pos.x = 0; //clamp'd from starting too far left;
		}
	}
	
	public virtual bool touchingQuizScroll()
	{
		if(isQuizModeActive == true && _hasQuizBeenChosen == false)
		{
			Vector3 fingerPos = new Vector3();
			
			//Get finger (assumption is user is using mutiple fingers)
			if(Input.touchCount == 1) fingerPos = Input.touches[0].position;
			else fingerPos = Input.mousePosition;
			
			fingerPos.y = Screen.height - fingerPos.y;
			
			//Check each scroll bar region to see if they're the one the user is using. 
			//Increment the appropriate one if so
			
			float thumbHeight= 100;
			float scrollBarRegion = (Screen.height - topBarHeight - bottomBarHeight)/3.0f; //1/3 of the main GUI; each scroll bar has this space initally.
			float top = (scrollBarRegion - 28 - thumbHeight - 10)/2; //28(label) + 10(space) = 38 offset from ends for th top and bottom
			
			//If the user actually touches inside a scroll bar then return true. Else return false
			if(!(fingerPos.y < topBarHeight + top + 28 || fingerPos.y > topBarHeight + top  + thumbHeight + 10 + 28)) return true;
			if(!(fingerPos.y < topBarHeight + top + scrollBarRegion + 28 || fingerPos.y > topBarHeight + top + thumbHeight + 10  + scrollBarRegion + 28)) return true;
			if(!(fingerPos.y < topBarHeight + top + scrollBarRegion*2f + 28 || fingerPos.y > topBarHeight + top + thumbHeight + 10 + scrollBarRegion*2f + 28)) return true;
		}
		//They are not; return false;
		return false;
	}
	
	public virtual void showQuizThumbs()
	{
		GUI.DrawTexture(new Rect(0, topBarHeight, Screen.width, Screen.height-topBarHeight-bottomBarHeight), (Texture) Resources.Load("textures/light_bg"));
		
		GUISkin guiSkinHolder = vbSkin;
		
		//Check to see which GUISkin we've targeted
		if(showGradientBackground)
		{
			guiSkinHolder = (GUISkin) Resources.Load("VB_GUISkin_dark");
			GUI.skin = guiSkinHolder;
		}
		
		int xSpan = 36;
		int width = 500;
		int labelHeight = 32;
		int thumbWidth = 72;
		int thumbHeight = 100;
		int leftMargin = 32;
		int thumbSpace = 10;
		int wdth = (Screen.width-(leftMargin*2)-16 - (thumbWidth*thumbSpace))/thumbSpace;
		int halfWdth = wdth/2;
		
		//----------
		var arrowWidth = 9;
		var arrowHeight = 35;
		var arrowMargin = 5;
		var scrollBarRegion = (Screen.height - topBarHeight - bottomBarHeight)/3.0f; //1/3 of the main GUI; each scroll bar has this space initally.
		var thumbStartY = (scrollBarRegion - 28 - arrowHeight)/2;
		var top = (scrollBarRegion- 28 - thumbHeight - 10)/2; //28(label) + 10(space) = 38 offset from ends for th top and bottom
		
		//scroll bar separators
		GUI.DrawTexture(new Rect(0, topBarHeight, Screen.width, 28), (Texture) Resources.Load("textures/greybar"));
		GUI.DrawTexture(new Rect(0, (int) (topBarHeight + scrollBarRegion), Screen.width, 28), (Texture) Resources.Load("textures/greybar"));
		GUI.DrawTexture(new Rect(0, (int) (topBarHeight + scrollBarRegion*2), Screen.width, 28), (Texture) Resources.Load("textures/greybar"));

		//labels
		GUI.Label(new Rect(xSpan, topBarHeight + 4 , width, labelHeight), "Skull (Quizzes 1-14)", "Size16");
		GUI.Label(new Rect(xSpan, topBarHeight + 4 + scrollBarRegion,width, labelHeight), "Axial Skeleton (Quizzes 15-27)", "Size16");
		GUI.Label(new Rect(xSpan, topBarHeight + 4 + scrollBarRegion*2,width, labelHeight), "Appendicular Skeleton (Quizzes 28-47)", "Size16");

		//------------
		//BACK BUTTONS
		//------------
		var step = 2.5f;
		if(GUI.RepeatButton(new Rect(arrowMargin, topBarHeight + thumbStartY + thumbHeight/2 - arrowHeight/2, arrowWidth, arrowHeight), (Texture) Resources.Load("textures/newui/quiz_arrow_left_std"), "noBG")) quiz1Pos.x -= step;
		if(GUI.RepeatButton(new Rect(arrowMargin, topBarHeight + thumbStartY + scrollBarRegion + thumbHeight/2 - arrowHeight/2, arrowWidth, arrowHeight), (Texture) Resources.Load("textures/newui/quiz_arrow_left_std"), "noBG")) quiz2Pos.x -= step;
		if(GUI.RepeatButton(new Rect(arrowMargin, topBarHeight + thumbStartY + scrollBarRegion*2 + thumbHeight/2 - arrowHeight/2, arrowWidth, arrowHeight), (Texture) Resources.Load("textures/newui/quiz_arrow_left_std"), "noBG")) quiz3Pos.x -= step;

		//------------
		//FORWARD BUTTONS
		//------------
		if(GUI.RepeatButton(new Rect (Screen.width - arrowWidth - arrowMargin, topBarHeight + thumbStartY + thumbHeight/2 - arrowHeight/2, arrowWidth, arrowHeight), (Texture) Resources.Load("textures/newui/quiz_arrow_right_std"),"noBG")) quiz1Pos.x += step;
		if(GUI.RepeatButton(new Rect (Screen.width - arrowWidth - arrowMargin, topBarHeight + thumbStartY + scrollBarRegion + thumbHeight/2 - arrowHeight/2, arrowWidth, arrowHeight), (Texture) Resources.Load("textures/newui/quiz_arrow_right_std"),"noBG")) quiz2Pos.x += step;
		if(GUI.RepeatButton(new Rect (Screen.width - arrowWidth - arrowMargin, topBarHeight + thumbStartY + scrollBarRegion*2 + thumbHeight/2 - arrowHeight/2, arrowWidth, arrowHeight), (Texture) Resources.Load("textures/newui/quiz_arrow_right_std"),"noBG")) quiz3Pos.x += step;

		if(moreFlag || contactFlag || storeFlag || helpFlag) GUI.enabled=false;
		
		
		int jLower = 0;
		int jUpper = 14;
		int xOrigLoc = halfWdth;

		quiz1Pos =  GUI.BeginScrollView (new Rect (30, topBarHeight + top + 23, Screen.width-60, thumbHeight+25), quiz1Pos, new Rect(0, 0, (thumbWidth+wdth)*(jUpper-jLower),thumbHeight));
		for(var j = jLower; j < jUpper; j++)
		{
			//Check for current quiz
			Quiz currentQuiz = refMan.quizManager().quizviews[j]; 
			
			if(GUI.Button(new Rect(xOrigLoc,5,thumbWidth,thumbHeight), new GUIContent(currentQuiz.shortName, Resources.Load("quickviews/standard/quiz_thumb_" + ((j + 1  >= 10) ? "" : "0") + (j + 1)) as Texture2D), "quickviewsThumbDark"))
			{
				showGradientBackground = false;
				hasQuizBeenChosen = true;
				
				refMan.quizManager().startQuiz(refMan.quizManager().quizviews[j]);
				reposition(true);
			}
			
			xOrigLoc += (wdth + thumbWidth);
		}
			
		GUI.EndScrollView();
		
		var jLowerTwo = 14;
		var jUpperTwo = 27;
		xOrigLoc = halfWdth;

		quiz2Pos =  GUI.BeginScrollView (new Rect (30, topBarHeight + top + scrollBarRegion + 23, Screen.width-60, thumbHeight+25), quiz2Pos, new Rect(0, 0, (thumbWidth+wdth)*(jUpperTwo-jLowerTwo),thumbHeight));
		for(var r = jLowerTwo; r < jUpperTwo; r++)
		{
			//Check for current quiz
			Quiz currentQuiz = refMan.quizManager().quizviews[r]; 
			
			if(GUI.Button(new Rect(xOrigLoc,5,thumbWidth,thumbHeight), new GUIContent(currentQuiz.shortName, Resources.Load("quickviews/standard/quiz_thumb_" + ((r + 1  >= 10) ? "" : "0") + (r + 1)) as Texture2D), "quickviewsThumbDark"))
			{
				showGradientBackground = false;
				hasQuizBeenChosen = true;
				
				refMan.quizManager().startQuiz(refMan.quizManager().quizviews[r]);
				reposition(true);
				
			}
			
			xOrigLoc += (wdth + thumbWidth);
		}
			
		GUI.EndScrollView();

		var jLowerThree = 27;
		var jUpperThree = refMan.quizManager().quizviews.Count;
		xOrigLoc = halfWdth;

		quiz3Pos =  GUI.BeginScrollView (new Rect (30, topBarHeight + top + scrollBarRegion*2 + 23, Screen.width-60, thumbHeight+25), quiz3Pos, new Rect(0, 0, (thumbWidth+wdth)*(jUpperThree-jLowerThree),thumbHeight));
		for(var k = jLowerThree; k < jUpperThree; k++)
		{
			//Check for current quiz
			Quiz currentQuiz = refMan.quizManager().quizviews[k]; 
			
			if(GUI.Button(new Rect(xOrigLoc,5,thumbWidth,thumbHeight), new GUIContent(currentQuiz.shortName, Resources.Load("quickviews/standard/quiz_thumb_" + ((k + 1  >= 10) ? "" : "0") + (k + 1)) as Texture2D), "quickviewsThumbDark"))
			{
				showGradientBackground = false;
				hasQuizBeenChosen = true;
				
				refMan.quizManager().startQuiz(refMan.quizManager().quizviews[k]);
				reposition(true);
			}
			
			xOrigLoc += (wdth + thumbWidth);
		}
			
		GUI.EndScrollView();
		
		if(moreFlag || contactFlag || storeFlag || helpFlag) GUI.enabled=true;
		
		//Reset GUISkin
		GUI.skin = vbSkin;
	}
	

	//*************
	//OTHER FUNCTION METHODS
	//*************
	
	public virtual void showCustomThumbs()
	{
		GUISkin guiSkinHolder = vbSkin;
		
		//Check to see which GUISkin we've targeted
		if(this._showGradientBackground)
		{
			guiSkinHolder = (GUISkin) Resources.Load("VB_GUISkin_dark");
			GUI.skin = guiSkinHolder;
		}
		
		//----------
		//vars
		//----------
		//Position and some size variable based on screen shot for design
		//vertical button spacing
		int thumbWidth = (int) Mathf.Round(72 * Mathf.Min(768, Screen.height)/ standardHeight);
		int thumbHeight = (int) Mathf.Round(100 * Mathf.Min(768, Screen.height)/ standardHeight);	
		int VERT_CNT = 6;
		int HORZ_CNT = 6;
		int spaceBetween = (Screen.width - quickviewsTabWidth - (thumbWidth * VERT_CNT))/7;
		int vertSpaceBetween = (Screen.height - topBarHeight - bottomBarHeight - (thumbHeight * HORZ_CNT))/7;
		int i = topBarHeight + vertSpaceBetween/2;
		int k = quickviewsTabWidth + spaceBetween;
		
		string loadPath = "";
		
		//--------
		//Screens Mode toggle
		//--------
		string regionTag = "";
		regionTag = "savedviews/"+ (Counter.regionalView ? "regional" : "standard") + "/";
		//Check for edit mode or not. Show correct button, and then set flag for whether we're in edit mode. 
		if(!this.editScreensMode) { if(GUI.Button(new Rect(90, 1, 98, 40), Resources.Load (regionTag + "dark/Edit-My-Views") as Texture2D, "noBG")) this.editScreensMode = true; }
		else if(GUI.Button(new Rect(90, 1, 98, 40), Resources.Load (regionTag + "dark/Done") as Texture2D, "noBG")) this.editScreensMode = false;
		
		//Check for sorting (alpha or time) and show corredt button (toggle)
		if(this.viewSaverReference.sortBy == "alpha") { if(GUI.Button(new Rect(200, 1, 98, 40), Resources.Load (regionTag + "dark/Sort-By-Date") as Texture2D, "noBG") && !needRename) this.viewSaverReference.timeSort(); }
		else if(GUI.Button(new Rect(200, 1, 98, 40), Resources.Load (regionTag + "dark/Sort-By-Name") as Texture2D, "noBG") && !needRename) this.viewSaverReference.alphaSort();
		
		List<CustomView> customViewsCopy; //a copy of the actual view list in ViewSaver
		customViewsCopy = viewSaverReference.viewList;
		
		//Pagination
		if(customViewsCopy.Count > 36)
		{
			if(qvStartCustom == 0)
			{
				if(contactFlag && ((Screen.height-75)/2 >= contactRect.y) ) GUI.Box (new Rect (Screen.width-26, (Screen.height-126)/2, 16, 126), "", "ArrowRight");
				else if(storeFlag && ((Screen.height-75)/2 >= storeRect.y) ) GUI.Box (new Rect (Screen.width-26, (Screen.height-126)/2, 16, 126), "", "ArrowRight");
				else if(helpFlag && ((Screen.height-75)/2 >= helpRect.y) ) GUI.Box (new Rect (Screen.width-26, (Screen.height-126)/2, 16, 126), "", "ArrowRight");
				else if(GUI.Button (new Rect (Screen.width-26, (Screen.height-126)/2, 16, 126), "", "ArrowRight"))
				{
					qvStartCustom = 36;
					customThumbsLoaded = false;
					viewSaverReference.unloadViewsListThumbs();
				}
				// text render for next page
				if(contactFlag && ((Screen.height-75)/2 >= contactRect.y)) GUI.Box(new Rect(Screen.width-150, 15, 150, 43), "Go to Page 2 >", "definitionText");
				else if(storeFlag && ((Screen.height-75)/2 >= storeRect.y)) GUI.Box(new Rect(Screen.width-150, 15, 150, 43), "Go to Page 2 >", "definitionText");
				else if(helpFlag && ((Screen.height-75)/2 >= helpRect.y)) GUI.Box(new Rect(Screen.width-150, 15, 150, 43), "Go to Page 2 >", "definitionText");
				else if(GUI.Button(new Rect(Screen.width-150, 15, 150, 43), "Go to Page 2 >", "definitionText"))
				{
					qvStartCustom = 36;
					customThumbsLoaded = false;
					viewSaverReference.unloadViewsListThumbs();
				}

				qvEndCustom = 1;				
			}
			else
			{
				if(contactFlag && ((Screen.height-75)/2 >= contactRect.y) ) GUI.Box (new Rect (Screen.width-26, (Screen.height-126)/2, 16, 126), "", "ArrowLeft");
				else if(storeFlag && ((Screen.height-75)/2 >= storeRect.y) ) GUI.Box (new Rect (Screen.width-26, (Screen.height-126)/2, 16, 126), "", "ArrowLeft");
				else if(helpFlag && ((Screen.height-75)/2 >= helpRect.y) ) GUI.Box (new Rect (Screen.width-26, (Screen.height-126)/2, 16, 126), "", "ArrowLeft");
				else if(GUI.Button (new Rect (Screen.width-26, (Screen.height-126)/2, 16, 126), "", "ArrowLeft"))
				{
					qvStartCustom = 0;
					customThumbsLoaded = false;
					viewSaverReference.unloadViewsListThumbs();
				}

				// text render for previous page
				if(contactFlag && ((Screen.height-75)/2 >= contactRect.y)) GUI.Box(new Rect(Screen.width-150, 15, 150, 43), "< Back to Page 1", "definitionText");
				else if(storeFlag && ((Screen.height-75)/2 >= storeRect.y)) GUI.Box(new Rect(Screen.width-150, 15, 150, 43), "< Back to Page 1", "definitionText");
				else if(helpFlag && ((Screen.height-75)/2 >= helpRect.y)) GUI.Box(new Rect(Screen.width-150, 15, 150, 43), "< Back to Page 1", "definitionText");
				else if(GUI.Button(new Rect(Screen.width-150, 15, 150, 43), "< Back to Page 1", "definitionText"))
				{
					qvStartCustom = 0;
					customThumbsLoaded = false;
					viewSaverReference.unloadViewsListThumbs();
				}
				
				qvEndCustom = 0;
			}
		}
		else
		{
			qvStartCustom = 0;
			qvEndCustom = 0;
		}
		
		
		regionalPage = 0;

		//Find the range that i should loop through
		int end = 0; int counter = 0;
		
		if(customViewsCopy.Count < 36) end = customViewsCopy.Count;
		else if(qvEndCustom == 1) end = 72; //36 (known) + 36 (offset); next page
		else end = customViewsCopy.Count; //should give 36 number of thumbs (36 known quickviews objects for body stored in viewList)
		if (customThumbsLoaded == false) {
			PlayerPrefs.SetInt("_vb_showSpinner", 1);
			viewSaverReference.StartCoroutine(viewSaverReference.loadViewsListThumbs(qvStartCustom));
			customThumbsLoaded = true;
		}
		
		
		for(counter = qvStartCustom; counter < end - (qvEndCustom*36); counter++)
		{
			loadPath = "quickviews/Thorax_thumb_01";
			
			Texture tempImageHolder = null; //temporary container for thumb before it's shown. 
			
			if(counter < customViewsCopy.Count)
			{
				//Create a container for the image and assign it; 
				if(customViewsCopy[counter].thumb != null) tempImageHolder = customViewsCopy[counter].thumb;
				else tempImageHolder = Resources.Load(loadPath) as Texture2D;
				
				// This button is for loading scene view 
				if(!editScreensMode)
				{
					if(GUI.Button(new Rect(k,i,thumbWidth,thumbHeight), new GUIContent(customViewsCopy[counter].name, tempImageHolder), "quickviewsThumbDark")&& !touchingHelp())
					{
						addedGenderTime = Time.time;
						quickviewsScale = 850;
						isExceptionView = false;
						quickviewsTimeline = customViewsCopy[counter].timeline;
						
						timelineManagerFunctionsReference.StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
						
						lastQuickviewsSelection = quickviewsSelection;
						
						quickviewsFullName = customViewsCopy[counter].name;
						quickviewsSelection = "";
						showLogo = true;
						
						
						//if user clicks on custom save view, when doing the showThumbs the textures unload. we need to load them again here so they're shown again. 
						viewSaverReference.unloadViewsListThumbs();
						customThumbsLoaded = false;
						
						_showGradientBackground = false;

						referenceManager.textureSwapper().swapMaps(customViewsCopy[counter].landmarksOn);	
						
						// added for loading navimage refactoring
						if(customViewsCopy[counter].selected!=""){
							referenceManager.visibilityFunctions().isOnlyOneObjectVisible = true;
							selectionFunctionsReference.selectObject (GameObject.Find (customViewsCopy[counter].selected), false);
						}
						resetBread = 2;
					}
				}
				else GUI.Box(new Rect(k,i,thumbWidth,thumbHeight), new GUIContent(customViewsCopy[counter].name, tempImageHolder), "quickviewsThumbDark");
				
				//If edit is checked then show a minus button for each thumb with a textfield where you can rename the view. 
				if(this.editScreensMode)
				{
					Rect rect1 = new Rect(k,i,thumbWidth,thumbHeight);
					//Create Minus Button in the corner to remove the screen. 
					Rect rect2 = new Rect();
					
					//create text box...very simplistic. could do more verification and validation. 
					Rect textRect = new Rect();
					textRect.width = rect1.width;
					textRect.height = rect1.height-72;
					textRect.x = rect1.x;
					textRect.y = rect1.y+72;
					
					GUIStyle style = null;
					style = new GUIStyle("renameBox");
					if(needRename || GUIUtility.keyboardControl != 0)
					{
						style.active.background = Resources.Load("textures/grey_bg") as Texture2D;
						style.focused.background = Resources.Load("textures/grey_bg") as Texture2D;
					}
					else
					{
						style.active.background = Resources.Load("textures/black") as Texture2D;
						style.focused.background = Resources.Load("textures/black") as Texture2D;
					}
					
					this.viewNameString = customViewsCopy[counter].name;
					this.viewNameString = GUI.TextField(textRect, this.viewNameString, maxViewNameLength, style);
					
					if(this.viewNameString != customViewsCopy[counter].name)
					{						
						if(this.renameScreensTarget != counter) this.previousNameString = customViewsCopy[counter].name;

						customViewsCopy[counter].name = this.viewNameString;
						this.needRename = true;
						this.renameScreensTarget = counter;
						this.renameArray[this.renameArray.length] = new renameObject(this.renameScreensTarget, this.viewNameString, this.previousNameString);

					}
					
					rect2.x = rect1.x-14;
					rect2.y = rect1.y;
					rect2.width = 27;
					rect2.height = 27;
					
					if(GUI.Button(rect2, new GUIContent("", Resources.Load(regionTag + "Minus") as Texture), "noBG"))
					{
						//remove the view (from the list and the visual i.e list of buttons)
						viewSaverReference.removeView(counter);
						// renames are queued by position: drop the removed view's, shift those after it
						for(int r = this.renameArray.length - 1; r >= 0; r--)
						{
							renameObject queued = this.renameArray[r] as renameObject;
							if(queued.screenTarget == counter) this.renameArray.RemoveAt(r);
							else if(queued.screenTarget > counter) queued.screenTarget--;
						}
						if(this.renameScreensTarget >= counter) this.renameScreensTarget = (this.renameScreensTarget == counter) ? -1 : this.renameScreensTarget - 1;
						counter--; // need to decrement c because we're removing the view, and then when we go to the next iteration, we want to ++ back to the same index, but because the view was removed, we'll get the next item in the list, not the current one (which is NOT what we want!)
						customThumbsLoaded = false;
					}
				}
			}
			
			//reposition buttons
			if(  (counter + 1) % VERT_CNT ==0) //move to the next row
			{
				i += vertSpaceBetween + thumbHeight;
				k = quickviewsTabWidth + spaceBetween;
			}
			else
			{
				k += spaceBetween + thumbWidth;
			}
			
			//Release
			tempImageHolder = null;
		}
		
		//Reset GUISkin
		GUI.skin = vbSkin;
	}
}
