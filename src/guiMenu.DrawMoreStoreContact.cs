/*
 * Draws the popup panels of the menu with Unity's immediate-mode GUI: a drawing toolbar with its
 * exit confirmation, a screenshot panel, the "more" menu, a store grid, a contact panel and a
 * full-screen gradient. The GUI calls here only work inside an OnGUI pass, and each method redraws
 * its whole panel on every call. Buttons never act on a panel directly; they set or clear boolean
 * fields shared across the partial class (drawFlag, screenshotFlag, moreFlag, storeFlag,
 * contactFlag, helpFlag) or write PlayerPrefs keys. The store is a two-step flow: the "more" menu
 * starts the asset-loading coroutine and sets storeFlag, and displayStore draws nothing until
 * storeLoaded is true.
 */
using Boo.Lang.Runtime;
using UnityEngine;

public partial class guiMenu : MonoBehaviour
{
    	public virtual  void  displayDraw( Rect drawRegion )
		{
			// The path suffix is "_dark" only when skinMode is exactly "DARK", so the background
			// below loads "popups/standard/draw_dark" in dark mode and "popups/standard/draw"
			// otherwise.
			string baseMenu = null;
			string darkMenu = null;
			baseMenu = "standard";
			if ( skinMode == "DARK" )
			{
				darkMenu = "_dark";
			}
			else
			{
				darkMenu = string.Empty;
			}
			GUI.Box( drawRegion, ( Texture ) Resources.Load( "popups/" + baseMenu + "/draw" + darkMenu ) );
			// After BeginGroup, every Rect below is relative to drawRegion's top-left corner until
			// the matching EndGroup at the end of the method.
			GUI.BeginGroup( drawRegion );
			// The joystick and wheel are hidden on every call while this panel is up, and the OK
			// branch below is the only place here that shows them again.
			mainScriptReference.joystick.renderer.enabled = false;
			mainScriptReference.wheel.guiTexture.enabled = false;
			// While the warning is showing, it replaces the tool buttons completely, so the
			// marker, eraser and save buttons can't be pressed.
			if ( showingDrawPopupWarning )
			{
				GUI.Label( new Rect( 10f, 35f, 270, 40 ), "This action will permanently erase your drawing. Would you like to go ahead?", "blueCenteredText" );
				// The skin is swapped for these two labeled buttons and set back to vbSkin after
				// them, so later styles such as "blueBoxSolid" come from the usual skin.
				GUI.skin = ( GUISkin ) Resources.Load("VB_GUISkin");
				// Each choice is a visible labeled button OR'ed with a larger invisible "noBG"
				// button, so a tap near the label also counts; because || short-circuits, the
				// invisible one is skipped on a frame when the labeled one fires.
				if ( GUI.Button( new Rect( 10, 78.5f, 109, 23 ), "Cancel" ) || GUI.Button( new Rect( 24, 75, 100, 30 ), string.Empty, "noBG" ) )
				{
					showingDrawPopupWarning = false;
				}
				if ( GUI.Button( new Rect( 171, 78.5f, 109, 23 ), "OK" ) || GUI.Button( new Rect( 224, 75, 100, 30 ), string.Empty, "noBG" ) )
				{
					// OK leaves drawing mode: it shows the cursor, turns the telestrater off and
					// restores the joystick and wheel hidden above.
					Screen.showCursor = true;
					showingDrawPopupWarning = false;
					drawFlag = false;
					referenceManager.telestrater().setActive(drawFlag);
					mainScriptReference.joystick.renderer.enabled = true;
					mainScriptReference.wheel.guiTexture.enabled = true;
					// Quickviews are reopened only when none of the joints, study-by-bone or index
					// quickviews is active and animation mode is off.
					if ( !jointsQuickview && !studyByBoneQuickview && !indexQuickview && !refMan.animationMan().animationModeIsOn())
					{
						quickviewsFlag = true;
					}
					quickviewsOffset = 0;
					// The tool is set back to the marker as the last step of leaving.
					referenceManager.telestrater().useMarker();
				}
				GUI.skin = this.vbSkin;
				// This solid box sits where the Done button is drawn in toolbar mode, so that area
				// shows as a plain box while the warning is up.
				GUI.Box( new Rect( drawRect.width - 71, 1, 65, 28 ), string.Empty, "blueBoxSolid" );
			}
			else
			{
				// The selection outline is four 1-pixel boxes (top, left, bottom, right) that
				// frame the marker button, spanning x 16 to 63 and y 38 to 92.
				if ( referenceManager.telestrater().isUsingMarker() )
				{
					GUI.Box( new Rect( 16, 38, 47, 1 ), string.Empty, "blueBox" );
					GUI.Box( new Rect( 16, 38, 1, 55 ), string.Empty, "blueBox" );
					GUI.Box( new Rect( 16, 92, 47, 1 ), string.Empty, "blueBox" );
					GUI.Box( new Rect( 63, 38, 1, 55 ), string.Empty, "blueBox" );
				}
				else if ( referenceManager.telestrater().isUsingEraser() )
				{
					// The same four-box frame, moved 60 pixels right, outlines the eraser button
					// (x 76 to 123).
					GUI.Box( new Rect( 76, 38, 47, 1 ), string.Empty, "blueBox" );
					GUI.Box( new Rect( 76, 38, 1, 55 ), string.Empty, "blueBox" );
					GUI.Box( new Rect( 76, 92, 47, 1 ), string.Empty, "blueBox" );
					GUI.Box( new Rect( 123, 38, 1, 55 ), string.Empty, "blueBox" );
				}
				if ( GUI.Button( new Rect( 17, 39, 45, 50 ), string.Empty, "markerBtn" ) )
				{
					referenceManager.telestrater().useMarker();
				}
				if ( GUI.Button( new Rect( 77, 39, 45, 50 ), string.Empty, "eraserBtn" ) )
				{
					referenceManager.telestrater().useEraser();
				}
				// Erase-all acts on the first click, with no confirmation step.
				if ( GUI.Button( new Rect( 147, 39, 45, 50 ), string.Empty, "eraseAllBtn" ) )
				{
					referenceManager.telestrater().eraseAll();
				}
				if ( GUI.Button( new Rect( 214, 39, 53, 50 ), string.Empty, "saveBtn" ) )
				{
					// Saving only sets tookScreenshot and stores "_saveScreen" = 1 in PlayerPrefs,
					// and draw mode stays on.
					tookScreenshot = true;	
					PlayerPrefs.SetInt("_saveScreen", 1);
				}
				// Done doesn't leave draw mode itself; it opens the warning, so OK is the only way
				// out of this panel.
				if ( GUI.Button( new Rect( drawRect.width - 71 + 10, 2.5f, 42, 25 ), string.Empty, "BlackDone" ) )
				{
					showingDrawPopupWarning = true;
				}
			}
			GUI.EndGroup();
		}
		
		/// <summary>
		/// Every button in this panel clears screenshotFlag, so any choice also closes it.
		/// </summary>
		public virtual  void  displayScreenshot( Rect drawRegion )
		{
			string baseMenu = null;
			string darkMenu = null;
			baseMenu = "standard";
			if ( skinMode == "DARK" )
			{
				darkMenu = "_dark";
			}
			else
			{
				darkMenu = string.Empty;
			}
			// The background resolves to "popups/standard/screenshot" or
			// "popups/standard/screenshot_dark", as in displayDraw.
			GUI.Box( drawRegion, ( Texture ) Resources.Load( "popups/" + baseMenu + "/screenshot" + darkMenu ) );
			GUI.BeginGroup( drawRegion );
			if ( GUI.Button( new Rect( 37, 39, 65, 50 ), string.Empty, "emailBtn" ) )
			{
				screenshotFlag = false;	
				// Email doesn't send anything here; it closes the panel and records "_emailScreen"
				// = 1 in PlayerPrefs.
				PlayerPrefs.SetInt("_emailScreen", 1);
			}
			if ( GUI.Button( new Rect( 138, 39, 45, 50 ), string.Empty, "saveBtn" ) )
			{
				screenshotFlag = false;
				// Save sets the same two values as the save button in displayDraw, then closes the
				// panel.
				tookScreenshot = true;
				PlayerPrefs.SetInt("_saveScreen", 1);
			}
			if ( GUI.Button( new Rect( screenshotRect.width - 68 + 10, 2.5f, 42, 25 ), string.Empty, "BlackDone" ) )
			{
				screenshotFlag = false;
			}
			GUI.EndGroup();
		}
		
		/// <summary>
		/// The int parameter matches the GUI.Window callback signature, so the coordinates below
		/// are relative to the window and not to the screen.
		/// </summary>
		public virtual  void  displayMore( int windowID )
		{
			string baseMenu = null;
			string darkMenu = null;
			baseMenu = "standard";
			if ( skinMode == "DARK" )
			{
				darkMenu = "_dark";
			}
			else
			{
				darkMenu = string.Empty;
			}
			// The background path has no suffix, so this menu uses the same texture in both skin
			// modes.
			GUI.DrawTexture( new Rect( 0, 0, moreRect.width, moreRect.height ), ( Texture ) Resources.Load( "popups/" + baseMenu + "/more" ) );
			GUI.skin = ( GUISkin ) Resources.Load("VB_GUISkin");
			// n1 is the y of the current labeled button and n2 is the step between rows, so the
			// four buttons sit at y 46, 85, 124 and 163.
			float n1 = 46;
			float n2 = 39;
			// Each invisible hit area is 150x32 and starts 4 pixels above its labeled button (y
			// 42, 81, 120, 159), so it frames the button.
			if ( GUI.Button( new Rect( 55.5f, n1, 109, 23 ), "Help" ) || GUI.Button( new Rect( 35, 42, 150, 32 ), string.Empty, "noBG" ) )
			{
				helpFlag = true;
				scrollBarFadeTime = 0;
				moreFlag = false;
			}
			n1 += n2;
			// During a gallery movie, GUI.enabled is false only around the Tutorial buttons, so
			// Tutorial is drawn disabled and ignores clicks.
			if ( inGalleryMovie )
			{
				GUI.enabled = false;
			}
			if ( GUI.Button( new Rect( 55.5f, n1, 109, 23 ), "Tutorial" ) || GUI.Button( new Rect( 35, 81, 150, 32 ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://www.anatomyapp.example/skeleton_download_tutorial");
				moreFlag = false;
			}
			n1 += n2;
			// GUI.enabled is set back to true before Contact Us, so the rest of the menu stays
			// clickable.
			if ( inGalleryMovie )
			{
				GUI.enabled = true;
			}
			if ( GUI.Button( new Rect( 55.5f, n1, 109, 23 ), "Contact Us" ) || GUI.Button( new Rect( 35, 120, 150, 32 ), string.Empty, "noBG" ) )
			{
				contactFlag = true;
				moreFlag = false;
			}
			n1 += n2;
			if ( GUI.Button( new Rect( 55.5f, n1, 109, 23 ), "Anatomy Store" ) || GUI.Button( new Rect( 35, 159, 150, 32 ), string.Empty, "noBG" ) )
			{
				// The coroutine runs on externalAssetFunctionsReference's MonoBehaviour, and
				// storeFlag is set at the same time, so the store can be flagged open before its
				// assets have finished loading.
				externalAssetFunctionsReference.StartCoroutine(externalAssetFunctionsReference.loadStoreAssets());
				storeFlag = true;
				moreFlag = false;
			}
			n1 += n2;
			if ( GUI.Button( new Rect( moreRect.width - 71 + 10, 2.5f, 42, 25 ), string.Empty, "BlackDone" ) )
			{
				moreFlag = false;
			}
			GUI.skin = this.vbSkin;
		}
		
		public virtual  void  displayStore( Rect drawRegion )
		{
			bool centered = true;
			Rect closeButtonRect = new Rect();
			float finalWidth = 0;
			float mainMenuWidth = 0;
			string boxMode = string.Empty;
			GUIStyle titleStyle = null;
			int titleHeight = 30;
			int defaultRowHeight = 50;
			int imageColWidth;
			int imageRowHeight;
			int xPadding = 20;
			int yPadding = 20;
			string baseMenu = string.Empty;
			string darkMenu = string.Empty;
			baseMenu = "standard";
			if ( skinMode == "DARK" )
			{
				darkMenu = "_dark";
			}
			else
			{
				darkMenu = string.Empty;
			}
			// The usable width is the screen width minus the quickviews tab when that tab is
			// visible or the camera viewport is shifted (rect.x != 0), for example 1024 - 200 =
			// 824.
			int mainX = Screen.width;
			int amt;
			if ( (quickviewsFlag && !studyByBoneQuickview && !indexQuickview) || mainScriptReference.mainCamera.camera.rect.x != 0 )
			{
				amt = quickviewsTabWidth;
			}
			else
			{
				amt = 0;
			}
			mainMenuWidth = mainX - amt;
			boxMode = "definitionHeader";
			// finalWidth uses the same condition, so the panel starts just right of the tab
			// whenever its width was reduced.
			if ( mainScriptReference.mainCamera.camera.rect.x != 0 || (quickviewsFlag && !studyByBoneQuickview && !indexQuickview) )
			{
				finalWidth = quickviewsTabWidth;
			}
			if ( externalAssetFunctionsReference.storeLoaded )
			{
				// The group uses storeRect as it was stored on the previous call, and the rect
				// computed two lines down only takes effect on the next call.
				GUI.BeginGroup( storeRect );
				titleStyle = new GUIStyle( ( GUIStyle ) boxMode );
				// The panel is anchored to the bottom, with its bottom edge resting on top of the
				// bottom bar.
				storeRect = new Rect( 0 + finalWidth, Screen.height - bottomBarHeight - externalAssetFunctionsReference.storeHeight, mainMenuWidth, externalAssetFunctionsReference.storeHeight );
				closeButtonRect = new Rect( storeRect.width - 56, 2.5f, 42, 25 );
				// Column width is the padded width split evenly, for example (824 - 40) / 4
				// columns = 196.
				imageColWidth = ( int ) ( ( mainMenuWidth - xPadding * 2 ) / externalAssetFunctionsReference.storeColCount );
				// Row height leaves room for the padding and the title, for example (400 - 40 -
				// 30) / 3 rows = 110.
				imageRowHeight = ( int ) ( ( externalAssetFunctionsReference.storeHeight - yPadding * 2 - titleHeight ) / externalAssetFunctionsReference.storeRowCount );
				GUI.Box( new Rect( 0, 0, mainMenuWidth, titleHeight ), "Anatomy Store", titleStyle );
				GUI.Box( new Rect( 0, titleHeight, mainMenuWidth, externalAssetFunctionsReference.storeHeight ), string.Empty, "whiteBox" );
				int i = 0;
				int j = 0;
				// The loop runs with <=, so it draws storeRowCount + 1 horizontal lines, one of
				// them the bottom border.
				for ( i = 0; i <= externalAssetFunctionsReference.storeRowCount; i++ )
				{
					GUI.Box( new Rect( xPadding, i * imageRowHeight + yPadding + titleHeight, imageColWidth * externalAssetFunctionsReference.storeColCount, 1 ), string.Empty, "blueBoxSolid" );
				}
				for ( i = 0; i <= externalAssetFunctionsReference.storeColCount; i++ )
				{
					// The outer vertical borders are always drawn, and the inner column dividers
					// only when storeShowInnerLines is set.
					if ( i == 0 || i == externalAssetFunctionsReference.storeColCount )
					{
						GUI.Box( new Rect( i * imageColWidth + xPadding, yPadding + titleHeight, 1, imageRowHeight * externalAssetFunctionsReference.storeRowCount ), string.Empty, "blueBoxSolid" );
					}
					else if ( externalAssetFunctionsReference.storeShowInnerLines )
					{
						GUI.Box( new Rect( i * imageColWidth + xPadding, yPadding + titleHeight, 1, imageRowHeight * externalAssetFunctionsReference.storeRowCount ), string.Empty, "blueBoxSolid" );
					}
				}
				// The store arrays are indexed [column, row], so i walks columns and j walks rows.
				for ( i = 0; i < externalAssetFunctionsReference.storeColCount; i++ )
				{
					for ( j = 0; j < externalAssetFunctionsReference.storeRowCount; j++ )
					{
						// Empty cells are skipped, with no content and no clickable area.
						if ( RuntimeServices.EqualityOperator( externalAssetFunctionsReference.storeContentArray[i, j], null ) )
						{
							continue;
						}
						// The content's natural size in the "storeContent" style is used to center
						// it within the cell.
						int width = ( int ) GUI.skin.GetStyle( "storeContent" ).CalcSize( externalAssetFunctionsReference.storeContentArray[i, j] ).x;
						int height = ( int ) GUI.skin.GetStyle( "storeContent" ).CalcSize( externalAssetFunctionsReference.storeContentArray[i, j] ).y;
						int xOffset = new int();
						int yOffset = new int();
						// A centered cell is shifted right by half the spare width, for example
						// (196 - 100) / 2 = 48; yOffset subtracts a value from itself, so it is 0,
						// and the vertical centering comes from the (imageRowHeight - height) / 2
						// term in the box's y.
						if ( externalAssetFunctionsReference.storeCenterArray[i, j] == centered )
						{
							xOffset = (imageColWidth - width) / 2;
							yOffset = ((imageRowHeight - height) / 2) - ((imageRowHeight - height) / 2);
						}
						GUI.Box( new Rect( xPadding + i * imageColWidth + xOffset, j * imageRowHeight + yPadding + titleHeight + (imageRowHeight - height) / 2 + yOffset, imageColWidth - xOffset, imageRowHeight - (imageRowHeight - height) / 2 ), externalAssetFunctionsReference.storeContentArray[i, j], "storeContent" );
						// An invisible button covering the whole cell opens that cell's action
						// URL, drawn after the content so the whole cell is clickable.
						if ( GUI.Button( new Rect( xPadding + i * imageColWidth, j * imageRowHeight + yPadding + titleHeight, imageColWidth, imageRowHeight ), string.Empty, "noBG" ) )
						{
							Application.OpenURL(externalAssetFunctionsReference.storeActionArray[i, j]);
						}
					}
				}
				if ( GUI.Button( closeButtonRect, string.Empty, "BlackDone" ) )
				{
					// Closing clears the flag and unloads the store assets, so opening the store
					// again goes through the load in displayMore.
					storeFlag = false;
					externalAssetFunctionsReference.unloadStoreAssets();
				}
				// This full-panel button is drawn after every other button and does nothing; it
				// takes any click inside the panel that an earlier button didn't.
				if ( GUI.Button( new Rect( 0, 0, mainMenuWidth, externalAssetFunctionsReference.storeHeight ), string.Empty, "noBG" ) )
				{
				}
				GUI.EndGroup();
			}
		}
		
		public virtual  void  displayContact( Rect drawRegion )
		{
			Rect closeButtonRect = new Rect();
			float finalWidth = 0;
			float mainMenuWidth = 0;
			float contactHeight = 0;
			string boxMode = string.Empty;
			string insideMode = string.Empty;
			GUIStyle titleStyle = null;
			int titleHeight = 50;
			int contactLabelHeight = 30;
			string liststring = string.Empty;
			int squareWidth = 100;
			int squareHeight = 31;
			int firstY = 130;
			int horzPadding = 20;
			int vertPadding = 15;
			int vertPadding2 = 15;
			int vertPadding3 = 10;
			int labelYPadding = 32;
			int firstLineY = 125;
			int directLineY = 185;
			int followLineY = 245;
			int lineHeight = 413;
			int adjustY = 0;
			string baseMenu = string.Empty;
			string darkMenu = string.Empty;
			baseMenu = "standard";
			// The suffix is fixed to "_dark" whatever skinMode is, so the contact icons always
			// load their dark variants.
			darkMenu = "_dark";
			adjustY = 0;
			liststring = "Customer service and feedback is very important to our success. Let us know what you like about our products, tell us if the app isn't performing as expected, or share ideas for making the app better. Here are a number of ways to get in touch.";
			int mainX = Screen.width;
			int amt;
			// Width and x offset follow the same quickviews and camera rule as displayStore.
			if ((quickviewsFlag && !studyByBoneQuickview && !indexQuickview) || mainScriptReference.mainCamera.camera.rect.x != 0 )
			{
				amt = quickviewsTabWidth;
			}
			else
			{
				amt = 0;
			}
			mainMenuWidth = mainX - amt;
			insideMode = "contactText";
			boxMode = "definitionHeader";
			if ((quickviewsFlag && !studyByBoneQuickview && !indexQuickview) || mainScriptReference.mainCamera.camera.rect.x != 0)
			{
				finalWidth = quickviewsTabWidth;
			}
			// As in displayStore, the group is opened with the previous call's contactRect before
			// it is recomputed, and the fixed height is 440.
			GUI.BeginGroup( contactRect );
			titleStyle = new GUIStyle( ( GUIStyle ) boxMode );
			contactHeight = 440;
			contactRect = new Rect( 0 + finalWidth, Screen.height - bottomBarHeight - contactHeight, mainMenuWidth, contactHeight );
			closeButtonRect = new Rect( contactRect.width - 56, 2.5f, 42, 25 );
			GUI.Box( new Rect( 0, 0, mainMenuWidth, contactLabelHeight ), "Contact Us", titleStyle );
			GUI.Box( new Rect( 0, contactLabelHeight, mainMenuWidth, contactHeight - contactLabelHeight ), string.Empty, "contactBG" );
			GUI.Box( new Rect( 0, titleHeight, mainMenuWidth, contactHeight ), string.Empty, "definitionText" );
			GUI.Box( new Rect( horzPadding, titleHeight, mainMenuWidth, contactHeight ), "Contact Us", "boldContactText" );
			GUI.Box( new Rect( horzPadding, titleHeight * 1.5f, mainMenuWidth - horzPadding * 2, contactHeight ), liststring, insideMode );
			// The horizontal lines at y 125, 185, 245 and 413 split the area into three rows:
			// customer service, newsletter and follow.
			GUI.Box( new Rect( horzPadding, firstLineY + adjustY, mainMenuWidth - horzPadding * 2, 1 ), string.Empty, "blueBoxSolid" );
			GUI.Box( new Rect( horzPadding, directLineY + adjustY, mainMenuWidth - horzPadding * 2, 1 ), string.Empty, "blueBoxSolid" );
			GUI.Box( new Rect( horzPadding, followLineY + adjustY, mainMenuWidth - horzPadding * 2, 1 ), string.Empty, "blueBoxSolid" );
			GUI.Box( new Rect( horzPadding, lineHeight + adjustY, mainMenuWidth - horzPadding * 2, 1 ), string.Empty, "blueBoxSolid" );
			// The vertical lines sit at x 20, at x 150 (firstY is used as the width of the icon
			// column) and at the right padding edge, which gives an icon column and a text column.
			GUI.Box( new Rect( horzPadding, firstLineY + adjustY, 1, lineHeight - firstLineY ), string.Empty, "blueBoxSolid" );
			GUI.Box( new Rect( horzPadding + firstY, firstLineY + adjustY, 1, lineHeight - firstLineY ), string.Empty, "blueBoxSolid" );
			GUI.Box( new Rect( mainMenuWidth - horzPadding, firstLineY + adjustY, 1, lineHeight - firstLineY ), string.Empty, "blueBoxSolid" );
			// The icon button sits at (35, 140), and the invisible 130x61 button behind it covers
			// the whole icon cell of the row.
			if ( GUI.Button( new Rect( horzPadding + vertPadding, firstLineY + vertPadding + adjustY, squareWidth, squareHeight ), ( Texture ) Resources.Load( "contact/" + baseMenu + "/customer_service" + darkMenu ), "noBG" ) || GUI.Button( new Rect( horzPadding, firstLineY + adjustY, squareWidth + vertPadding * 2, squareHeight + vertPadding * 2 ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://support.anatomyapp.example");
			}
			// The text column starts at 20 + 15 + 130 = 165, with the title 10 pixels and the
			// description 32 pixels below the row's top line.
			GUI.Box( new Rect( horzPadding + vertPadding + firstY, firstLineY + vertPadding3 + adjustY, mainMenuWidth, contactHeight ), "Customer Service", "boldContactText" );
			GUI.Box( new Rect( horzPadding + vertPadding + firstY, firstLineY + labelYPadding + adjustY, mainMenuWidth, contactHeight ), "Contact Customer Service with a question, problem, compliment or suggestion.", insideMode );
			if ( GUI.Button( new Rect( horzPadding + vertPadding, directLineY + vertPadding + adjustY, squareWidth, squareHeight ), ( Texture ) Resources.Load( "contact/" + baseMenu + "/sign_up" + darkMenu ), "noBG" ) || GUI.Button( new Rect( horzPadding, directLineY + adjustY, squareWidth + vertPadding * 2, squareHeight + vertPadding * 2 ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://www.anatomyapp.example/newslettersignup");
			}
			GUI.Box( new Rect( horzPadding + vertPadding + firstY, directLineY + vertPadding3 + adjustY, mainMenuWidth, contactHeight ), "Sign Up", "boldContactText" );
			GUI.Box( new Rect( horzPadding + vertPadding + firstY, directLineY + labelYPadding + adjustY, mainMenuWidth, contactHeight ), "Sign up for our newsletter. Get information about product updates and special offers.", insideMode );
			// The follow row stacks four icons, each one squareHeight plus 5 more pixels below the
			// one before it: y 260, 296, 332 and 368.
			if ( GUI.Button( new Rect( horzPadding + vertPadding, followLineY + vertPadding + adjustY, squareWidth, squareHeight ), ( Texture ) Resources.Load( "contact/" + baseMenu + "/facebook" + darkMenu ), "noBG" ) || GUI.Button( new Rect( horzPadding, followLineY + vertPadding - 12 + adjustY, squareWidth + vertPadding * 2, squareHeight + vertPadding2 ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://www.facebook.com/anatomyapp");
			}
			if ( GUI.Button( new Rect( horzPadding + vertPadding, followLineY + squareHeight + vertPadding + adjustY + 5, squareWidth, squareHeight ), ( Texture ) Resources.Load( "contact/" + baseMenu + "/twitter" + darkMenu ), "noBG" ) || GUI.Button( new Rect( horzPadding, followLineY + squareHeight + vertPadding + adjustY + 3, squareWidth + vertPadding * 2, squareHeight + 5 ), string.Empty, "noBG" ) )
			{
			    Application.OpenURL("https://twitter.com/intent/follow?original_referer=http%3A%2F%2Fwww.anatomyapp.example%2F&region=follow_link&screen_name=anatomyapp&source=followbutton&variant=2.0");
			}
			if ( GUI.Button( new Rect( horzPadding + vertPadding, followLineY + squareHeight * 2 + vertPadding + adjustY + 10, squareWidth, squareHeight ), ( Texture ) Resources.Load( "contact/" + baseMenu + "/tumblr" + darkMenu ), "noBG" ) || GUI.Button( new Rect( horzPadding, followLineY + squareHeight * 2 + vertPadding + adjustY + 8, squareWidth + vertPadding * 2, squareHeight + 5 ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://anatomyapp.tumblr.com/");
			}
			if ( GUI.Button( new Rect( horzPadding + vertPadding, followLineY + squareHeight * 3 + vertPadding + adjustY + 15, squareWidth, squareHeight ), ( Texture ) Resources.Load( "contact/" + baseMenu + "/quabevo" + darkMenu ), "noBG" ) || GUI.Button( new Rect( horzPadding, followLineY + squareHeight * 3 + vertPadding + adjustY + 13, squareWidth + vertPadding * 2, squareHeight + vertPadding2 ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://www.anatomyapp.example/");
			}
			// The follow-row labels are pushed 47 pixels further down than in the other rows.
			GUI.Box( new Rect( horzPadding + vertPadding + firstY, followLineY + vertPadding3 + adjustY + 47, mainMenuWidth, contactHeight ), "Join Us", "boldContactText" );
			GUI.Box( new Rect( horzPadding + vertPadding + firstY, followLineY + labelYPadding + adjustY + 47, mainMenuWidth, contactHeight ), "Keep up with us online.", insideMode );
			// The link text is itself a button styled "blueContactText", OR'ed with an invisible
			// button using the same rect.
			if ( GUI.Button( new Rect( horzPadding + vertPadding + firstY, followLineY + labelYPadding + 22 + adjustY + 47, mainMenuWidth, contactHeight ), "http://www.youtube.com/anatomyapp", "blueContactText" ) || GUI.Button( new Rect( horzPadding + vertPadding + firstY, followLineY + labelYPadding + 22 + adjustY + 47, mainMenuWidth, contactHeight ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://www.youtube.com/anatomyapp");
			}
			// Closing only clears contactFlag; nothing else is released.
			if ( GUI.Button( closeButtonRect, string.Empty, "BlackDone" ) )
			{
				contactFlag = false;
			}
			GUI.EndGroup();
		}
		
		public virtual  void  displayGradientBackground()
		{
			// The gradient texture is loaded by path on every call and stretched over the whole
			// screen.
			GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height),(Texture)Resources.Load("textures/Gradient"));
		}
    }
