/*
 * Draws four immediate-mode menu screens, each redrawn every GUI pass: a joints grid, a media
 * gallery, a full-screen gallery image viewer and a scrolling study-by-bone list. Each draw method
 * paints its background textures, then disables all controls while any of moreFlag, contactFlag,
 * storeFlag or helpFlag is set, and re-enables them at the end. A click usually calls the matching
 * leave method first, then sets shared quickview or image state and calls reposition(true). The go
 * and leave methods switch the on-screen flags and the gradient background, and the leave methods
 * call destroyBgImages.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Timers;
using UnityEngine;

public partial class guiMenu : MonoBehaviour
{
	/// <summary>
	/// Lays out six joint buttons in a three-by-two grid. Each cell is a third of the screen wide
	/// and half the content height, with a 28-pixel grey bar across its top.
	/// </summary>
	public virtual void drawJointsScreen ()
	{
		// Background textures
		GUI.DrawTexture(new Rect(0, topBarHeight, Screen.width, Screen.height - topBarHeight - bottomBarHeight), (Texture2D)Resources.Load("textures/light_bg"));
		GUI.DrawTexture(new Rect(Screen.width / 3f, topBarHeight, 2, Screen.height - topBarHeight - bottomBarHeight), (Texture2D)Resources.Load("textures/dark_bg"));
		GUI.DrawTexture(new Rect(Screen.width * 2f / 3f, topBarHeight, 2, Screen.height - topBarHeight - bottomBarHeight), (Texture2D)Resources.Load("textures/dark_bg"));

		GUI.DrawTexture(new Rect(0, topBarHeight, Screen.width, 28), (Texture2D)Resources.Load("textures/solidgreybar"));
		GUI.DrawTexture(new Rect(0, topBarHeight + (Screen.height - topBarHeight - bottomBarHeight) / 2, Screen.width, 28), (Texture2D)Resources.Load("textures/solidgreybar"));

		// PARAMETERS
		float images_width = 338;
		float images_height = 305;

		// Shrinks the 338x305 images to a third of the screen width and keeps their aspect ratio.
		// For example, Screen.width 960 gives width 320 and height 305*320/338 ≈ 288.8;
		// Screen.width / 3 is integer division, so 1000 gives 333.
		if (images_width * 3 > Screen.width)
		{
			images_width = Screen.width / 3;
			images_height = 305f * images_width / 338f;
		}

		// This check runs second, so height wins when both limits apply: two images plus two
		// 28-pixel bars must fit in the content height, and the width is then recomputed from the
		// height.
		if ((images_height + 28) * 2 > Screen.height - topBarHeight - bottomBarHeight)
		{
			images_height = (Screen.height - topBarHeight - bottomBarHeight - 28f * 2f) / 2f;
			images_width = 338f * images_height / 305f;
		}

		// Greys out and blocks the grid while an overlay flag is set; the matching block at the
		// end restores GUI.enabled.
		if (moreFlag || contactFlag || storeFlag || helpFlag)
		{
			GUI.enabled = false;
		}

		float buttonWidth = Screen.width / 3;
		float buttonHeight = (Screen.height - topBarHeight - bottomBarHeight) / 2;
		Rect buttonRect = new Rect();

		// The button covers the whole cell, bar strip included, and has no visible background. On
		// a click the screen is left before the action view loads, and infoFlag is set before
		// reposition runs.
		buttonRect = new Rect(0, topBarHeight, buttonWidth, buttonHeight);
		if (GUI.Button(buttonRect, "Ball-and-Socket Joints", "noBG"))
		{
			leaveJointsScreen();
			loadActionView("action_ballsocket");
			infoFlag = true; reposition(true);
		}
		// Centres the image horizontally in the cell and vertically in the part of the cell below
		// the 28-pixel bar.
		GUI.DrawTexture(new Rect(buttonRect.x + (buttonRect.width - images_width) / 2, buttonRect.y + 28 + (buttonRect.height - 28 - images_height) / 2, images_width, images_height), (Texture2D)Resources.Load("textures/joints/ballsocket"));

		buttonRect.x = buttonWidth;
		if (GUI.Button(buttonRect, "Condyloid (Ellipsoid) Joints", "noBG"))
		{
			leaveJointsScreen();
			loadActionView("action_ellipsoid");
			infoFlag = true; reposition(true);
		}
		GUI.DrawTexture(new Rect(buttonRect.x + (buttonRect.width - images_width) / 2, buttonRect.y + 28 + (buttonRect.height - 28 - images_height) / 2, images_width, images_height), (Texture2D)Resources.Load("textures/joints/condyloid"));

		buttonRect.x = buttonWidth * 2;
		if (GUI.Button(buttonRect, "Gliding (Plane) Joints", "noBG"))
		{
			leaveJointsScreen();
			loadActionView("action_gliding");
			infoFlag = true; reposition(true);
		}
		GUI.DrawTexture(new Rect(buttonRect.x + (buttonRect.width - images_width) / 2, buttonRect.y + 28 + (buttonRect.height - 28 - images_height) / 2, images_width, images_height), (Texture2D)Resources.Load("textures/joints/glidingplane"));

		// Starts the second row: x goes back to zero and y moves down one cell height.
		buttonRect.x = 0;
		buttonRect.y += buttonHeight;
		if (GUI.Button(buttonRect, "Hinge Joints", "noBG"))
		{
			leaveJointsScreen();
			loadActionView("action_hinge");
			infoFlag = true; reposition(true);
		}
		GUI.DrawTexture(new Rect(buttonRect.x + (buttonRect.width - images_width) / 2, buttonRect.y + 28 + (buttonRect.height - 28 - images_height) / 2, images_width, images_height), (Texture2D)Resources.Load("textures/joints/hinge"));

		buttonRect.x = buttonWidth;
		if (GUI.Button(buttonRect, "Pivot Joints", "noBG"))
		{
			leaveJointsScreen();
			loadActionView("action_pivot");
			infoFlag = true; reposition(true);
		}
		GUI.DrawTexture(new Rect(buttonRect.x + (buttonRect.width - images_width) / 2, buttonRect.y + 28 + (buttonRect.height - 28 - images_height) / 2, images_width, images_height), (Texture2D)Resources.Load("textures/joints/pivot"));

		// This equals buttonWidth * 2 only when the width divides by three. With width 1000,
		// buttonWidth is 333 and x is 667, so the last cell absorbs the remainder.
		buttonRect.x = Screen.width - buttonWidth;
		if (GUI.Button(buttonRect, "Saddle Joints", "noBG"))
		{
			leaveJointsScreen();
			loadActionView("action_saddle");
			infoFlag = true; reposition(true);
		}
		GUI.DrawTexture(new Rect(buttonRect.x + (buttonRect.width - images_width) / 2, buttonRect.y + 28 + (buttonRect.height - 28 - images_height) / 2, images_width, images_height), (Texture2D)Resources.Load("textures/joints/saddle"));

		if (moreFlag || contactFlag || storeFlag || helpFlag)
		{
			GUI.enabled = true;
		}
	}
	
	/// <summary>
	/// Ends the joints screen and turns the gradient background off.
	/// </summary>
	public virtual void leaveJointsScreen ()
	{
		onJointsScreen = false;
		showGradientBackground = false;
		destroyBgImages();
	}
	
	/// <summary>
	/// Turns on the gallery screen with the gradient background and, unlike goToIndexScreen, leaves
	/// bgImage alone.
	/// </summary>
	public virtual void goToGalleryScreen ()
	{
		onGalleryScreen = true;
		showGradientBackground = true;
	}
	
	/// <summary>
	/// Builds two thumbnail sections, movies from galleryMovies and illustrations from
	/// galleryImages. Sizes and y positions scale by Mathf.Min(768, Screen.height) /
	/// standardHeight, so screens taller than 768 get no larger thumbnails.
	/// </summary>
	public virtual void drawGalleryScreen ()
	{
		// Background textures
		GUI.DrawTexture(new Rect(0, topBarHeight, Screen.width, Screen.height - topBarHeight - bottomBarHeight), (Texture2D)Resources.Load("textures/light_bg"));

		// PARAMETERS
		int aX = 36; //x location for "Animations and Cross-Sections" and "Illustrations" text
		int horX = 500; //Width of "Animations and Cross-Sections" and "Illustrations" text
		int horY = 32; //Height of "Animations and Cross-Sections" and "Illustrations" text
		int loc = 16; //Vertical gap between rows of thumbnail buttons

		// GRADIENT TOP BAR
		GUI.DrawTexture(new Rect(0, topBarHeight, Screen.width, 28), (Texture2D)Resources.Load("textures/greybar"));
		
		// TEXT - ANIMATIONS + CROSS-SECTIONS, ILLUSTRATIONS
		GUI.Label(new Rect(aX, topBarHeight + 4, horX, horY), "Animations and Cross-Sections", "Size16");
		// The Illustrations bar and label sit at scaled absolute y positions that are not offset
		// by topBarHeight.
		GUI.DrawTexture(new Rect(0, 274 * Mathf.Min(768, Screen.height) / standardHeight, Screen.width, 28), (Texture2D)Resources.Load("textures/greybar"));
		GUI.Label(new Rect(aX, 278 * Mathf.Min(768, Screen.height) / standardHeight, horX, horY), "Illustrations", "Size16");
		
		// MOVIE THUMB BUTTONS
		int currImage = 0;
		int imageWidth = (int)(72 * Mathf.Min(768, Screen.height) / standardHeight);
		int imageHeight = (int)(100 * Mathf.Min(768, Screen.height) / standardHeight);
		int locX = imageWidth / 2;
		int num = 9;
		// Splits the width left after both margins and num thumbnails into num equal gaps, and the
		// first thumbnail starts half a gap in. For example, width 1024 with imageWidth 72 gives
		// locX 36, locX2 (1024-72-648)/9 = 33 and a start x of 52.
		int locX2 = (Screen.width - locX * 2 - imageWidth * num) / num;
		int currLocX = locX + locX2 / 2;
		int currLocY = (int)(125 * Mathf.Min(768, Screen.height) / standardHeight);
		
		galleryAsset reference = null;
		String currFile = null;
		if(moreFlag || contactFlag || storeFlag || helpFlag)
		{
			GUI.enabled = false;
		}

		// For entries whose file is "action", a thumbnail path is chosen only for list indices 5
		// to 8. Any other index keeps currFile from the previous pass of the loop.
		for(currImage = 0; currImage < galleryMovies.Count; currImage++)
		{
			reference = galleryMovies[currImage];
			if(reference.file == "action")
			{
				switch(currImage)
				{
				case 5:
					currFile = "quickviews/standard/cross-section_thumb_02";
					break;
				case 6:
					currFile = "quickviews/standard/cross-section_thumb_04";
					break;
				case 7:
					currFile = "quickviews/standard/cross-section_thumb_05";
					break;
				case 8:
					currFile = "quickviews/standard/cross-section_thumb_06";
					break;
				}
			}
			else
				currFile = "gallery_icons/" + reference.file;
			
			String reference1 = reference.shortName;
			// Below 768 pixels of height, a space is inserted so the label can wrap inside the
			// narrow thumbnail.
			if (reference.shortName == "Osteoporosis" && Screen.height < 768)
				reference1 = "Osteo- porosis";
			if (GUI.Button(new Rect(currLocX, currLocY, imageWidth, imageHeight), new GUIContent(reference1, Resources.Load(currFile) as Texture2D), "quickviewsThumbDark"))
				if(reference.file == "action")
				{
					quickviewsObject tempQuickviewData = null;
					// These two values are set before the switch, so every action entry gets them;
					// case 5 then sets showActionsForBottomBar back to true.
					showActionsForBottomBar = false;
					lastQuickviewsSelection = "cross-section";

					switch(currImage)
					{
						case 5:
						//Exploding Skeleton
							leaveGalleryScreen();
							// Shows the tip when the "_insideTip" preference is missing or zero.
							if(!PlayerPrefs.HasKey("_insideTip") || PlayerPrefs.GetInt("_insideTip") == 0) tipShowing = true;
							showActionsForBottomBar = true;
							_showGradientBackground = false;
							loadActionView("action_exploding");
							crossSectionDisableButtons = true;
							disableLandmarksButton = true;
							reposition(true);
							break;
						case 6:
						//Exposing Blood Vessels on Skull
							leaveGalleryScreen();
							// Cases 6, 7 and 8 take entries 3, 4 and 5 of the "cross-section"
							// list. Their thumbnails _04, _05 and _06 follow the same one-based
							// numbering the bone screen uses.
							tempQuickviewData = (viewHash["cross-section"] as List<quickviewsObject>)[3];
							isExceptionView = tempQuickviewData.exception;
							if(!PlayerPrefs.HasKey("_insideTip") || PlayerPrefs.GetInt("_insideTip") == 0) tipShowing = true;
							disableLandmarksButton = true;
							crossSectionDisableButtons = true;
							
							quickviewsScale = tempQuickviewData.originalSize;
							quickviewsTimeline = tempQuickviewData.timeline;
							// The timeline is started as a coroutine on the timeline manager, so
							// its setup runs over later frames rather than inside this GUI pass.
							timelineManagerFunctionsReference.StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
							quickviewsFullName = tempQuickviewData.fullName;
							quickviewsShortName = tempQuickviewData.shortName;
							quickviewsSelection = string.Empty;
							showLogo = true;
							
							// Only Clear depends on the null check; the null assignment runs every
							// time because it is a separate statement.
							if(thumbTexArray != null) thumbTexArray.Clear(); thumbTexArray = null;
							lastImagePath = string.Empty;

							_showGradientBackground = false;
							reposition(true);
							break;
						case 7:
							//Sagittal Head
							leaveGalleryScreen();
							tempQuickviewData = (viewHash["cross-section"] as List<quickviewsObject>)[4];
							isExceptionView = tempQuickviewData.exception;
							if(!PlayerPrefs.HasKey("_insideTip") || PlayerPrefs.GetInt("_insideTip") == 0) tipShowing = true;
							disableLandmarksButton = true;
							crossSectionDisableButtons = true;
							
							quickviewsScale = tempQuickviewData.originalSize;
							quickviewsTimeline = tempQuickviewData.timeline;
							timelineManagerFunctionsReference.StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
							quickviewsFullName = tempQuickviewData.fullName;
							quickviewsShortName = tempQuickviewData.shortName;
							quickviewsSelection = string.Empty;
							showLogo = true;
							
							if(thumbTexArray != null) thumbTexArray.Clear(); thumbTexArray = null;
							lastImagePath = string.Empty;
							
							_showGradientBackground = false;
							reposition(true);
							break;

						case 8:
						//Sagittal Half Head
							leaveGalleryScreen();
							tempQuickviewData = (viewHash["cross-section"] as List<quickviewsObject>)[5];
							isExceptionView = tempQuickviewData.exception;
							if(!PlayerPrefs.HasKey("_insideTip") || PlayerPrefs.GetInt("_insideTip") == 0) tipShowing = true;
							disableLandmarksButton = true;
							// Unlike cases 6 and 7, this view leaves the cross-section buttons
							// enabled.
							crossSectionDisableButtons = false;
							
							quickviewsScale = tempQuickviewData.originalSize;
							quickviewsTimeline = tempQuickviewData.timeline;
							timelineManagerFunctionsReference.StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
							quickviewsFullName = tempQuickviewData.fullName;
							quickviewsShortName = tempQuickviewData.shortName;
							quickviewsSelection = string.Empty;
							showLogo = true;
							
							if(thumbTexArray != null) thumbTexArray.Clear(); thumbTexArray = null;
							lastImagePath = string.Empty;
							
							_showGradientBackground = false;
							reposition(true);
							break;
					}
				} else {
					// Movie entries only record launch data in PlayerPrefs and set inGalleryMovie.
					// The gallery is not left here, so onGalleryScreen stays true.
					inGalleryMovie = true;
					PlayerPrefs.SetInt("_launchMovie", 1);
					PlayerPrefs.SetString("_movieStr", reference.file);
					PlayerPrefs.SetInt("_movieMode", 2);	// remember that 2 = Gallery mode
					PlayerPrefs.SetString("_movieName", reference.fullName);
				}


			// Moves one slot right and wraps once x passes the last slot. With the numbers above,
			// nine items reach 52+9*105 = 997, which is at least 105*9+36 = 981, so the tenth item
			// goes to the next row.
			currLocX += locX2 + imageWidth;
			if (currLocX >= (locX2 + imageWidth) * num + locX)
			{
				currLocX = locX + locX2 / 2;
				currLocY += imageHeight + loc;
			}
		}

		// ILLUSTRATIONS
		num = 8;
		// Illustrations use eight per row, so the gap and start x are recomputed while imageWidth
		// and locX are kept. The section starts at a fixed scaled y, whatever the number of movie
		// rows.
		locX2 = (Screen.width - locX * 2 - imageWidth * num) / num; currLocX = locX + locX2 / 2;
		currLocY = (int)(340 * Mathf.Min(768, Screen.height) / standardHeight);

		for (currImage = 0; currImage < galleryImages.Count; currImage++)
		{
			reference = galleryImages[currImage];
			currFile = reference.file;

			// The icon comes from gallery_icons/ and the full image from images/, both under the
			// same file name.
			if (GUI.Button(new Rect(currLocX, currLocY, imageWidth, imageHeight), new GUIContent(reference.shortName, Resources.Load("gallery_icons/" + currFile) as Texture2D), "quickviewsThumbDark"))
			{
				leaveGalleryScreen();
				// These fields feed drawGalleryImage and are cleared by its Done button.
				imageFlag = true; imageName = reference.fullName; imageText = reference.text;
				imageTex = Resources.Load("images/" + reference.file) as Texture2D;
			}

			currLocX += locX2 + imageWidth;
			if (currLocX >= (locX2 + imageWidth) * num + locX)
			{
				currLocX = locX + locX2 / 2;
				currLocY += imageHeight + loc;
			}
		}

		if (moreFlag || contactFlag || storeFlag || helpFlag)
		{
			GUI.enabled = true;
		}
	}
	
	/// <summary>
	/// Fits the image to the content height at the fixed ratio, centred horizontally. If that is
	/// too wide, it fits to the full screen width and centres vertically instead. For example,
	/// content height 600 gives width ≈ 848.6; on an 800-wide screen that switches to 800x565.6,
	/// moved down by (600-565.6)/2 = 17.2.
	/// </summary>
	public virtual void drawGalleryImage ()
	{
		float theHeight = Screen.height - topBarHeight - bottomBarHeight;
		float theWidth = theHeight * 1.4143647f;
		float locX = (Screen.width - theWidth) / 2;
		float locY = topBarHeight;
		
		if(locX < 0) //Switch to width adjustment
		{
			theWidth = Screen.width;
			theHeight = theWidth * 0.70703125f;
			locX = 0;
			locY += (Screen.height - topBarHeight - bottomBarHeight - theHeight) / 2;
		}
		
		// Draw a black box for background
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty, "BlackBox");
		
		// Draw Image
		GUI.DrawTexture(new Rect(locX, locY, theWidth, theHeight), imageTex);
		
		// Done Button
		if (GUI.Button(new Rect(20, 2, 60, 35), string.Empty, "doneBtn"))
		{
			// Clearing imageFlag and the image data ends the viewer; indexQuickview then chooses
			// which screen to return to.
			imageFlag = false; imageTex = null; imageText = string.Empty; imageName = string.Empty;
			
			if(indexQuickview)
				goToIndexScreen();
			else
				goToGalleryScreen();
		}

		// Measures the caption height with the ImageBox style at full screen width and anchors the
		// box just above the bottom bar, on top of the image.
		float boxHeight = GUI.skin.GetStyle("ImageBox").CalcHeight(new GUIContent(imageText), Screen.width);
		GUI.Box(new Rect(0, Screen.height - boxHeight - bottomBarHeight, Screen.width, boxHeight), imageText, "ImageBox");
	}
	
	/// <summary>
	/// Unlike leaveJointsScreen, this does not reset showGradientBackground.
	/// </summary>
	public virtual void leaveGalleryScreen ()
	{
		onGalleryScreen = false;
		destroyBgImages();
	}

	public virtual void goToBoneScreen ()
	{
		onBoneScreen = true;
		showGradientBackground = true;
	}
	
	/// <summary>
	/// Draws four list columns of (Screen.width - 50) / 4 with a 50-pixel alphabet strip on the
	/// right. Under them is a scroll view with one 120-pixel row per entry in studyByBoneList.
	/// </summary>
	public virtual void drawBoneScreen ()
	{
		// Background textures
		GUI.DrawTexture(new Rect(0, topBarHeight, (Screen.width - 50f) / 4f, Screen.height - topBarHeight - bottomBarHeight), (Texture2D)Resources.Load("textures/light_bg"));
		GUI.DrawTexture(new Rect((Screen.width - 50f) / 4f, topBarHeight, (Screen.width - 50f) / 4f, Screen.height - topBarHeight - bottomBarHeight), (Texture2D)Resources.Load("textures/dark_bg"));
		GUI.DrawTexture(new Rect((Screen.width - 50f) * 2f / 4f, topBarHeight, (Screen.width - 50f) / 4f, Screen.height - topBarHeight - bottomBarHeight), (Texture2D)Resources.Load("textures/light_bg"));
		GUI.DrawTexture(new Rect((Screen.width - 50f) * 3f / 4f, topBarHeight, (Screen.width - 50f) / 4f, Screen.height - topBarHeight - bottomBarHeight), (Texture2D)Resources.Load("textures/dark_bg"));
		GUI.DrawTexture(new Rect(Screen.width - 50f, topBarHeight, 50, Screen.height - topBarHeight - bottomBarHeight), (Texture2D)Resources.Load("textures/light_bg"));
		GUI.DrawTexture(new Rect(Screen.width - 50, topBarHeight + 28, 1, Screen.height - topBarHeight - bottomBarHeight - 28), (Texture2D)Resources.Load("textures/black"));

		GUI.Box(new Rect(44, 134, 1, Screen.height), string.Empty);
		
		if(moreFlag || contactFlag || storeFlag || helpFlag)
		{
			GUI.enabled = false;
		}

		// ALPHABET BUTTONS
		string[] alphabet = new string[]{"A", "B", "C", "D", "E", "F", "G", "H", "I", "J", "K", "L", "M", "N", "O", "P", "Q", "R", "S", "T", "U", "V", "W", "X", "Y", "Z"};
		// Each entry is the row index that its letter jumps to, and a click sets the scroll y to
		// 120 times that row. For example, "M" is index 12, which maps to "22", giving y 2640.
		string[] positions = new string[]{"0", "3", "3", "11", "11", "12", "15", "15", "18", "20", "20", "20", "22", "27", "30", "31", "41", "41", "49", "56", "65", "66", "79", "79", "80", "80"}; //positions of each corresponding letter above
		// Spreads the 26 letters evenly down the strip below the 28-pixel bar.
		float posIncrement = ((Screen.height - topBarHeight - 28f) - bottomBarHeight) / 26; //~26 letters in the alphabet
		for(int c = 0; c < alphabet.Length; c++)
		{
			// Each letter has a small visible button and a larger invisible hit area behind it;
			// either one triggers the jump.
			if(GUI.Button(new Rect(Screen.width - 31 + 5, topBarHeight + (posIncrement - 16) / 2 + 28 + c * posIncrement, 16, 16), alphabet[c], "AlphabetButton") || GUI.Button(new Rect(Screen.width - 43 + 5, topBarHeight + 28 + c * posIncrement - 4, 38, 28), string.Empty, "noBG"))
				boneScrollPosition.y = (0 + 120 * float.Parse(positions[c]));
		}

		// BONE SCROLL AREA
		boneScrollPosition = GUI.BeginScrollView(new Rect(0, 70, Screen.width - 46, Screen.height - 70 - bottomBarHeight), boneScrollPosition, new Rect(0, 0, Screen.width - 46 - 10, studyByBoneList.Count * 120));

		// locX is a column width; rows are 120 high and thumbnails are 72x100.
		float locX = (Screen.width - 46) / 4; float locY = 120f; float bsize = 72; float bh = 100;
		for(int i = 0; i < studyByBoneList.Count; i++)
		{
			// Draws only the rows that overlap the visible viewport. At scroll y 2640, row 22
			// (2640 to 2760) is drawn, and so is row 21, because its bottom edge 2640 meets the
			// test with >=.
			if(locY * (i + 1) >= boneScrollPosition.y && locY * i <= boneScrollPosition.y + (Screen.height - 70 - bottomBarHeight))
			{
				BoneDataObject reference = studyByBoneList[i];
				
				String file = string.Empty;
				quickviewsObject tempViewData = null;
				String tempName = string.Empty;
				int find = 0;
				bool check = false;
				quickviewsObject selectedQuickview = null;
				
				//BONE NAME
				GUI.Label(new Rect(0, (locY * i + 5), locX, locY), reference.name, "BoneText");
				
				//IN-SKELETON SKELETON/CROSS-SECTION THUMB
				if(reference.skeleton != null && reference.skeleton != string.Empty)
				{
					//FINDS FILE FOR EACH BONE
					file = "quickviews/standard/";
					// The thumbnail path is the section plus the one-based position of the first
					// quickview whose trimmed shortName matches, zero-padded below 10, so a third
					// entry gives "_thumb_03". With no match the path ends in "_thumb_" and
					// tempViewData is the last entry in the list.
					file += reference.section + "_thumb_";
					find = 0;
					check = false;
					foreach(quickviewsObject quickview in viewHash[reference.section] as List<quickviewsObject>)
					{
						tempViewData = quickview;
						find++;
						if(quickview.shortName.Trim() == reference.skeleton.Trim())
						{
							check = true;
							break;
						}
					}
					if(check)
					{
						if(find < 10)
							file += "0";
						file += find;
					}
					tempName = tempViewData.shortName;
					
					// A click only records the selection; it is acted on after all three thumbnail
					// columns have been drawn.
					if(GUI.Button(new Rect(locX + (locX - bsize) / 2, (locY * i + (locY - bh) / 2), bsize, bh), new GUIContent(tempName, Resources.Load(file) as Texture2D), "quickviewsThumbDark"))
						selectedQuickview = tempViewData;
				}
				
				//LANDMARKS THUMBS
				if(reference.landmark != null && reference.landmark != string.Empty)
				{
					//FINDS FILE FOR EACH BONE
					file = "quickviews/standard/";
					file += reference.section + "_thumb_";
					find = 0;
					check = false;
					foreach(quickviewsObject quickview in viewHash[reference.section] as List<quickviewsObject>)
					{
						tempViewData = quickview;
						find++;
						if(quickview.shortName.Trim() == reference.landmark.Trim())
						{
							check = true;
							break;
						}
					}
					if(check)
					{
						if(find < 10)
							file += "0";
						file += find;
					}
					tempName = tempViewData.shortName;
					
					// The landmark thumbnail goes in the third column.
					if(GUI.Button(new Rect(locX + locX + (locX - bsize) / 2, (locY * i + (locY - bh) / 2), bsize, bh), new GUIContent(tempName, Resources.Load(file) as Texture2D), "quickviewsThumbDark"))
						selectedQuickview = tempViewData;
				}
				
				// JOINTS THUMBS
				if(reference.joint != null && reference.joint != string.Empty)
				{
					//FINDS FILE FOR EACH BONE
					file = "quickviews/standard/";
					file += reference.section + "_thumb_";
					find = 0;
					check = false;
					foreach(quickviewsObject quickview in viewHash[reference.section] as List<quickviewsObject>)
					{
						tempViewData = quickview;
						find++;
						if(quickview.shortName.Trim() == reference.joint.Trim())
						{
							check = true;
							break;
						}
					}
					if(check)
					{
						if(find < 10)
							file += "0";
						file += find;
					}
					tempName = tempViewData.shortName;
					
					// The joint thumbnail goes in the fourth column.
					if(GUI.Button(new Rect(locX * 3 + (locX - bsize) / 2, (locY * i + (locY - bh) / 2), bsize, bh), new GUIContent(tempName, Resources.Load(file) as Texture2D), "quickviewsThumbDark"))
						selectedQuickview = tempViewData;
				}
				// Leaves the screen and opens the chosen quickview the same way the gallery
				// cross-sections do, with lastQuickviewsSelection set to this bone's section.
				if(selectedQuickview != null)
				{
					leaveBoneScreen();
					if(!PlayerPrefs.HasKey("_insideTip") || PlayerPrefs.GetInt("_insideTip") == 0) tipShowing = true;
					
					isExceptionView = selectedQuickview.exception;
					
					studyByBoneQuickview = true; quickviewsFlag = true; jointsQuickview = false;
					quickviewsScale = selectedQuickview.originalSize;
					quickviewsTimeline = selectedQuickview.timeline;
					timelineManagerFunctionsReference.StartCoroutine(timelineManagerFunctionsReference.initTimeline(quickviewsTimeline));
					lastQuickviewsSelection = reference.section;
					quickviewsFullName = selectedQuickview.fullName;
					quickviewsShortName = selectedQuickview.shortName;
					quickviewsSelection = string.Empty;
					showLogo = true;
					
					if(thumbTexArray != null) thumbTexArray.Clear(); thumbTexArray = null;
					lastImagePath = string.Empty;
					
					_showGradientBackground = false;
					reposition(true);
				}
				
				// Draws a separator line along the bottom edge of each visible row.
				GUI.DrawTexture(new Rect(5, locY * (i + 1), Screen.width - 46 - 10, 1), (Texture2D)Resources.Load("textures/black"));
			}
		}

		// BONE SCROLL AREA
		GUI.EndScrollView();
		
		
		// GRADIENT TOP BAR
		GUI.DrawTexture(new Rect(0, topBarHeight, Screen.width, 28), (Texture2D)Resources.Load("textures/solidgreybar"));

		// TITLE LEGEND
		GUI.Label(new Rect((((Screen.width - 46) / 4) - 100) / 2, topBarHeight + 4, 100, 20), "Bone", "BoneTopText");
		// The titles are drawn after EndScrollView, so they use screen coordinates and sit on the
		// grey bar over the list; each label is 100 wide and centred in its column.
		GUI.Label(new Rect(((Screen.width - 46) / 4) + (((Screen.width - 46) / 4) - 100) / 2, topBarHeight + 4, 100, 20), "In Skeleton", "BoneTopText");
		GUI.Label(new Rect((((Screen.width - 46) / 4) * 2) + (((Screen.width - 46) / 4) - 100) / 2, topBarHeight + 4, 100, 20), "Landmarks", "BoneTopText");
		GUI.Label(new Rect((((Screen.width - 46) / 4) * 3) + (((Screen.width - 46) / 4) - 100) / 2, topBarHeight + 4, 100, 20), "Joints or Region", "BoneTopText");

		if(moreFlag || contactFlag || storeFlag || helpFlag)
		{
			GUI.enabled = true;
		}
	}
	
	/// <summary>
	/// Ends the bone screen; like leaveGalleryScreen, it leaves showGradientBackground unchanged.
	/// </summary>
	public virtual void leaveBoneScreen ()
	{
		onBoneScreen = false;
		destroyBgImages();
	}
	
	/// <summary>
	/// Besides turning on the flag and gradient, this loads the index background texture into
	/// bgImage.
	/// </summary>
	public virtual void goToIndexScreen ()
	{
		onIndexScreen = true;
		showGradientBackground = true;
		bgImage = Resources.Load("textures/index/bg_land_standard") as Texture2D;
	}
}
