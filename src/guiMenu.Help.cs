/*
 * Draws an immediate-mode help panel that sits just above the bottom bar, with a "Help" header, a
 * row of seven clickable tabs and a scrollable text body for the chosen tab. It also draws a small
 * notice box at the bottom right when the search results are hidden. displayHelp reads and writes
 * fields shared across the partial class. activeHelpTab picks the text, and helpScrollPos keeps
 * the scroll offset between GUI passes. helpRect holds the panel's screen area, and helpFlag is
 * cleared by the Done button. Both methods use UnityEngine.GUI, so they only work inside a GUI
 * pass and must be called on every pass for their output to stay visible.
 */
using UnityEngine;

public partial class guiMenu : MonoBehaviour
{
    /// <summary>
    /// Works out the panel's width and offset, then picks the body text from activeHelpTab. It
    /// measures the wrapped text and sizes the panel to fit, up to half the space between the bars.
    /// It then draws the header, the tabs and the scroll view inside one group. A tab click changes
    /// activeHelpTab during the draw. The text was already chosen earlier in the same pass, so the
    /// new text appears on the next pass, while the tab highlight updates at once.
    /// </summary>
    public virtual void displayHelp()
    {
		// The horizontal shift of the panel. It stays 0 unless the camera viewport starts right of
		// the screen's left edge or quickviewsFlag is set.
		int xPosOffset = 0;
		// camera.rect is the camera's normalized viewport, so any x other than 0 means the view
		// has been pushed right. The panel then starts after quickviewsTabWidth pixels instead of
		// covering that strip.
		if (mainScriptReference.mainCamera.camera.rect.x != 0 || quickviewsFlag) {
			xPosOffset = quickviewsTabWidth;
		}
		// The panel spans the rest of the screen width. For example, Screen.width 1024 with
		// quickviewsTabWidth 200 gives helpWidth 824, and 1024 with no offset gives 1024.
		int helpWidth = Screen.width - xPosOffset;
		// The starting value is an upper bound: half the height between the top and bottom bars.
		// The 2f divisor keeps a half pixel on odd values. For example, 768 − 40 − 50 = 678 gives
		// 339.
		float helpHeight = (Screen.height - bottomBarHeight - topBarHeight) / 2f;
		string helpText = string.Empty;
		float contentHeight;
		// new float() is 0. The value is replaced by the measured text height before it is used.
		contentHeight = new float();
		// These are pixel sizes. sidePadding insets the scroll view on the left and narrows it.
		// topPadding is only subtracted from the text width, not from any height.
		int sidePadding = 10;
		int topPadding = 5;
		// tabHeight is the height of the "Help" header row at the top of the group. topSpaceHeight
		// is the height of the tab row beneath it, so the body starts 60 pixels down.
		int tabHeight = 30;
		int topSpaceHeight = 30;
		int textMargin = 5;
		float tabDividerWidth = 2;
		// Must match the seven tab blocks drawn below. Adding or removing a tab means changing
		// this count, the switch cases and the drawn blocks together, or the tabs will not fill
		// the width.
		float numTabs = 7;
		// Seven tabs and six dividers share helpWidth exactly. With 824: (824 − 2·6) / 7 = 116.
		// Tab n then starts at n·118, and the last one ends at 6·118 + 116 = 824.
		float tabWidth = (helpWidth - (tabDividerWidth * (numTabs - 1))) / numTabs;
		
		// Builds the resource path prefix "tabs/tab_small_land_standard_" or "tabs/tab_large_…_".
		// Each tab then appends "white" or "black", depending on whether it is active, before
		// loading the texture.
		string tabBG = "tabs/tab_" + (xPosOffset > 0 ? "small" : "large") + "_" + "land" + "_" + "standard" + "_";
		
		// The wrap width for both measuring and drawing the text: helpWidth − 25, so 799 for an
		// 824-wide panel. The scroll viewport below is helpWidth − 10 wide, 15 pixels wider than
		// this, so the content never needs horizontal scrolling.
		int textWidth = helpWidth - sidePadding * 2 - topPadding;
		
		// The case labels must match, character for character, the strings the tab buttons assign
		// to activeHelpTab. Any other value, including an unset one, falls to default and gives an
		// empty body.
		switch (activeHelpTab)
		{
			case "Get Started":
				// Verbatim @ strings keep their line breaks, and the blank lines show as paragraph
				// gaps in the label. A doubled quote inside the literal produces a single quote
				// character on screen.
				helpText = @"Getting Started

To start your exploration of the human skeleton, choose from the sections on the Home screen. You can also navigate among these sections using the icons in the bottom bar of any main section screen.

REGION VIEWS: Access interactive 3D Views of skeletal regions and bones shown within Views that locate the bone within its region and show related bones and cartilage. Choose a skeletal region from the tabs on the left side of the screen, and then tap a thumbnail to launch a 3D View of a specific bone or region. Once you have launched the 3D View, interact with it to view exactly the structures you want to see from any angle you want to see it (see ""Interacting with 3D Views""). Use the thumbnails on the right side of the screen to launch related Views of single bones with landmarks painted and defined, or related bone regions.

BONE VIEWS: An alphabetical listing of all bones in the body allows you to quickly find the bone you are looking for. Navigate by scrolling with your finger or by tapping the first letter of the bone you're looking for in the right column to jump directly to the desired listing. Next you can launch an interactive 3D View of the bone within its region, a View of the bone showing its landmarks, and/or a View of joints or regions related to that bone.

GALLERY: Access content on bone tissue, skull articulations, cross-system regional anatomy, and common pathologies. Here you can view animations of skeletal pathologies and corrective procedures. There are also 3D models of bone tissue and illustrations that show cross-system regional anatomy.

QUIZ: Access a quiz bank containing over 40 quizzes on skeletal regions and bony landmarks. Selecting a quiz launches a 3D View with relevant bones and/or landmarks displayed. The quiz will prompt you to identify bones or landmarks in the 3D View. For detailed instructions on quizzing, please see ""Quizzes.

JOINTS: Access interactive 3D moving schematic models of each of the six types of synovial joints. Each joint type includes a schematic of that joint in motion and Views that show examples of the joint in the skeleton. For a detailed explanation on joint animations, please see ""Joints.

STORE: Access information on Bonewise Labs' interactive anatomy products, including the award-winning 3D Human Anatomy Atlas and apps featuring in-depth explorations of specific body systems.

INDEX: Tap the AZ Index button in the bottom right to view an alphabetical index of content in the app. The gold icons next to each index listing indicate whether tapping the listing launches a 3D View, animation, or illustration (see the key at the top of the index). Once you have launched the listing, you can quickly return to the Index by tapping the Index icon in the bottom menu bar. Navigate in the Index by scrolling with your finger or by tapping the first letter of the subject you're looking for in the right column to jump directly to that subject listing.

HELP: Tap this button to access the help text, watch a tutorial movie, turn tips on or off, or contact us with a question or concern. This section also includes a link to information about other Bonewise Labs apps, and links to our website and social media pages.";
				break;
			// The longest body text. At typical panel heights it overflows the half-screen cap, so
			// this tab is where scrolling is most likely to appear.
			case "3D Views":
				helpText = @"Interacting with 3D Views

Once you have launched a 3D View from the Region Views, Index, or Bone Views section, you can interact with it in a number of ways.

Adjust the View using the following movements: 

Pan: Swipe three fingertips across the screen to pan in any direction. 

Zoom In: Place the tips of your thumb and forefinger on the screen and move them apart to enlarge the structures within the View.

Zoom Out: Place the tips of your thumb and forefinger on the screen and move them together, as if you are pinching, to increase the scope of the View.

Center: To center the View on an anatomical structure, tap twice quickly, with one fingertip, on that structure.

Rotate or Tilt: Place one fingertip on the screen and slowly drag your finger in the desired direction to tilt or rotate the model. To change the axis of rotation, tap twice quickly on any area of the model; that area becomes the new axis of rotation.

Refresh View: Tap the name of the View located at the top left corner or the screen to return it to its initial state. 

Background Color: Tap the black/white boxes at the top of the screen next to the Skeleton Premium 2 logo to toggle between a white or black background for your Views. 

Full Screen: Tap the arrows at the top of the screen next to the Skeleton Premium 2 logo to enter full screen mode. Finger taps can be used to show, fade, hide, select, and rotate in full screen mode. To return to regular mode, tap the arrows again.

Select and deselect structures onscreen:

Select a single anatomical structure: To select an anatomical structure, tap it once. The structure is highlighted and a breadcrumb trail appears at the top of the screen, displaying information about the structure, including its name (highlighted as the last term to the right), and information about its larger group and skeletal region. Tap the Speaker icon to the right of the name to hear the pronunciation of the structure, or tap the Book icon next to the Speaker icon to view its definition. 

Select multiple structures: To select multiple anatomical structures, tap the ""Multiple Select"" button on the left side of the screen. Multiple Select mode allows you to select as many structures as you wish by tapping each structure once. All remain highlighted, but only the most recently selected structure selected is displayed in the breadcrumb trail at the top of the screen. To deselect any selected structure, tap on it once. To return to Single Select mode, tap on the ""Single Select"" button on the left side of the screen.

Select an anatomical group: When any structure is selected, a breadcrumb trail appears at the top of the screen displaying information about the structure's regional group. To select any of the larger groups, tap once on the desired name in the breadcrumb trail. The associated anatomical structures are added to the model if necessary, selected, and highlighted onscreen.

Deselect structures or groups: If Multiple Select mode is on, deselect a single structure by tapping on it again, or deselect all structures by tapping the ""Deselect All"" button on the left side of the screen. If Single Select mode is on, tap on a background area of the screen to deselect a single structure, or tap on the selected structure itself. A second selection overrides the first selection (except in Multiple Select mode), so that only one structure at a time is highlighted.

Show, hide, and fade structures onscreen:

Make structure(s) transparent: After selecting a structure, tap the ""Fade"" button at the left side of the screen to make it transparent. To make all the structures around a selected structure transparent, go to the Tools menu and tap the ""Fade Others"" button. If no structure is selected, the ""Fade Others"" button makes all of the structures on screen transparent. 

Hide structure(s): After selecting a structure, tap the ""Hide"" button at the left side of the screen to make it invisible. To make all the structures around a selected structure invisible, go to the Tools menu and tap the ""Hide Others"" button.

Show hidden structure(s): Immediately after selecting and hiding a structure, you can restore the structure to the View by tapping the ""Show"" button at the top left side of the screen. If you have performed other actions after hiding a structure (and it is therefore no longer selected), you can show all faded or hidden structures in the original View (along with any others you may have added to it) by tapping the ""Show All"" button in the Tools menu.

Toggle between show, fade, and hide for selected structure(s): After selecting one or more structures, use two fingertips to tap once anywhere on the screen. The structures toggle from fully shown, to faded, to hidden, and back to shown with each two-fingered tap.";	
				break;
				
			// Each case only assigns helpText and breaks. The same measuring and sizing below
			// applies to every tab, so the panel height changes from tab to tab.
			case "Landmarks":
				helpText = @"Viewing and Studying Bony Landmarks

This app highlights and provides text information about hundreds of landmarks on bones throughout the body. Bony landmarks are indicated by colored paint. To turn paint on or off in any 3D View, tap the ""Landmark Maps"" button on the left side of the screen. To learn more about any landmark or region of a bone, select a View that shows the bone in isolation.

Identify landmarks on a single bone: You can identify the landmarks of a single bone by first accessing a View of a bone in isolation. These Views can be (1) launched from the Bone Views section or (2) launched from the Region Views section, either by tapping on a single bone thumbnail within a regional View, or by selecting a bone and then tapping on the gold ""Explore Bone"" button on the left side of the screen. 

Selecting a single bone View in any of these ways launches a window containing information about each landmark. You can toggle this window on or off by tapping the ""Landmarks"" button in the bottom menu bar, or close it by tapping the ""Done"" button. 

Inside the landmark window, regions and landmarks are named and numbered. Information about the landmark's important articulations, muscle attachments, and passages of nerves or blood vessels is shown next to the landmark's name. The color of that frames the number in the landmark window and corresponds to the on-screen color used to designate a region or landmark in the landmark map. 

Tap on the landmark's name in the window to highlight the landmark on screen. You can also tap any part of the 3D model on screen and see its bone region or landmark name appear in the breadcrumb trail, and highlighted in the landmark window. 

When viewing landmarks, you can rotate, tilt, and pan the 3D View using the same actions described in the 3D Views section of Help. You can also select individual landmarks and hear their pronunciations by tapping the Speaker icon near the top of the screen. 

Exit a single-bone View and return to general region Views: To exit a single-bone View, tap the ""Previous View"" button on the left side of the screen or in the Tools menu to return to the previous 3D View. You can also tap the thumbnail on the right side of the screen to see the single bone in context, or choose another tab on the left side of the screen to exit the region entirely.";
				break;
				
			case "Menu Bar":
				helpText = @"Using the Menu Bar

This section is about the bottom menu bar in 3D Views. For information on 3D joint animations and gallery animations and illustrations, please see the Joints & Gallery section of Help.

Once you have launched a 3D View, a menu bar displaying eight icons appears at the bottom of the View screen. These icons allow you to navigate through the app and access additional content and functionality.

Home: Tap this icon to return to the Home screen.

Menu: Tap this icon to return to the section you just came from. If you launched the 3D View from Region Views, tapping Menu will bring you back to the Region Views thumbnail screen. If you launched it from Bone Views, Menu will bring you back to the Bone Views listing. If you launched the view from Index, Menu will bring you back to the Index.

Definition: Tap this icon after selecting a bone in the View to open a window displaying the definition of the selected structure. The window remains open if you select a different structure, and the definition for the most recently selected structure is displayed. To view a definition for a grouping of structures or a system, tap on a structure within that grouping. Tap on the name of the grouping in the breadcrumb trail at the top of the screen to select it, and then tap the Definition icon. To close the Definition window, tap the ""Done"" button in the top right corner of the window, or tap the Definition icon again.

Tools: Tap this icon to access actions for adjusting and interacting with the 3D model. Information on these specific actions is included in the ""3D Views"" help section.

Save View: Once you have customized a View, you can save it by tapping on the star-shaped ""Save View"" button at the bottom of the screen. A keyboard appears allowing you to name your customized View and save it by tapping the ""Done"" or ""Return"" button. The View is saved exactly as it appears on screen, including highlighting if a structure is selected. 

To access your customized saved Views, tap on the ""My Views"" button in the bottom left corner of the screen. Thumbnails of all your saved Views appear and can be arranged alphabetically or in the order they were created. The order of arrangement can be switched by tapping either the ""Sort by Name"" button or the ""Sort by Date"" button at the top of the screen.

To delete any of your saved Views, tap the ""Edit My Views"" button at the top of the screen. Red circular icons appear on the corner of each View's thumbnail. Tap on a red icon to permanently delete the View. 

Draw: Tap this icon to access the drawing feature. A window will appear showing drawing tools. Use ""Marker"" to draw over anatomy in the View with your fingertip. Selecting ""Eraser"" allows you to erase your markings manually, while ""Erase All"" clears all markings from the View. You can also choose to ""Email"" your View with your drawing, or ""Save"" your drawing to the Photos folder on your iPad. Exit the Draw mode by choosing the ""Done"" button in the top right corner of the Draw window. If you exit the Draw mode, your drawing will be erased, so be sure to save or email your drawing if you wish to preserve it for future reference.

Share: Tap this icon to take a screenshot while in a View. You will have the option to choose ""Email"" or ""Save."" If you choose ""Email,"" you will be prompted to enter an address and title for your message. Saving the screenshot moves it to the Photos folder on your iPad.

Search: Tap this icon to search for bones or ligaments when you are in a View. You can either search by keyword or browse by structure name. The browse feature contains an alphabetical listing of all individual structures.

To search by keyword, type three or more letters of the bone or ligament you are searching for, then tap the ""Done"" button or the ""Return"" button. A box appears above the search bar containing the search results, including the names of all relevant structures.

Each search result also displays the words ""Add/Go To"" or ""Select/Go To"" at the far right. Tapping on the word ""Add"" adds the structure to the View. Tapping on the word ""Select"" highlights the structure in the current View. You may need to reposition your View to see the selected structure if it is outside your current frame or obscured by other anatomy. Tapping on the name of the structure in the search results is another way to add or select the structure in the View.

To automatically generate a new View featuring a bone you found via the search tool, tap on the words ""Go To"" in the search results. The app selects (or adds and selects) the structure and repositions the image so that the desired structure is centered in the View.";
				break;
				
			// This label contains an ampersand. The matching button below must assign exactly
			// "Joints & Gallery" for this case to be reached.
			case "Joints & Gallery":
				helpText = @"3D Joint Animations and Gallery

Joints: To view interactive 3D schematic animations of synovial joints in action, and access Views of joint regions, tap the Joints section on the Home screen. 

From the Joints main page, you can select any of the six types of synovial joints: ball-and-socket, condyloid (ellipsoid), gliding (plane), hinge, pivot, and saddle. Selecting a joint type launches a 3D animation of that joint in motion. A schematic of the joint is shown side-by-side with an example from the body, with analogous parts highlighted in the same color. In a joint animation, you can rotate, tilt, select, and pan just as you would in a regular 3D View.

Use the bottom pause/play button and scrubber bar to pause, play, and control the animation. The Loop icon to the right of the scrubber bar allows you to loop the animation, or play it only once. You can also tap the Info button to read more about the joint, or select bones in the joint and tap the Definition icon to read about them. Tapping Menu returns you to the main joint screen.

Once in a joint animation, you can access more examples of that specific joint type in the body by tapping the thumbnails on the right side of the screen to launch 3D Views of related areas. Use these thumbnails to navigate back to the joint animation or see each example one by one.

Gallery: To view 3D bone tissue cross-sections, animations on skeletal pathologies and corrective procedures, and illustrations of cross-system regional anatomy, tap the Gallery section on the Home screen. A series of thumbnails is displayed.

Thumbnails 1-5 under Animations and Cross-Sections launch animations. Once you have launched an animation, you can control it using the pause/play button and scrubber bar at the bottom of the screen. Tap the Menu icon or the ""Done"" button to return to the Gallery.

Thumbnails 6-9 under Animations and Cross-Sections launch 3D cross-section Views of bones and bone tissue. Cross-sections feature selected functionality from regular 3D Views (see ""3D Views"" for tips on how to interact with these models). ""Exploding Skull"" is a moving model of the skull that includes additional pause/play and loop abilities.

Thumbnails under Illustrations launch illustrations of important skeletal anatomy topics and skeletal anatomy in context. Once you are done viewing an illustration, tap the Menu icon or the ""Done"" button to return to the Gallery.";
				break;
				
			case "Quizzes":
				helpText = @"Taking Quizzes

To quiz yourself on bone regions and landmarks, select the Quiz option from the Home screen. Quizzes are grouped into Skull, Axial Skeleton, and Appendicular Skeleton sections. You can quiz yourself on the landmarks of a single bone (e.g., 10. Frontal) or on all the bones in a given region (e.g., 1. Skull). Tapping a thumbnail launches an interactive 3D View of the bone or region, along with a series of prompts in a window at the bottom of the screen.

The quiz will prompt you to identify structures in the View. To answer a quiz prompt, tap the correct structure in the View and select the ""Submit"" button. If your answer is correct, you can press the ""Next"" button to move on to the next item.

If you submit an incorrect answer, you are given the choice to tap ""Next"" and move to the next prompt, ""Highlight"" or ""Try Again."" Selecting ""Highlight"" highlights the correct structure in the View. ""Try Again"" gives you another chance to guess the correct structure. You are given three tries for each question. The number of tries remaining is shown in parentheses next to the prompt.

In a quiz View, you can adjust the 3D model just like in regular Views. Adjusting the model can be helpful in identifying structures correctly, especially when they are small or partially hidden by other anatomy. You can refresh the View at any time using the ""Refresh View"" button on the left side of the screen.

At the end of the quiz, you will be shown the number of questions you answered correctly and incorrectly. Tap ""OK"" to exit. You can end the quiz at any time by tapping the ""Quit"" button in the top right corner of the quiz window at the bottom of the screen. Quitting the quiz returns you to the Quiz main screen.";

				break;
			// The last tab in both the switch and the drawn row. Its button sits at offset 6 ·
			// (tabWidth + tabDividerWidth).
			case "Support":
				helpText = @"Troubleshooting and Support

Tap the ""More"" button in the bottom menu bar to access Help text, watch a Tutorial, contact Bonewise Labs, or visit the Bonewise Labs Store. You can also access the Tutorial and Store from the Home screen.

Troubleshooting tips:

I'm having trouble occasionally with the app slowing down or crashing on my iPad. What can I do?

This app combines high-definition 3D graphics with extensive interactive functionality. Both are demanding of the iPad's memory and processor.

Quitting other apps, power-cycling your device, or resetting your device should improve functionality.

To quit other apps, double-click the ""Home"" button on the bottom of your iPad to reveal all running apps. Then, tap and hold on one of the app icons in the bottom bar. When the red circle with the minus sign appears, tap that circle to quit the app. 

When you're done quitting all running apps, click the ""Home"" button twice to go back to the Home screen.

To power-cycle your device, press and hold the ""Sleep/Wake"" button on top of your iPad until the ""slide to power off"" arrow appears. Slide the arrow to the right. After waiting a few seconds, press and hold the ""Sleep/Wake"" button to power on your iPad again.

To reset your device, press and hold the ""Sleep/Wake"" button and the ""Home"" button at the same time for at least 10 seconds, until the Apple logo appears.

When I search for ""knee,"" the only search return is ""Patella (knee cap)."" How do I view the entire knee?

The search function returns results for individual structures, like patella, not for body regions or joints made from more than one structure. Choose the Region Views section on the Home screen to access groups of structures that form a region or a joint. In this case, tap on the ""Pelvis/Lower Limb"" tab, and then tap on the ""Knee I"" or ""Knee II"" thumbnail to launch a View showing the entire knee area.

It can take a long time to add an entire group of structures. Is there a faster way?

Use the breadcrumb trail located below the View title at the top of the screen. The breadcrumb trail provides interactive information about that structure's anatomical hierarchy. For example, if you have selected the C04 Vertebra but wish to view other nearby vertebrae, tap on the term ""Cervical spine"" to see all vertebrae of the cervical spine. Higher levels of the breadcrumb trail hierarchy will add and select greater numbers of structures: in this case, you can also choose to tap on ""Vertebral column"" to view the entire spine, ""Axial"" to view the axial skeleton, or ""Skeletal System"" to view the entire skeleton.";
				break;
			// An unknown tab gives empty text. The measured height is then small, and the panel
			// shrinks to roughly the header and tab row.
			default:
				helpText = string.Empty;
				break;
		}
		
		// Measures the wrapped height of the text using the "definitionText" style at textWidth.
		// The label further down uses the same style and width, so the measured and drawn heights
		// match. Changing one without the other would clip the text or leave blank space at the
		// bottom.
		contentHeight = GUI.skin.GetStyle("definitionText").CalcHeight(new GUIContent(helpText),textWidth);
		// The panel takes whichever is smaller: the cap or the content plus header (30), tab row
		// (30) and two margins (10). For example, 200 pixels of text gives 270, under a 339 cap,
		// so there is no scrolling. 1500 pixels of text gives 339, and the body scrolls.
		helpHeight = Mathf.Min(helpHeight, contentHeight + tabHeight + topSpaceHeight + textMargin*2);
		// Anchors the panel's bottom edge on the top of the bottom bar. The rectangle is kept in a
		// field so it persists after this call, and Done later replaces it with an empty rectangle
		// below the screen.
		helpRect = new Rect(xPosOffset,Screen.height - bottomBarHeight - helpHeight,helpWidth,helpHeight);
		
		// From here until EndGroup, every Rect is relative to helpRect's top-left corner. The
		// group must always be closed, which is why EndGroup stays after the Done button and not
		// inside it.
		GUI.BeginGroup(helpRect);
		GUI.Box(new Rect(0, 0, helpWidth, tabHeight), "Help", "definitionHeader");
		// A black strip across the whole tab row. The two-pixel gaps between tab textures show
		// this colour as dividers.
		GUI.DrawTexture(new Rect(0, tabHeight, helpWidth, topSpaceHeight), (Texture)Resources.Load("textures/black"));
	
		// Each tab draws an invisible "noBG" button first, then its texture and label over the
		// same rectangle. A click selects the tab and resets helpScrollPos to the top, so a new
		// tab never opens part-way down.
		if (GUI.Button(new Rect(0, tabHeight, tabWidth, topSpaceHeight), string.Empty, "noBG")) {
			activeHelpTab = "Get Started"; helpScrollPos = Vector2.zero;
		}
		// The active tab gets the white texture and black text ("Size12Black"). The others get the
		// black texture and white text. The texture is loaded through Resources.Load on every GUI
		// pass.
		GUI.DrawTexture(new Rect(0, tabHeight, tabWidth, topSpaceHeight), (Texture)Resources.Load(tabBG + (activeHelpTab == "Get Started" ? "white" : "black")));
		GUI.Label(new Rect(0, tabHeight, tabWidth, topSpaceHeight), "Get Started", (activeHelpTab == "Get Started" ? "Size12Black" : "Size12White"));
		
		// The second tab starts one tab width plus one divider from the left, at 118 in the 824
		// example. Later tabs multiply that step by their index.
		if (GUI.Button(new Rect(tabWidth + tabDividerWidth, tabHeight, tabWidth, topSpaceHeight), string.Empty, "noBG")) {
			activeHelpTab = "3D Views"; helpScrollPos = Vector2.zero;
		}
		GUI.DrawTexture(new Rect(tabWidth + tabDividerWidth, tabHeight, tabWidth, topSpaceHeight), (Texture)Resources.Load(tabBG + (activeHelpTab == "3D Views" ? "white" : "black")));
		GUI.Label(new Rect(tabWidth + tabDividerWidth, tabHeight, tabWidth, topSpaceHeight), "3D Views", (activeHelpTab == "3D Views" ? "Size12Black" : "Size12White"));
		
		if (GUI.Button(new Rect((tabWidth + tabDividerWidth)*2, tabHeight, tabWidth, topSpaceHeight), string.Empty, "noBG")) {
			activeHelpTab = "Landmarks"; helpScrollPos = Vector2.zero;
		}
		GUI.DrawTexture(new Rect((tabWidth + tabDividerWidth)*2, tabHeight, tabWidth, topSpaceHeight), (Texture)Resources.Load(tabBG + (activeHelpTab == "Landmarks" ? "white" : "black")));
		GUI.Label(new Rect((tabWidth + tabDividerWidth)*2, tabHeight, tabWidth, topSpaceHeight), "Landmarks", (activeHelpTab == "Landmarks" ? "Size12Black" : "Size12White"));
		
		if (GUI.Button(new Rect((tabWidth + tabDividerWidth)*3, tabHeight, tabWidth, topSpaceHeight), string.Empty, "noBG")) {
			activeHelpTab = "Menu Bar"; helpScrollPos = Vector2.zero;
		}
		GUI.DrawTexture(new Rect((tabWidth + tabDividerWidth)*3, tabHeight, tabWidth, topSpaceHeight), (Texture)Resources.Load(tabBG + (activeHelpTab == "Menu Bar" ? "white" : "black")));
		GUI.Label(new Rect((tabWidth + tabDividerWidth)*3, tabHeight, tabWidth, topSpaceHeight), "Menu Bar", (activeHelpTab == "Menu Bar" ? "Size12Black" : "Size12White"));
		
		if (GUI.Button(new Rect((tabWidth + tabDividerWidth)*4, tabHeight, tabWidth, topSpaceHeight), string.Empty, "noBG")) {
			activeHelpTab = "Joints & Gallery"; helpScrollPos = Vector2.zero;
		}
		GUI.DrawTexture(new Rect((tabWidth + tabDividerWidth)*4, tabHeight, tabWidth, topSpaceHeight), (Texture)Resources.Load(tabBG + (activeHelpTab == "Joints & Gallery" ? "white" : "black")));
		GUI.Label(new Rect((tabWidth + tabDividerWidth)*4, tabHeight, tabWidth, topSpaceHeight), "Joints & Gallery", (activeHelpTab == "Joints & Gallery" ? "Size12Black" : "Size12White"));
		
		if (GUI.Button(new Rect((tabWidth + tabDividerWidth)*5, tabHeight, tabWidth, topSpaceHeight), string.Empty, "noBG")) {
			activeHelpTab = "Quizzes"; helpScrollPos = Vector2.zero;
		}
		GUI.DrawTexture(new Rect((tabWidth + tabDividerWidth)*5, tabHeight, tabWidth, topSpaceHeight), (Texture)Resources.Load(tabBG + (activeHelpTab == "Quizzes" ? "white" : "black")));
		GUI.Label(new Rect((tabWidth + tabDividerWidth)*5, tabHeight, tabWidth, topSpaceHeight), "Quizzes", (activeHelpTab == "Quizzes" ? "Size12Black" : "Size12White"));
		
		// The seventh tab starts at 6 · 118 = 708 in the example and ends flush with the panel's
		// right edge at 824.
		if (GUI.Button(new Rect((tabWidth + tabDividerWidth)*6, tabHeight, tabWidth, topSpaceHeight), string.Empty, "noBG")) {
			activeHelpTab = "Support"; helpScrollPos = Vector2.zero;
		}
		GUI.DrawTexture(new Rect((tabWidth + tabDividerWidth)*6, tabHeight, tabWidth, topSpaceHeight), (Texture)Resources.Load(tabBG + (activeHelpTab == "Support" ? "white" : "black")));
		GUI.Label(new Rect((tabWidth + tabDividerWidth)*6, tabHeight, tabWidth, topSpaceHeight), "Support", (activeHelpTab == "Support" ? "Size12Black" : "Size12White"));

		// The background for the body area, from y = 60 to the bottom of the panel.
		GUI.Box(new Rect(0,topSpaceHeight+tabHeight,helpWidth,helpHeight-topSpaceHeight-tabHeight), string.Empty, "definitionBG");
			
		// The viewport is inset 10 pixels from the left and 5 from the tab row, with a height of
		// helpHeight − 70. When the text fits, the panel height is contentHeight + 70, so the
		// viewport equals the content height and nothing scrolls. With 1500 pixels of text and a
		// 339 cap, the viewport is 269 and can scroll by 1231. The returned offset is stored back
		// so the position survives to the next pass.
		helpScrollPos = GUI.BeginScrollView(new Rect(sidePadding,topSpaceHeight+tabHeight+textMargin,helpWidth-sidePadding*2+10,helpHeight-topSpaceHeight-tabHeight-textMargin*2),helpScrollPos,new Rect(0,0,textWidth,contentHeight));
		// Local coordinates
		GUI.Label(new Rect(0,1,textWidth,contentHeight), helpText, "definitionText");
		// Closes the scroll view opened above. The calls must pair before the group can end.
		GUI.EndScrollView();
		
		// The Done button sits in the header row, 56 pixels from the panel's right edge and
		// vertically centred in the 30-pixel header. Clicking it closes the panel, moves helpRect
		// off the bottom of the screen with zero size, frees loaded assets no longer referenced,
		// such as tab textures, and forces a garbage collection. The rest of this pass still draws
		// and closes the group normally.
		if (GUI.Button(new Rect(helpWidth-42-14,2.5f,42,25), string.Empty, "BlackDone")) {
			helpFlag = false; helpRect = new Rect(0,Screen.height,0,0);
			Resources.UnloadUnusedAssets();
			System.GC.Collect();
        }
		
		// Matches BeginGroup. Leaving this out or skipping it on some path would unbalance the GUI
		// group stack.
		GUI.EndGroup(); //Help
    }

    
    /// <summary>
    /// Shows the text objName followed directly by phrase in an "addedObject" box at the
    /// bottom-right corner, above the bottom bar, searchResultsWidth wide. No separator is
    /// inserted, so any space must be part of phrase. Nothing is drawn while showSearchResults is
    /// true, and nothing is stored, so the box only shows on passes where this is called.
    /// </summary>
    public virtual void displayAddedInfo(string objName, string phrase) {
        int addedInfoHeight = 0;
        string addString = objName + phrase;
        float addTextWidth = searchResultsWidth;
        if (!showSearchResults) {
            // The height is the wrapped text height at searchResultsWidth plus 14 pixels of
            // padding, truncated to an int. For example, 33.6 + 14 = 47.6 becomes 47. This keeps
            // the box's bottom edge on the bottom bar.
            addedInfoHeight = (int)(GUI.skin.GetStyle("addedObject").CalcHeight(new GUIContent(addString),addTextWidth)+14);
            // Right-aligned: the x position is the screen width minus the box width, and the y
            // position lifts the box by its own height above the bottom bar.
            GUI.Box(new Rect(Screen.width - searchResultsWidth,Screen.height - bottomBarHeight - addedInfoHeight,searchResultsWidth,addedInfoHeight), addString, "addedObject");
        }
    }
}
