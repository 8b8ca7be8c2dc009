using Boo.Lang.Runtime;
using UnityEngine;

public partial class guiMenu : MonoBehaviour
{
    	public virtual  void  displayDraw( Rect drawRegion )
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
			GUI.Box( drawRegion, ( Texture ) Resources.Load( "popups/" + baseMenu + "/draw" + darkMenu ) );
			GUI.BeginGroup( drawRegion );
			mainScriptReference.joystick.renderer.enabled = false;
			mainScriptReference.wheel.guiTexture.enabled = false;
			if ( showingDrawPopupWarning )
			{
				GUI.Label( new Rect( 10f, 35f, ( ( float ) 270 ), ( ( float ) 40 ) ), "This action will permanently erase your drawing. Would you like to go ahead?", "blueCenteredText" );
				GUISkin tmpSkin = this.vbSkin;
				tmpSkin = ( GUISkin ) 	Resources.Load("VB_GUISkin");
				GUI.skin = tmpSkin;
				if ( GUI.Button( new Rect( ( ( float ) 10 ), ( (float) 78.5f ), ( ( float ) 109 ), ( ( float ) 23 ) ), "Cancel" ) || GUI.Button( new Rect( ( ( float ) 24 ), ( ( float ) 75 ), ( ( float ) 100 ), ( ( float ) 30 ) ), string.Empty, "noBG" ) )
				{
					showingDrawPopupWarning = false;
				}
				if ( GUI.Button( new Rect( ( ( float ) 171 ), ( (float) 78.5f ), ( ( float ) 109 ), ( ( float ) 23 ) ), "OK" ) || GUI.Button( new Rect( ( ( float ) 224 ), ( ( float ) 75 ), ( ( float ) 100 ), ( ( float ) 30 ) ), string.Empty, "noBG" ) )
				{
					Screen.showCursor = true;
					showingDrawPopupWarning = false;
					drawFlag = false;
					referenceManager.telestrater().setActive(drawFlag);
					mainScriptReference.joystick.renderer.enabled = true;
					mainScriptReference.wheel.guiTexture.enabled = true;
					if ( !jointsQuickview && !studyByBoneQuickview && !indexQuickview && !refMan.animationMan().animationModeIsOn())
					{
						quickviewsFlag = true;
					}
					quickviewsOffset = 0;
					referenceManager.telestrater().useMarker();
				}
				GUI.skin = this.vbSkin;
				GUI.Box( new Rect( ( ( float ) ( drawRect.width - 71 ) ), ( ( float ) 1 ), ( ( float ) 65 ), ( ( float ) 28 ) ), string.Empty, "blueBoxSolid" );
			}
			else
			{
				if ( referenceManager.telestrater().isUsingMarker() )
				{
					GUI.Box( new Rect( ( ( float ) 16 ), ( ( float ) 38 ), ( ( float ) 47 ), ( ( float ) 1 ) ), string.Empty, "blueBox" );
					GUI.Box( new Rect( ( ( float ) 16 ), ( ( float ) 38 ), ( ( float ) 1 ), ( ( float ) 55 ) ), string.Empty, "blueBox" );
					GUI.Box( new Rect( ( ( float ) 16 ), ( ( float ) 92 ), ( ( float ) 47 ), ( ( float ) 1 ) ), string.Empty, "blueBox" );
					GUI.Box( new Rect( ( ( float ) 63 ), ( ( float ) 38 ), ( ( float ) 1 ), ( ( float ) 55 ) ), string.Empty, "blueBox" );
				}
				else if ( referenceManager.telestrater().isUsingEraser() )
				{
					GUI.Box( new Rect( ( ( float ) 76 ), ( ( float ) 38 ), ( ( float ) 47 ), ( ( float ) 1 ) ), string.Empty, "blueBox" );
					GUI.Box( new Rect( ( ( float ) 76 ), ( ( float ) 38 ), ( ( float ) 1 ), ( ( float ) 55 ) ), string.Empty, "blueBox" );
					GUI.Box( new Rect( ( ( float ) 76 ), ( ( float ) 92 ), ( ( float ) 47 ), ( ( float ) 1 ) ), string.Empty, "blueBox" );
					GUI.Box( new Rect( ( ( float ) 123 ), ( ( float ) 38 ), ( ( float ) 1 ), ( ( float ) 55 ) ), string.Empty, "blueBox" );
				}
				if ( GUI.Button( new Rect( ( ( float ) 17 ), ( ( float ) 39 ), ( ( float ) 45 ), ( ( float ) 50 ) ), string.Empty, "markerBtn" ) )
				{
					referenceManager.telestrater().useMarker();
				}
				if ( GUI.Button( new Rect( ( ( float ) 77 ), ( ( float ) 39 ), ( ( float ) 45 ), ( ( float ) 50 ) ), string.Empty, "eraserBtn" ) )
				{
					referenceManager.telestrater().useEraser();
				}
				if ( GUI.Button( new Rect( ( ( float ) 147 ), ( ( float ) 39 ), ( ( float ) 45 ), ( ( float ) 50 ) ), string.Empty, "eraseAllBtn" ) )
				{
					referenceManager.telestrater().eraseAll();
				}
				if ( GUI.Button( new Rect( ( ( float ) 214 ), ( ( float ) 39 ), ( ( float ) 53 ), ( ( float ) 50 ) ), string.Empty, "saveBtn" ) )
				{
					tookScreenshot = true;	
					PlayerPrefs.SetInt("_saveScreen", 1);
				}
				if ( GUI.Button( new Rect( ( ( float ) ( drawRect.width - 71 + 10 ) ), ( (float) 2.5f ), ( ( float ) 42 ), ( ( float ) 25 ) ), string.Empty, "BlackDone" ) )
				{
					showingDrawPopupWarning = true;
				}
			}
			GUI.EndGroup();
		}
		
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
			GUI.Box( drawRegion, ( Texture ) Resources.Load( "popups/" + baseMenu + "/screenshot" + darkMenu ) );
			GUI.BeginGroup( drawRegion );
			if ( GUI.Button( new Rect( ( ( float ) 37 ), ( ( float ) 39 ), ( ( float ) 65 ), ( ( float ) 50 ) ), string.Empty, "emailBtn" ) )
			{
				screenshotFlag = false;	
				PlayerPrefs.SetInt("_emailScreen", 1);
			}
			if ( GUI.Button( new Rect( ( ( float ) 138 ), ( ( float ) 39 ), ( ( float ) 45 ), ( ( float ) 50 ) ), string.Empty, "saveBtn" ) )
			{
				screenshotFlag = false;
				tookScreenshot = true;
				PlayerPrefs.SetInt("_saveScreen", 1);
			}
			if ( GUI.Button( new Rect( ( ( float ) ( screenshotRect.width - 68 + 10 ) ), ( (float) 2.5f ), ( ( float ) 42 ), ( ( float ) 25 ) ), string.Empty, "BlackDone" ) )
			{
				screenshotFlag = false;
			}
			GUI.EndGroup();
		}
		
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
			GUI.DrawTexture( new Rect( ( ( float ) 0 ), ( ( float ) 0 ), moreRect.width, moreRect.height ), ( Texture ) Resources.Load( "popups/" + baseMenu + "/more" ) );
			GUISkin tmpSkin = this.vbSkin;
			tmpSkin = ( GUISkin ) 	Resources.Load("VB_GUISkin");
			GUI.skin = tmpSkin;
			float n1 = ( ( float ) 46 );
			float n2 = ( ( float ) 39 );
			if ( GUI.Button( new Rect( ( (float) 55.5f ), n1, ( ( float ) 109 ), ( ( float ) 23 ) ), "Help" ) || GUI.Button( new Rect( ( ( float ) 35 ), ( ( float ) 42 ), ( ( float ) 150 ), ( ( float ) 32 ) ), string.Empty, "noBG" ) )
			{
				helpFlag = true;
				scrollBarFadeTime = 0;
				moreFlag = false;
			}
			n1 += n2;
			if ( inGalleryMovie )
			{
				GUI.enabled = false;
			}
			if ( GUI.Button( new Rect( ( (float) 55.5f ), n1, ( ( float ) 109 ), ( ( float ) 23 ) ), "Tutorial" ) || GUI.Button( new Rect( ( ( float ) 35 ), ( ( float ) 81 ), ( ( float ) 150 ), ( ( float ) 32 ) ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://www.anatomyapp.example/skeleton_download_tutorial");
				moreFlag = false;
			}
			n1 += n2;
			if ( inGalleryMovie )
			{
				GUI.enabled = true;
			}
			if ( GUI.Button( new Rect( ( (float) 55.5f ), n1, ( ( float ) 109 ), ( ( float ) 23 ) ), "Contact Us" ) || GUI.Button( new Rect( ( ( float ) 35 ), ( ( float ) 120 ), ( ( float ) 150 ), ( ( float ) 32 ) ), string.Empty, "noBG" ) )
			{
				contactFlag = true;
				moreFlag = false;
			}
			n1 += n2;
			if ( GUI.Button( new Rect( ( (float) 55.5f ), n1, ( ( float ) 109 ), ( ( float ) 23 ) ), "Anatomy Store" ) || GUI.Button( new Rect( ( ( float ) 35 ), ( ( float ) 159 ), ( ( float ) 150 ), ( ( float ) 32 ) ), string.Empty, "noBG" ) )
			{
				externalAssetFunctionsReference.StartCoroutine(externalAssetFunctionsReference.loadStoreAssets());
				storeFlag = true;
				moreFlag = false;
			}
			n1 += n2;
			if ( GUI.Button( new Rect( ( ( float ) ( moreRect.width - 71 + 10 ) ), ( (float) 2.5f ), ( ( float ) 42 ), ( ( float ) 25 ) ), string.Empty, "BlackDone" ) )
			{
				moreFlag = false;
			}
			GUI.skin = this.vbSkin;
		}
		
		public virtual  void  displayStore( Rect drawRegion )
		{
			bool centered = true;
			Rect closeButtonRect = new Rect();
			float finalWidth = ( ( float ) 0 );
			float mainMenuWidth = ( ( float ) 0 );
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
			if ( mainScriptReference.mainCamera.camera.rect.x != 0 || (quickviewsFlag && !studyByBoneQuickview && !indexQuickview) )
			{
				finalWidth = quickviewsTabWidth;
			}
			if ( externalAssetFunctionsReference.storeLoaded )
			{
				GUI.BeginGroup( storeRect );
				titleStyle = new GUIStyle( ( GUIStyle ) boxMode );
				storeRect = new Rect( ( ( float ) 0 + finalWidth ), ( ( float ) ( Screen.height - bottomBarHeight - externalAssetFunctionsReference.storeHeight ) ), ( ( float ) mainMenuWidth ), ( ( float ) externalAssetFunctionsReference.storeHeight ) );
				closeButtonRect = new Rect( ( ( float ) ( storeRect.width - 56 ) ), ( (float) 2.5f ), ( ( float ) 42 ), ( ( float ) 25 ) );
				imageColWidth = ( int ) ( ( mainMenuWidth - xPadding * 2 ) / externalAssetFunctionsReference.storeColCount );
				imageRowHeight = ( int ) ( ( externalAssetFunctionsReference.storeHeight - yPadding * 2 - titleHeight ) / externalAssetFunctionsReference.storeRowCount );
				GUI.Box( new Rect( ( ( float ) 0 ), ( ( float ) 0 ), ( ( float ) mainMenuWidth ), ( ( float ) titleHeight ) ), "Anatomy Store", titleStyle );
				GUI.Box( new Rect( ( ( float ) 0 ), ( ( float ) titleHeight ), ( ( float ) mainMenuWidth ), ( ( float ) externalAssetFunctionsReference.storeHeight ) ), string.Empty, "whiteBox" );
				int i = 0;
				int j = 0;
				for ( i = 0; i <= externalAssetFunctionsReference.storeRowCount; i++ )
				{
					GUI.Box( new Rect( ( ( float ) xPadding ), ( ( float ) ( i * imageRowHeight + yPadding + titleHeight ) ), ( ( float ) (imageColWidth * externalAssetFunctionsReference.storeColCount) ), ( ( float ) 1 ) ), string.Empty, "blueBoxSolid" );
				}
				for ( i = 0; i <= externalAssetFunctionsReference.storeColCount; i++ )
				{
					if ( i == 0 || i == externalAssetFunctionsReference.storeColCount )
					{
						GUI.Box( new Rect( ( ( float ) ( i * imageColWidth + xPadding ) ), ( ( float ) ( yPadding + titleHeight ) ), ( ( float ) 1 ), ( ( float ) (imageRowHeight * externalAssetFunctionsReference.storeRowCount) ) ), string.Empty, "blueBoxSolid" );
					}
					else if ( externalAssetFunctionsReference.storeShowInnerLines )
					{
						GUI.Box( new Rect( ( ( float ) ( i * imageColWidth + xPadding ) ), ( ( float ) ( yPadding + titleHeight ) ), ( ( float ) 1 ), ( ( float ) (imageRowHeight * externalAssetFunctionsReference.storeRowCount) ) ), string.Empty, "blueBoxSolid" );
					}
				}
				for ( i = 0; i < externalAssetFunctionsReference.storeColCount; i++ )
				{
					for ( j = 0; j < externalAssetFunctionsReference.storeRowCount; j++ )
					{
						if ( RuntimeServices.EqualityOperator( externalAssetFunctionsReference.storeContentArray[i, j], null ) )
						{
							continue;
						}
						int width = ( int ) GUI.skin.GetStyle( "storeContent" ).CalcSize( externalAssetFunctionsReference.storeContentArray[i, j] ).x;
						int height = ( int ) GUI.skin.GetStyle( "storeContent" ).CalcSize( externalAssetFunctionsReference.storeContentArray[i, j] ).y;
						int xOffset = new int();
						int yOffset = new int();
						if ( externalAssetFunctionsReference.storeCenterArray[i, j] == centered )
						{
							xOffset = (int) ((imageColWidth - width) / 2);
							yOffset = (int) (((imageRowHeight - height) / 2) - ((imageRowHeight - height) / 2));
						}
						GUI.Box( new Rect( ( ( float ) ( xPadding + i * imageColWidth + xOffset ) ), ( ( float ) ( j * imageRowHeight + yPadding + titleHeight + (imageRowHeight - height) / 2 + yOffset ) ), ( ( float ) (imageColWidth - xOffset) ), ( ( float ) (imageRowHeight - (imageRowHeight - height) / 2 ) ) ), externalAssetFunctionsReference.storeContentArray[i, j], "storeContent" );
						if ( GUI.Button( new Rect( ( ( float ) ( xPadding + i * imageColWidth ) ), ( ( float ) ( j * imageRowHeight + yPadding + titleHeight ) ), ( ( float ) imageColWidth ), ( ( float ) imageRowHeight ) ), string.Empty, "noBG" ) )
						{
							Application.OpenURL(externalAssetFunctionsReference.storeActionArray[i, j]);
						}
					}
				}
				if ( GUI.Button( closeButtonRect, string.Empty, "BlackDone" ) )
				{
					storeFlag = false;
					externalAssetFunctionsReference.unloadStoreAssets();
				}
				if ( GUI.Button( new Rect( ( ( float ) 0 ), ( ( float ) 0 ), ( ( float ) mainMenuWidth ), ( ( float ) externalAssetFunctionsReference.storeHeight ) ), string.Empty, "noBG" ) )
				{
				}
				GUI.EndGroup();
			}
		}
		
		public virtual  void  displayContact( Rect drawRegion )
		{
			Rect closeButtonRect = new Rect();
			float finalWidth = ( ( float ) 0 );
			float mainMenuWidth = ( ( float ) 0 );
			float contactHeight = ( ( float ) 0 );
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
			darkMenu = "_dark";
			adjustY = 0;
			liststring = "Customer service and feedback is very important to our success. Let us know what you like about our products, tell us if the app isn't performing as expected, or share ideas for making the app better. Here are a number of ways to get in touch.";
			int mainX = Screen.width;
			int amt;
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
			GUI.BeginGroup( contactRect );
			titleStyle = new GUIStyle( ( GUIStyle ) boxMode );
			contactHeight = 440;
			contactRect = new Rect( ( ( float ) 0 + finalWidth ), ( ( float ) ( Screen.height - bottomBarHeight - contactHeight ) ), ( ( float ) mainMenuWidth ), ( ( float ) contactHeight ) );
			closeButtonRect = new Rect( ( ( float ) ( contactRect.width - 56 ) ), ( (float) 2.5f ), ( ( float ) 42 ), ( ( float ) 25 ) );
			GUI.Box( new Rect( ( ( float ) 0 ), ( ( float ) 0 ), ( ( float ) mainMenuWidth ), ( ( float ) contactLabelHeight ) ), "Contact Us", titleStyle );
			GUI.Box( new Rect( ( ( float ) 0 ), ( ( float ) contactLabelHeight ), ( ( float ) mainMenuWidth ), ( ( float ) (contactHeight - contactLabelHeight) ) ), string.Empty, "contactBG" );
			GUI.Box( new Rect( ( ( float ) 0 ), ( ( float ) titleHeight ), ( ( float ) mainMenuWidth ), ( ( float ) contactHeight ) ), string.Empty, "definitionText" );
			GUI.Box( new Rect( ( ( float ) horzPadding ), ( ( float ) titleHeight ), ( ( float ) mainMenuWidth ), ( ( float ) contactHeight ) ), "Contact Us", "boldContactText" );
			GUI.Box( new Rect( ( ( float ) horzPadding ), ( ( float ) (titleHeight * 1.5f) ), ( ( float ) (mainMenuWidth - horzPadding * 2) ), ( ( float ) contactHeight ) ), liststring, insideMode );
			GUI.Box( new Rect( ( ( float ) horzPadding ), ( ( float ) (firstLineY + adjustY) ), ( ( float ) (mainMenuWidth - horzPadding * 2) ), ( ( float ) 1 ) ), string.Empty, "blueBoxSolid" );
			GUI.Box( new Rect( ( ( float ) horzPadding ), ( ( float ) (directLineY + adjustY) ), ( ( float ) (mainMenuWidth - horzPadding * 2) ), ( ( float ) 1 ) ), string.Empty, "blueBoxSolid" );
			GUI.Box( new Rect( ( ( float ) horzPadding ), ( ( float ) (followLineY + adjustY) ), ( ( float ) (mainMenuWidth - horzPadding * 2) ), ( ( float ) 1 ) ), string.Empty, "blueBoxSolid" );
			GUI.Box( new Rect( ( ( float ) horzPadding ), ( ( float ) (lineHeight + adjustY) ), ( ( float ) (mainMenuWidth - horzPadding * 2) ), ( ( float ) 1 ) ), string.Empty, "blueBoxSolid" );
			GUI.Box( new Rect( ( ( float ) horzPadding ), ( ( float ) (firstLineY + adjustY) ), ( ( float ) 1 ), ( ( float ) (lineHeight - firstLineY) ) ), string.Empty, "blueBoxSolid" );
			GUI.Box( new Rect( ( ( float ) (horzPadding + firstY) ), ( ( float ) (firstLineY + adjustY) ), ( ( float ) 1 ), ( ( float ) (lineHeight - firstLineY) ) ), string.Empty, "blueBoxSolid" );
			GUI.Box( new Rect( ( ( float ) (mainMenuWidth - horzPadding) ), ( ( float ) (firstLineY + adjustY) ), ( ( float ) 1 ), ( ( float ) (lineHeight - firstLineY) ) ), string.Empty, "blueBoxSolid" );
			if ( GUI.Button( new Rect( ( ( float ) (horzPadding + vertPadding) ), ( ( float ) (firstLineY + vertPadding + adjustY) ), ( ( float ) squareWidth ), ( ( float ) squareHeight ) ), ( Texture ) Resources.Load( "contact/" + baseMenu + "/customer_service" + darkMenu ), "noBG" ) || GUI.Button( new Rect( ( ( float ) horzPadding ), ( ( float ) (firstLineY + adjustY) ), ( ( float ) (squareWidth + vertPadding * 2) ), ( ( float ) (squareHeight + vertPadding * 2) ) ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://support.anatomyapp.example");
			}
			GUI.Box( new Rect( ( ( float ) (horzPadding + vertPadding + firstY) ), ( ( float ) (firstLineY + vertPadding3 + adjustY) ), ( ( float ) mainMenuWidth ), ( ( float ) contactHeight ) ), "Customer Service", "boldContactText" );
			GUI.Box( new Rect( ( ( float ) (horzPadding + vertPadding + firstY) ), ( ( float ) (firstLineY + labelYPadding + adjustY) ), ( ( float ) mainMenuWidth ), ( ( float ) contactHeight ) ), "Contact Customer Service with a question, problem, compliment or suggestion.", insideMode );
			if ( GUI.Button( new Rect( ( ( float ) (horzPadding + vertPadding) ), ( ( float ) (directLineY + vertPadding + adjustY) ), ( ( float ) squareWidth ), ( ( float ) squareHeight ) ), ( Texture ) Resources.Load( "contact/" + baseMenu + "/sign_up" + darkMenu ), "noBG" ) || GUI.Button( new Rect( ( ( float ) horzPadding ), ( ( float ) (directLineY + adjustY) ), ( ( float ) (squareWidth + vertPadding * 2) ), ( ( float ) (squareHeight + vertPadding * 2) ) ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://www.anatomyapp.example/newslettersignup");
			}
			GUI.Box( new Rect( ( ( float ) (horzPadding + vertPadding + firstY) ), ( ( float ) (directLineY + vertPadding3 + adjustY) ), ( ( float ) mainMenuWidth ), ( ( float ) contactHeight ) ), "Sign Up", "boldContactText" );
			GUI.Box( new Rect( ( ( float ) (horzPadding + vertPadding + firstY) ), ( ( float ) (directLineY + labelYPadding + adjustY) ), ( ( float ) mainMenuWidth ), ( ( float ) contactHeight ) ), "Sign up for our newsletter. Get information about product updates and special offers.", insideMode );
			if ( GUI.Button( new Rect( ( ( float ) (horzPadding + vertPadding) ), ( ( float ) (followLineY + vertPadding + adjustY) ), ( ( float ) squareWidth ), ( ( float ) squareHeight ) ), ( Texture ) Resources.Load( "contact/" + baseMenu + "/facebook" + darkMenu ), "noBG" ) || GUI.Button( new Rect( ( ( float ) horzPadding ), ( ( float ) (followLineY + vertPadding - 12 + adjustY) ), ( ( float ) (squareWidth + vertPadding * 2) ), ( ( float ) (squareHeight + vertPadding2) ) ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://www.facebook.com/anatomyapp");
			}
			if ( GUI.Button( new Rect( ( ( float ) (horzPadding + vertPadding) ), ( ( float ) (followLineY + squareHeight + vertPadding + adjustY + 5) ), ( ( float ) squareWidth ), ( ( float ) squareHeight ) ), ( Texture ) Resources.Load( "contact/" + baseMenu + "/twitter" + darkMenu ), "noBG" ) || GUI.Button( new Rect( ( ( float ) horzPadding ), ( ( float ) (followLineY + squareHeight + vertPadding + adjustY + 3) ), ( ( float ) (squareWidth + vertPadding * 2) ), ( ( float ) (squareHeight + 5) ) ), string.Empty, "noBG" ) )
			{
			    Application.OpenURL("https://twitter.com/intent/follow?original_referer=http%3A%2F%2Fwww.anatomyapp.example%2F&region=follow_link&screen_name=anatomyapp&source=followbutton&variant=2.0");
			}
			if ( GUI.Button( new Rect( ( ( float ) (horzPadding + vertPadding) ), ( ( float ) (followLineY + squareHeight * 2 + vertPadding + adjustY + 10) ), ( ( float ) squareWidth ), ( ( float ) squareHeight ) ), ( Texture ) Resources.Load( "contact/" + baseMenu + "/tumblr" + darkMenu ), "noBG" ) || GUI.Button( new Rect( ( ( float ) horzPadding ), ( ( float ) (followLineY + squareHeight * 2 + vertPadding + adjustY + 8) ), ( ( float ) (squareWidth + vertPadding * 2) ), ( ( float ) (squareHeight + 5) ) ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://anatomyapp.tumblr.com/");
			}
			if ( GUI.Button( new Rect( ( ( float ) (horzPadding + vertPadding) ), ( ( float ) (followLineY + squareHeight * 3 + vertPadding + adjustY + 15) ), ( ( float ) squareWidth ), ( ( float ) squareHeight ) ), ( Texture ) Resources.Load( "contact/" + baseMenu + "/quabevo" + darkMenu ), "noBG" ) || GUI.Button( new Rect( ( ( float ) horzPadding ), ( ( float ) (followLineY + squareHeight * 3 + vertPadding + adjustY + 13) ), ( ( float ) (squareWidth + vertPadding * 2) ), ( ( float ) (squareHeight + vertPadding2) ) ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://www.anatomyapp.example/");
			}
			GUI.Box( new Rect( ( ( float ) (horzPadding + vertPadding + firstY) ), ( ( float ) (followLineY + vertPadding3 + adjustY + 47) ), ( ( float ) mainMenuWidth ), ( ( float ) contactHeight ) ), "Join Us", "boldContactText" );
			GUI.Box( new Rect( ( ( float ) (horzPadding + vertPadding + firstY) ), ( ( float ) (followLineY + labelYPadding + adjustY + 47) ), ( ( float ) mainMenuWidth ), ( ( float ) contactHeight ) ), "Keep up with us online.", insideMode );
			if ( GUI.Button( new Rect( ( ( float ) (horzPadding + vertPadding + firstY) ), ( ( float ) (followLineY + labelYPadding + 22 + adjustY + 47) ), ( ( float ) mainMenuWidth ), ( ( float ) contactHeight ) ), "http://www.youtube.com/anatomyapp", "blueContactText" ) || GUI.Button( new Rect( ( ( float ) (horzPadding + vertPadding + firstY) ), ( ( float ) (followLineY + labelYPadding + 22 + adjustY + 47) ), ( ( float ) mainMenuWidth ), ( ( float ) contactHeight ) ), string.Empty, "noBG" ) )
			{
				Application.OpenURL("http://www.youtube.com/anatomyapp");
			}
			if ( GUI.Button( closeButtonRect, string.Empty, "BlackDone" ) )
			{
				contactFlag = false;
			}
			GUI.EndGroup();
		}
		
		public virtual  void  displayGradientBackground()
		{
			GUI.DrawTexture(new Rect(0f, 0f, (float)Screen.width, (float)Screen.height),(Texture)Resources.Load("textures/Gradient"));
		}
    }
