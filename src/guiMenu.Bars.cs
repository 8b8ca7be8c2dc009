using UnityEngine;

public partial class guiMenu : MonoBehaviour {

	/******************UI FUNCTIONS******************/
	 //**Top Bar
	public virtual void displayTopBar (Rect drawRegion) {
		
		GUISkin originalSkin;
		int		spc = 10;
		
		//Display the top bar
		//If tip is showing, disable the buttons in the GUI
		if (tipShowing) {
			GUI.enabled = false;
		}
		
		//Setting the skin to the general skin
		originalSkin = vbSkin; 
		
		//If the background has been marked to be white, set the skin to a dark skin that reflects that
		//  this is currently being done to the following scenario:
		//		1) We are accessing the viewer from the home screen
		//		2) We are in a gallery movie
		//  Either way, if true to these cases, we use a black background instead of HUE.
		if (_showGradientBackground || inGalleryMovie == true) {
			originalSkin = (GUISkin)Resources.Load("VB_GUISkin_dark");
			GUI.skin = originalSkin;
		}
		
		//IF the show top bar flag is set to true, and we are not in screenshot mode:
		if (showTopBar && !screenshotMode) {
			
			GUI.BeginGroup(drawRegion);
			
			//If the view is maximized...
			if(screenMode == "MAX"){
				
				//If we are using the background gradients, do not draw the background.
				if(_showGradientBackground == true) {
					GUI.Box(new Rect(0, 0, drawRegion.width, drawRegion.height), "", "topBarBackgroundTransparent");
				} else {
					
					//Set the background style, color toggle, and the back button
					GUI.Box(new Rect(0, 0, drawRegion.width, drawRegion.height), "", "topBarBackground");
					
					//If we are not in a gallery movie...
					if(inGalleryMovie == false) {
						//Set the color theme toggle dependent on the skinMode that we are currently using
						if(skinMode=="DARK"){
							//Use dark to light theme (White background)
							GUI.Box(new Rect(drawRegion.width - 325 - spc*2, 7, 31, 31), "", "colorToggleBW");
						} else {
							//Use light to dark theme (Black background)
							GUI.Box(new Rect(drawRegion.width - 325 - spc*2, 7, 31, 31), "", "colorToggleWB");
						}
					}
				}
				
				//If we are not in a gallery movie...
				if(inGalleryMovie == false) {
					GUI.skin = vbSkin;
					if(GUI.Button (new Rect(drawRegion.width - 335 - spc*2, 0, 50, 50), "", "noBG")){
						//If the skin mode is set to dark...
						if(skinMode == "DARK"){
							skinMode = "LIGHT";
							refMan.main_VB().mainCamera.camera.backgroundColor = Color.white;
							vbSkin = (GUISkin)Resources.Load("VB_GUISkin");
							wheel.guiTexture.texture = (Texture)Resources.Load("textures/standard/light/wheel");
							bottomBarSkin = (GUISkin)Resources.Load("BottomBarItems_Light");
						} else {
							//...else, is the skin mode is set to light...
							skinMode="DARK";
							refMan.main_VB().mainCamera.camera.backgroundColor = Color.black;
							vbSkin = (GUISkin)Resources.Load("VB_GUISkin_dark");
							wheel.guiTexture.texture = (Texture)Resources.Load("textures/standard/dark/wheel_dark");
							bottomBarSkin = (GUISkin)Resources.Load("BottomBarItems_Dark");
						}
						Resources.UnloadUnusedAssets();
						System.GC.Collect();
					}
					GUI.skin = originalSkin;
				}
				
				//If we are not using a background gradient, not in a gallery movie, and shiftDown is set
				//...display a label that denotes that multiple select is on.
				if(_showGradientBackground == false && inGalleryMovie == false && mainScriptReference.shiftDown == true) {
					GUI.Label(new Rect((Screen.width - 137)/2 - 10, 0, 137, topBarHeight), "Multiple Select On", "topBarTextRed");
				}
				
			}
			
			
			//If the ui is not in quickview, the page is not padded, and the view is minimized
			if(_showGradientBackground == false && inGalleryMovie == false && quickviewsSelection == string.Empty && isQuizModeActive == false) {
				if(screenMode == "MIN"){
					//White company logo for backgrounds
					string companyLogo = string.Empty;
					if(skinMode == "DARK") {
						companyLogo = "textures/standard/dark/company_logo_dark";
					} else {
						companyLogo = "textures/standard/light/company_logo";
					}
					
					//Drawing the company logo
					GUI.Box(new Rect(10, 9, 152, 26), ((Texture)Resources.Load(companyLogo)));
					
					//Check if the button to unminimize the view was pressed
					if(GUI.Button(new Rect(drawRegion.width - 281 - spc, 4, 35, 35), "", "minimize")){
						screenMode="MAX";
						mainScriptReference.readyForGUI=true;
						mainScriptReference.joystick.renderer.enabled=true;
						mainScriptReference.wheel.guiTexture.enabled=true;
						reposition(true);
					}
				} else {
					//The button to minimize the screen - requires the screen NOT to be in the quickview mode
					if(GUI.Button(new Rect(drawRegion.width - 281 - spc, 4, 35, 35), "", "maximize")){
						if(drawFlag==false) {
							screenMode="MIN";
							mainScriptReference.readyForGUI=false;
							mainScriptReference.joystick.renderer.enabled=false;
							mainScriptReference.wheel.guiTexture.enabled=false;
							toggleButtons("maximize");
							Resources.UnloadUnusedAssets();
							System.GC.Collect();
							reposition(true);
				  
						} else {
							showingDrawPopupWarning = true;
						}
					}
				}
			}
			
			//Displaying the product logo
			string pLogo = "productLogo";
			if(_showGradientBackground==true || refMan.main_VB().mainCamera.camera.backgroundColor==Color.white) {
				if(imageFlag==false && inGalleryMovie==false) {
					pLogo += "Black";
				}
			}
			GUI.Box(new Rect(drawRegion.width - 236 - 5, 5, 236, 32), "", pLogo);
			
			//Draw the image name if the image flag is set to true
			if(imageFlag==true) {
				float lwSize = GUI.skin.GetStyle("topBarText").CalcSize(new GUIContent(imageName)).x;
				float lwStart = (drawRegion.width - lwSize)/2;
				GUI.Label(new Rect(lwStart, 0, lwSize, topBarHeight), imageName, "topBarText");
			}
			
			GUI.skin = vbSkin;
		
			//Based the top bar off of the screen that the app is on...
			if (inGalleryMovie==true && screenMode == "MAX") {
		
				GUI.Label (new Rect(Screen.width / 2, 0, Screen.width, topBarHeight), PlayerPrefs.GetString("_movieName"), "topBarTextWhite");
			
			} else if (_showGradientBackground==true && quickviewsFlag==true && (screenMode == "MAX")) {
			
				//Setting the title for the top bar while quickviews are open.
				string quickViewText = string.Empty;
				switch(quickviewsSelection) {
					case "":
						break;
					case "custom":
						quickViewText = "My Views";
						break;
					case "cross-section":
						quickViewText = "Cross Section Views";
						break;
					case "lower-limb":
						quickViewText = "Pelvis/Lower Limb Views";
						break;
					case "skull":
						quickViewText = "Skull Views";
						break;
					case "thoracic-cage":
						quickViewText = "Thoracic Cage Views";
						break;
					case "upper-limb":
						quickViewText = "Shoulder/Upper Limb Views";
						break;
					case "vertebral-column":
						quickViewText = "Vertebral Column Views";
						break;
					default:
						break;
				}

				GUI.Label(new Rect(5, 0, 300, topBarHeight), quickViewText, "topBarTextWhite");
			
			} else if(onBoneScreen && (screenMode == "MAX")){
				GUI.Label(new Rect(5, 0, 300, topBarHeight), "Study by Bone", "topBarTextWhite");
			
			} else if(onIndexScreen && (screenMode == "MAX")){
				GUI.Label(new Rect(5, 0, 300, topBarHeight), "Index", "topBarTextWhite");
				
			} else if(onGalleryScreen && (screenMode == "MAX")){
				GUI.Label(new Rect(5, 0, 300, topBarHeight), "Gallery", "topBarTextWhite");
			
			} else if(onJointsScreen && (screenMode == "MAX")){
				GUI.Label(new Rect(5, 0, 300, topBarHeight), "Joints", "topBarTextWhite");
			
			} else if(isQuizModeActive == true && _hasQuizBeenChosen == false && (screenMode == "MAX")) {
				GUI.Label(new Rect(5, 0, 300, topBarHeight), "Quiz: Review Anatomy", "topBarTextWhite");
			
			} else if(quickviewsSelection==string.Empty && imageFlag==false && isQuizModeActive==false && screenMode=="MAX"){
				if(GUI.Button(new Rect(5, 0, 300, topBarHeight), (quickviewsTempName!=string.Empty ? quickviewsTempName : quickviewsFullName) , "topBarText")){
					if( drawFlag==false ){
						
						//Check for landmarks
						if( refMan.animationMan().animationModeIsOn() == false ){
							definitionFlag=false;
							toolsFlag=false;
							screenshotFlag=false;
							moreFlag=false;
							searchFlag=false;
							drawFlag=false;
							infoFlag=false;
							if(quickviewsTempName!=string.Empty){//If returned from landmarks (temp name is NOT empty)
								selectionFunctionsReference.deselectAll("unity");

								mainScriptReference.zoomInOnObject(visibilityFunctionsReference.getUnchoppedObject(), true, true, 0, 0);
								refMan.textureSwapper().swapMaps(true);
								landmarkFlag=true;
								scrollBarFadeTime=0;
				
							} else {		//If deselecting a single object (temp name is empty).
								landmarkFlag=false;
								guiFunctionsReference.resetAll("unity");									//Reset the scene
							
								visibilityFunctionsReference.countVisibleObjects(true);
								if( visibilityFunctionsReference.isOnlyOneObjectVisible ){		//only one object visible.
									refMan.textureSwapper().swapMaps(true);
									landmarkFlag=true;
									scrollBarFadeTime=0;
								} else {
									refMan.textureSwapper().swapMaps(false);
								}
							}
						} else {//animation mode is on.
							selectionFunctionsReference.deselectAll("placeholder");//Placeholder used to trigger animation button state behavior.
							guiFunctionsReference.resetView("unity");
							visibilityFunctionsReference.showObjectChildren(GameObject.Find("Animation"));
						}
					} else {
						showingDrawPopupWarning = true;
					}
				}
				GUI.skin = originalSkin; 
			}	//end if checks for top bar text styles.
			
			//If we are watching a movie in the gallery, add the done button
			if(inGalleryMovie && GUI.Button(new Rect(20, 2, 60, 35), "", "doneBtn")){
				inGalleryMovie=false;
				destroyMovie();
			}
			
			GUI.EndGroup();
		}
		
		//Set the skin of the UI and enable
		GUI.skin = vbSkin;
		if (tipShowing) {
			GUI.enabled = true;
		}
		
	}//end display top bar
	
	
	public virtual void destroyMovie() {
		if(movieAsset){
			Destroy(movieAsset);
			movieTex=null;
			movieAsset=null;
		}
	}
	
	public virtual void clearScreenData () {
		quickviewsSelection=string.Empty;					//Clear out the quickviews screen.  Danger of conflicts if left.
		onHomeScreen=false;
		onJointsScreen=false;
		showGradientBackground=false;
		
		studyByBoneQuickview=false;
		indexQuickview=false;
		
		//Clear out the new states
		onGalleryScreen=false;
		onBoneScreen=false;
		onIndexScreen=false;
		
		quickviewsFlag=false;
		
		isQuizModeActive=false;
		_hasQuizBeenChosen=false;
		
		PlayerPrefs.SetInt("_quickviewMode", 0);//Quickview mode is off
		PlayerPrefs.SetInt("_quizMode", 0);
		
		showActionsForBottomBar=false;
		
		//Clearing out more flags
		storeFlag=false;
		
		destroyMovie();
		destroyBgImages();
	}
	
	
	//****
	public virtual void drawSectionBar(Rect drawRegion)
	{
		GUI.BeginGroup(drawRegion);
		GUI.skin = bottomBarSkin;
		GUISkin originalSkin = vbSkin;
		
		//Determining the skin and setting it based on the background
		if( _showGradientBackground )
		{	
			originalSkin = (GUISkin)Resources.Load("BottomBarItems_Dark");
			GUI.skin = originalSkin;
		}
		
		//Set the number of columns, width setting, and set the GUISkin back to normal
		int		columns = 8;
		float 	itemHeight = 55;
		float 	increment = (drawRegion.width / UnityScript.Lang.UnityBuiltins.parseFloat(columns));
		
		//Sets the background of the bottom bar
		GUI.Box(new Rect(0, 0, drawRegion.width, drawRegion.height), "", "BarBackground");
		
		//yPos = Vertical Position
		float yPos = (drawRegion.height-itemHeight)/2 + 3;
		
		//Set the spacing for the buttons apart from the border of the BG
		float xPos = 80;
		increment = (drawRegion.width-xPos*2) / (columns-1);
		xPos -= 5;
		
		//Drawing the Home Button
		if(GUI.Button(new Rect(xPos, yPos, 45, 50),"","HomeBtn")){
			clearScreenData();								//Clear old data
			
			if(anatomyComponent != null){
				enableRenderersOnObject(true, anatomyComponent);
			}
			
			goToHomeScreen();					//And clear the page.
			toggleButtons("");					//Leave anim window
		}
		
		if (moreFlag || contactFlag || storeFlag || helpFlag) {
			GUI.enabled = false;
		}
		
		xPos += increment;
		
		//Reset the normal skin
		if (_showGradientBackground) {
			originalSkin = (GUISkin)Resources.Load("VB_GUISkin_dark");
			GUI.skin = originalSkin;
		}
		
		if (quickviewsFlag) {
		GUI.enabled = false;	
		}
		
		//**Region buttons
		if (GUI.Button(new Rect(xPos-10, yPos-3, 65, 50),(Texture2D)Resources.Load("textures/ui/bottom/region_std"), "noBG")) 
		{
			clearScreenData();
			if (!PlayerPrefs.HasKey("_quickviewTip") || PlayerPrefs.GetInt("_quickviewTip") == 0) tipShowing = true;
			enterQuickviewMode();
		}
		
		if (quickviewsFlag && !moreFlag && !contactFlag && !storeFlag && !helpFlag) {
		GUI.enabled = true;	
		}
		
		xPos += increment;
		
		if (onBoneScreen) GUI.enabled = false;
		
		//**Bone buttons
		if(GUI.Button(new Rect(xPos-10, yPos-3, 65, 50),(Texture2D)Resources.Load("textures/ui/bottom/bone_std"), "noBG"))
		{
			clearScreenData();
			studyByBoneQuickview=false;
			goToBoneScreen();
		}
		
		if (onBoneScreen && !moreFlag && !contactFlag && !storeFlag && !helpFlag) {
			GUI.enabled = true;	
		}
		
		xPos += increment;
		
		if (onGalleryScreen) GUI.enabled = false;
		//**Gallery buttons
		if(GUI.Button(new Rect(xPos-10, yPos-3, 65, 50),(Texture2D)Resources.Load("textures/ui/bottom/gallery_std"), "noBG"))
		{
			clearScreenData();
			goToGalleryScreen();					
		}
		
		if (onGalleryScreen && !moreFlag && !contactFlag && !storeFlag && !helpFlag) {
			GUI.enabled = true;	
		}
		
		xPos += increment;
		

		if (isQuizModeActive) GUI.enabled = false;
		
		//**Quiz buttons
		if(GUI.Button(new Rect(xPos-10, yPos-3, 65, 50),(Texture2D)Resources.Load("textures/ui/bottom/quiz_std"), "noBG"))
		{
			clearScreenData();
			enterQuizMenuMode();
		}
		
		if (isQuizModeActive && !moreFlag && !contactFlag && !storeFlag && !helpFlag) {
			GUI.enabled = true;	
		}
		
		xPos += increment;
		
		if (onJointsScreen) GUI.enabled = false;
		
		//**Joints buttons
		if(GUI.Button(new Rect(xPos-10, yPos-3, 65, 50),(Texture2D)Resources.Load("textures/ui/bottom/joints_std"), "noBG"))
		{
			clearScreenData();
			goToJointsScreen();
		}
		
		if (onJointsScreen && !moreFlag && !contactFlag && !storeFlag && !helpFlag) {
			GUI.enabled = true;	
		}
		
		xPos += increment;
		
		if (onIndexScreen) GUI.enabled = false;
		
		//**Index buttons
		if(GUI.Button(new Rect(xPos + 4, yPos - 1-3, 36, 53),(Texture2D)Resources.Load("textures/btn_index_std"), "noBG"))
		{
			clearScreenData();
			indexQuickview=false;
			goToIndexScreen();
		}
		
			if (onIndexScreen && !moreFlag && !contactFlag && !storeFlag && !helpFlag) {
				GUI.enabled = true;	
			}
			
			xPos += increment;
			
			if (moreFlag || contactFlag || storeFlag || helpFlag) {
				GUI.enabled = true;	
			}
			moreRect= new Rect(drawRegion.x + xPos - 110 - 45, drawRegion.y - 252, 220, 252);

			//Drawing the More Button
			if(GUI.Button(new Rect(xPos,yPos, 45, 50),"","moreBtn")){
				moreFlag = !moreFlag;					//Toggle
				infoFlag = false;						//Close info
				landmarkFlag = false;					//Close landmarks
				toolsFlag = false;						//Close tools
				definitionFlag = false;					//Close definition window
				searchFlag = false;						//Close search window
				contactFlag = false;					//Close contact window
				storeFlag = false;					//Close store window
				helpFlag = false;						//Close help window
			}
		
		xPos += increment;
		xPos = xPos + increment;
		
		string quickviewButtonStyle=null;
		
		if (quickviewsSelection != "custom") {
			quickviewButtonStyle="myViews";
		}
		else {
			quickviewButtonStyle="myViewsSelected";
		}			
		
		//This button is the way to access QV from the animation windows.
		//**QuickviewAccess button
		if(GUI.Button(new Rect(0, yPos-3,35, 58),"", quickviewButtonStyle) || 
		   GUI.Button(new Rect(0, Screen.height-58,55, 58),"", "noBG") 
		  ){
			if(drawFlag==false) {
				selectionFunctionsReference.deselectAll("placeholder");
				clearScreenData();
				if (!PlayerPrefs.HasKey("_quickviewTip") || PlayerPrefs.GetInt("_quickviewTip") == 0) tipShowing = true;
				jointsQuickview=false;
			  	enterQuickviewMode();
				
				//Load and sort custom views no matter what.					
			  	customThumbsLoaded=false;
			  	if(viewSaverReference.sortBy=="alpha"){
			  		viewSaverReference.alphaSort();
			  	}else{
			  		viewSaverReference.timeSort();
			  	}
				viewSaverReference.loadCustomViewList();
				
			  	switchQuickviews("custom");			//Yes this is right, we're ALREADY in QV mode, 
														//switchQV handles going to custom viewer
				reposition(true);
			} else {
				//The issue here is that users can both enter and exit custom viewer without
				//drawing being disabled.
				showingDrawPopupWarning = true;			//Disallow this button while we are still in draw mode 
			}
		}
	
	GUI.EndGroup();
	
	GUI.skin = vbSkin;
		
	}//end draw section bar
	
	
	public virtual void drawGalleryBar(Rect drawRegion)
	{
		GUI.BeginGroup(drawRegion);
		GUI.skin = bottomBarSkin;
		GUISkin originalSkin = vbSkin;
		
		if( _showGradientBackground ||  inGalleryMovie == true)
		{	
			originalSkin = (GUISkin)Resources.Load("BottomBarItems_Dark");
			GUI.skin = originalSkin;
		}
		
		int columns = 9;
		
		float itemWidth = 55;
		float itemHeight = 55;
		float increment = (drawRegion.width/UnityScript.Lang.UnityBuiltins.parseFloat(columns));
		
		GUI.Box(new Rect(0, 0, drawRegion.width, drawRegion.height), "","BarBackground");
		
		float xPos = 0 * increment + ((increment-itemWidth)/2);
		float yPos=(drawRegion.height-itemHeight)/2 + 3;
		
		//**Home button
		if(GUI.Button(new Rect(xPos, yPos, 45, 50),"","HomeBtn")){
			if(inGalleryMovie==true){
				inGalleryMovie=false;
				destroyMovie();
			}
			imageFlag=false;
			imageTex=null;
			imageName=string.Empty;
			leaveIndexScreen();
			leaveBoneScreen();
			leaveGalleryScreen();
			leaveQuizMenuMode();
			isQuizModeActive = false;
			
			if(anatomyComponent != null){
				enableRenderersOnObject(true, anatomyComponent);
			}
			goToHomeScreen();
			toggleButtons("");
		}
		
		xPos += increment;
		
		//When in movie, disable the Menu button
		if(onGalleryScreen && inGalleryMovie==false) GUI.enabled = false;
		
		//**Menu button
		if(GUI.Button(new Rect(xPos, yPos, 45, 50),"","MenuBtn")) {
			if(inGalleryMovie==true){
				inGalleryMovie=false;
				destroyMovie();
			}else{
				moreFlag = false;						//Close more menu
				drawFlag = false;						//Close draw window
				imageFlag = false;						//Close image flag
				imageTex = null;						//Clear out texture
				imageName = "";							//Clear out name
				isExceptionView=false;					//Cross section flag
				crossSectionDisableButtons = false; 	//Cross section flag.
				
				if (indexQuickview) {
					indexQuickview=false;
					goToIndexScreen();
				}
				else goToGalleryScreen();
			}//end else (not in movie.)
		}
		
		if(!inGalleryMovie)GUI.enabled = false;
		xPos += increment;
		
		//**Play Button
		if(GUI.Button(new Rect(xPos, yPos, 45, 50),"",
						inGalleryMovie==true && movieTex!=null && movieTex.isPlaying ? "PauseBtn" : "PlayBtn"
					 )){
			if(inGalleryMovie==true){
				if(movieTex.isPlaying) {
					movieTex.Pause();
					movieAsset.audio.Pause();
					keepTrackOfMovieTime=false;
				} else {
					movieTex.Play();
					movieAsset.audio.Play();
					keepTrackOfMovieTime=true;
				}
			}else{
				refMan.animationMan().playAnimation();
			}
		}
			GUI.enabled = false;
		xPos += increment;
		
		GUI.Box(new Rect(xPos, yPos+5, 45 + increment*4, 40), "", "horizontalSlider");
		
		xPos += increment;
		xPos += increment;
		xPos += increment;
		
		GUI.skin = originalSkin;
		
		xPos += increment;
		xPos += increment;
		
		GUI.enabled = true;
		
		if( _showGradientBackground ){	
			originalSkin = (GUISkin)Resources.Load("VB_GUISkin_dark");
			GUI.skin = originalSkin;
		}
		
		//Drawing the More Button
		moreRect= new Rect(drawRegion.x + xPos - 110 - 45, drawRegion.y - 252, 220, 252);
		if(GUI.Button(new Rect(xPos,yPos, 45, 50),"","moreBtn")){
			moreFlag = !moreFlag;					//Toggle
			infoFlag = false;						//Close info
			landmarkFlag = false;					//Close landmarks
			toolsFlag = false;						//Close tools
			definitionFlag = false;					//Close definition window
			searchFlag = false;						//Close image search window
			contactFlag = false;					//Close contact window
			storeFlag = false;					//Close store window
			helpFlag = false;						//Close help window
		}
		
		xPos += increment;
		
		xPos = xPos + increment;
		
		
		GUI.EndGroup();
		
		GUI.skin = vbSkin;
	}//end draw gallery bar
	
	//*****
	public virtual void drawAnimationBar(Rect drawRegion)
	{
		GUI.BeginGroup(drawRegion);
		GUI.skin = bottomBarSkin;
		GUISkin originalSkin = bottomBarSkin;
		
		//Determining the skin and setting it based on the background
		if( _showGradientBackground) {
			originalSkin = (GUISkin)Resources.Load("BottomBarItems_Dark");
			GUI.skin = originalSkin;
		}
		
		int columns = 9;
		float itemWidth = 55;
		float itemHeight = 55;
		float increment = (drawRegion.width / UnityScript.Lang.UnityBuiltins.parseFloat(columns));
		
		GUI.Box(new Rect(0, 0, drawRegion.width, drawRegion.height), "", "BarBackground");
		
		float xPos = 0*increment + ((increment-itemWidth)/2);
		float yPos=(drawRegion.height-itemHeight)/2 + 3;
		
		if (tipShowing) {
			GUI.enabled = false;	
		}
		if (GUI.Button(new Rect(xPos,yPos, 45, 50),"","HomeBtn")) {
			leaveJointsScreen();
			selectionFunctionsReference.deselectAll("");
			refMan.animationMan().pauseAnimation();
			refMan.animationMan().unloadAnimation();
			isQuizModeActive = false;
			
			if(anatomyComponent != null) {
				enableRenderersOnObject(true, anatomyComponent);
			}
			
			goToHomeScreen();
			toggleButtons("");
			
		}
		
		xPos += increment;
		
		if (_showGradientBackground) GUI.enabled = false;
		
		//Deselect and return to current joint view
		if (GUI.Button(new Rect(xPos,yPos, 45, 50),"","MenuBtn")) {
			if(drawFlag==false) {
				
				//Flags
				bool reopenIndex = indexQuickview;
				bool reopenBoneScreen = studyByBoneQuickview;
				bool reopenGallery = crossSectionDisableButtons;

				selectionFunctionsReference.deselectAll("placeholder");		//selection manager will take care of resetting view.
				
				infoFlag = false;						//Close info
				moreFlag = false;						//Close more menu
				isExceptionView = false;				//Disable exception view at end of use. testing.
				landmarkFlag = false;					//Close landmarks
				toolsFlag = false;						//Close tools
				jointsQuickview = false;				//Closes joints quickview
				studyByBoneQuickview = false;			//Default which quickview to open on menu press
				indexQuickview = false;					//Clear index flag
				searchFlag = false;						//Close image search window
				quickviewsFlag = false;					//Close quickviews
				definitionFlag = false;					//Close definition window
				crossSectionDisableButtons = false; 	//Close cross section flag.
				mainScriptReference.oldBounds = new Bounds(Vector3.zero, Vector3.zero);	//Here because old bounds used in chop functions.
				mainScriptReference.oldPosBounds = new Bounds(Vector3.zero, Vector3.zero);
				showActionsForBottomBar = false;
				
				//fixes bug with not being able to get back into slice or pelvis out w/o stopping anim.
				refMan.animationMan().pauseAnimation();//Call before unloading anim.
				refMan.animationMan().unloadAnimation();   //Call before switching textures.
				referenceManager.textureSwapper().swapMaps(false);		//make sure texture is closed.
				
				if(anatomyComponent != null){
					enableRenderersOnObject(true, anatomyComponent);
				}
				
				//***Exit back to either the index, bone, or joints screen***
				if(reopenIndex == true) {
					goToIndexScreen();
					
				} else if(reopenBoneScreen == true) {
					goToBoneScreen();
					
				} else if(lastQuickviewsSelection == "cross-section") {
					//Flag
					lastQuickviewsSelection = string.Empty;
					
					goToGalleryScreen();
					
				} else if(reopenGallery == false) {
					goToJointsScreen();
					
				} else {
					goToGalleryScreen();
					
				}//end else (index, bone, or joints screen)
			}else{
				showingDrawPopupWarning = true;
			}
		}//end deselect and return
		
		xPos += increment;
		
		//**Definition Button - Enabled or not dependent on the gui skin...
		//	Only definitions of (object + joint name pairs) exist, and requires a minimum
		// 	number of items selected to show something.
		// **Enabling and disabling functionality now based on where animation is.
		if(crossSectionDisableButtons == false && selectionFunctionsReference.lastSelectedObject != null) {
			string hashKeyVersion;
			hashKeyVersion = utilityFunctionsReference.getID(selectionFunctionsReference.lastSelectedObject.gameObject);
			
			if(hashKeyVersion.Contains("_sagittal") || hashKeyVersion.Contains("_coronal") || refMan.animationMan().animationModeIsOn() ) {
				if(hashKeyVersion.Contains("_")) {
					hashKeyVersion = hashKeyVersion.Substring(0, hashKeyVersion.IndexOf("_"));
				}
			}
			if( systemLoadingBarReference.definitionsHash[hashKeyVersion] == null ){
				GUI.enabled = false;
				definitionFlag=false;
			}
		}
		
		if(GUI.Button(new Rect(xPos,yPos, 45, 50),"","DefinitionBtn")){
			if(drawFlag==false) {
				definitionFlag = !definitionFlag;		//Definition
				infoFlag = false;						//Info
				moreFlag = false;						//More menu
				landmarkFlag = false;					//Landmarks
				toolsFlag = false;						//Tools
				searchFlag = false;						//Search
				storeFlag = false;						//Store
				contactFlag = false;					//Contact
			} else {
				showingDrawPopupWarning = true;			//Disallow this button while we are still in draw mode 
			}
		}
		
		if( _showGradientBackground==false && crossSectionDisableButtons==false && !tipShowing ) {
			GUI.enabled = true;
		}
		
		xPos += increment;
		if(refMan.animationMan().getPlayState()=="PLAY") {
			if(GUI.Button(new Rect(xPos,yPos, 45, 50),"","PauseBtn")) {//button for pause button
				refMan.animationMan().pauseAnimation();
			}
		} else { 
			if(refMan.animationMan().getPlayState()=="PAUSE") {
				if(GUI.Button(new Rect(xPos,yPos, 45, 50),"","PlayBtn")){//button for play button
					refMan.animationMan().playAnimation();
				}
			}
		}
		
		xPos += increment;
		//Call to new time slider
		refMan.animationMan().presentTimeSlider(new Rect(xPos, yPos+5, 45+increment, 40));
		
		xPos += increment;
		xPos += increment;
		if(refMan.animationMan().isLoopModeOn()==true){
			if(GUI.Button(new Rect(xPos,yPos, 45, 50),"","LoopBtn")) {
				refMan.animationMan().enableLoopMode(false);
			}
		} else {
			if(refMan.animationMan().isLoopModeOn()==false){
				if(GUI.Button(new Rect(xPos,yPos, 45, 50),"","PlayOnceBtn")) {
					refMan.animationMan().enableLoopMode(true);
				}
			}
		}
		
		xPos += increment;
		
		if(crossSectionDisableButtons==true && refMan.animationMan().animationModeIsOn()==true) {
			GUI.enabled = false;
		}
		//**info button
		if(GUI.Button(new Rect(xPos,yPos, 45, 50),"","InfoBtn")) {
			infoFlag = !infoFlag;					//Toggle
			moreFlag = false;						//Close more menu
			landmarkFlag = false;					//Close landmarks
			toolsFlag = false;						//Close tools
			definitionFlag = false;					//Close definition window
			searchFlag = false;						//Close search window
		}
		
		if(tipShowing == false) {
			if(_showGradientBackground==true || ( crossSectionDisableButtons==true && refMan.animationMan().animationModeIsOn()==true ) ) {
				GUI.enabled = true;
			}
		}
		
		xPos += increment;
		
		if( _showGradientBackground ) {
			originalSkin = (GUISkin)Resources.Load("VB_GUISkin_dark");
			GUI.skin = originalSkin;
			
		} else {
			GUI.skin = vbSkin;
		}
		
		//Drawing the More Button
		moreRect = new Rect(drawRegion.x + xPos - 110 - 45, drawRegion.y - 252, 220, 252);
		if( GUI.Button(new Rect(xPos, yPos, 45, 50),"","moreBtn")) {
			if(drawFlag==false) {
				moreFlag = !moreFlag;					//Toggle
				infoFlag = false;						//Close info
				landmarkFlag = false;					//Close landmarks
				toolsFlag = false;						//Close tools
				definitionFlag = false;					//Close definition window
				searchFlag = false;						//Close search window
				contactFlag = false;					//Close contact window
				storeFlag = false;					//Close store window
				helpFlag = false;						//Close help window
			} else {
				showingDrawPopupWarning = true;			//Disallow this button while we are still in draw mode 
			}
		}
		
		GUI.skin = bottomBarSkin;
		
		if (tipShowing) {
			GUI.enabled = true;	
		}
		
		xPos = xPos + increment;
		xPos = xPos + increment;
		GUI.EndGroup();
				
		GUI.skin = vbSkin;
	}//end draw animation bar
}//end guiMenu class
