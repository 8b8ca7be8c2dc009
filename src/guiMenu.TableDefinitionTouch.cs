/*
 * Draws the landmark table and definition panels as IMGUI windows, sizes the definition panel, and
 * decides whether a press lands on menu UI rather than the 3D view. displayTableData and
 * displayDefinition take a window ID, the signature of IMGUI window functions. They read the
 * current selection and visibility state and look up text in tables held by
 * systemLoadingBarReference. calculateDefinitionSize sets definitionRect, which displayDefinition
 * lays out against and Touch hit-tests. Touch flips the pointer's y into top-down GUI coordinates,
 * but it calls touchingHelp and touchingScrollview, which read their own bottom-up Input
 * positions. toggleHeader and toggleControls only set bar visibility flags.
 */
using UnityEngine;
using System;

public partial class guiMenu : MonoBehaviour {
	public virtual void displayTableData(int windowID) {
		// The first visible object decides whether the panel body is drawn at all, and its name is
		// the fallback title when no table exists.
		GameObject unchop = referenceManager.visibilityFunctions().getFirstVisibleObject();
		// The table key comes from the unchopped object's ID. A section suffix is cut off together
		// with the separator before it: "123_coronal" has "coronal" at index 4, so Substring(0, 3)
		// gives "123". The suffix is kept in coronalSagittalAddon so that scene-object keys can be
		// rebuilt later. A match at index 0 is ignored because the test is "> 0".
		string userQueryID = (visibilityFunctionsReference.getObjectIDFromName(visibilityFunctionsReference.getUnchoppedObject().name));
		string coronalSagittalAddon = string.Empty;
		if(userQueryID.IndexOf("coronal") > 0) {
			userQueryID = userQueryID.Substring(0, userQueryID.IndexOf("coronal") - 1);
			coronalSagittalAddon = "_coronal";
		}
		if(userQueryID.IndexOf("sagittal") > 0) {
			userQueryID = userQueryID.Substring(0, userQueryID.IndexOf("sagittal") - 1);
			coronalSagittalAddon = "_sagittal";
		}
		// Can return null. Every later use of tableDataObject is guarded or falls back to "No
		// definition available.".
		TableDataObject tableDataObject = systemLoadingBarReference.getTableData(userQueryID);
		TableDataRecord landmark = null;
		// The title is the table's name if a table exists; otherwise it is the visible object's
		// name up to its "#".
		string userQuery = tableDataObject == null ? (unchop != null ? unchop.name.Substring(0, unchop.name.IndexOf("#")) : string.Empty) : tableDataObject.name;
		string queryID = null;
		string title = null;
		string text = null;
		// A selected object supplies queryID, stripped the same way as the table key. Rows whose
		// ID equals queryID are drawn in the highlighted styles.
		if(selectionFunctionsReference.lastSelectedObject != null) {
			string name = selectionFunctionsReference.lastSelectedObject.name;
			queryID = (visibilityFunctionsReference.getObjectIDFromName(name));
			if(queryID.IndexOf("coronal") > 0) {
				queryID = queryID.Substring(0, queryID.IndexOf("coronal") - 1);
				coronalSagittalAddon = "_coronal";
			}
			if(queryID.IndexOf("sagittal") > 0) {
				queryID = queryID.Substring(0, queryID.IndexOf("sagittal") - 1);
				coronalSagittalAddon = "_sagittal";
			}
			landmark = systemLoadingBarReference.getTableRecord(userQueryID, queryID);

			if(landmark == null) {
				title = userQuery;
				text = tableDataObject == null ? "No definition available." : tableDataObject.text;
			} else {
				title = landmark.name;
				text = landmark.text;
			}
		} else {
			// With nothing selected, queryID falls back to the table's own ID, which is then
			// compared against every row ID.
			queryID = userQueryID;
			title = userQuery;
			text = tableDataObject == null ? "No definition available." : tableDataObject.text;
		}
		string username = (string)systemLoadingBarReference.definitionsHash[userQueryID];

		float rectStartx = 0;
		float rectStarty = 0;
		float rectStartx2 = 0;
		float rectStarty2 = 0;
		string textStyleName = string.Empty;
		string textStyleName2 = string.Empty;
		int spaceBetweenHeaderAndButtons = 25;

		Rect closeButton = new Rect();
		GUIStyle header = null;

		int midTextBegin = 50;
		int topBarHeight = 30;
		int middlePosition = 60;
	
		int newlineHeight = 25;

		int spacingBetweenText = 2;
		int spacingSubtextAddition = 240;

		//Only need Done button and header and body of text with scrollbar.
		closeButton = new Rect(tableDataRect.width - 56, 2.5f, 42, newlineHeight);		

		//Prepare colored halves.
		textStyleName = "definitionText";
		textStyleName2 = "definitionHeader";
		
		header = new GUIStyle(textStyleName2);

		float endPoint = tableDataScrollHeight + 30;
		endPoint = Mathf.Min(endPoint, tableDataRect.height);

		// Nothing is drawn, including the Done button, when no object is visible.
		if(unchop != null) {
			// Square brackets in the name are shown as parentheses in the header.
			userQuery = userQuery.Replace("[", "(");
			userQuery = userQuery.Replace("]", ")");
			GUI.Box(new Rect(0,0, tableDataRect.width,topBarHeight), "Landmarks of the " + userQuery, header);
			GUI.Box(new Rect(0,topBarHeight, tableDataRect.width,tableDataRect.height-topBarHeight), string.Empty, "definitionBG");

			// yPosition is the top of the current row in scroll-content coordinates. It starts 20
			// px down and is advanced after each row.
			int yPosition = 20;
			if(tableDataObject != null) {
				// The viewport fills the window below the top bar. Content is 15 px narrower than
				// the window and tableDataScrollHeight tall.
				definitionScrollPos = GUI.BeginScrollView(new Rect(0,topBarHeight,tableDataRect.width, tableDataRect.height-topBarHeight), definitionScrollPos, new Rect(0,0, tableDataRect.width-15,tableDataScrollHeight));
				for(int i = 0; i < tableDataObject.tableData.Count; i++) {
					// The row label "n.  name:" is measured in the row's style. Its height seeds
					// middlePosition, which grows as description lines are added and sets the
					// row's total height.
					Vector2 size = GUI.skin.GetStyle(tableDataObject.tableData[i].ID == queryID ? "landmarkTextHighlighted" : "landmarkText").CalcSize(new GUIContent(((i+1) + ".  " + tableDataObject.tableData[i].name) + ":"));
					middlePosition = (int)size.y;

					float left = 10;
					
					//Color dot
					GUI.color = (Color)landmarkColorHash[tableDataObject.tableData[i].ID];
					GUI.DrawTexture(new Rect(left-5, yPosition, 20+(i<9 ? 0 : 8), 20),  (Texture)Resources.Load("textures/white"));
					GUI.color = Color.white;

					// This is a one-shot scroll to the highlighted row, which centres the row in
					// the viewport but never scrolls past the end. Example: viewport 300, row at
					// 500 with height 20 gives 500 + 10 - 150 = 360; with 600 of content the cap
					// is 600 - 300 = 300, so 300 is used. The value is written after
					// BeginScrollView, so it shows on the next GUI pass.
					if(forceDefinitionScroll) {
						if(tableDataObject.tableData[i].ID == queryID) {
							forceDefinitionScroll = false;
							definitionScrollPos.y = Mathf.Min(tableDataScrollHeight - (tableDataRect.height - topBarHeight), yPosition + size.y/2 - (tableDataRect.height-topBarHeight)/2);
						}
					}
				
					// Two buttons share one rect: the name label, padded with spaces to leave room
					// for the number, and the number itself in the subtext style drawn on top.
					// Clicking either one selects the landmark. The || stops the second button
					// from being drawn once the first reports a click.
					if(GUI.Button(new Rect(left, yPosition, size.x, size.y+15), ((i<9 ? string.Empty : "  ") + "     " + tableDataObject.tableData[i].name + ":"), tableDataObject.tableData[i].ID == queryID ? "landmarkTextHighlighted" : "landmarkText") || GUI.Button(new Rect(left, yPosition, size.x, size.y+15), (i+1) + ".", "landmarkSubtext")) {
						// Clears any current selection so that only the clicked landmark ends up
						// selected.
						selectionFunctionsReference.deselectAll("placeholder");
						GameObject temp = null;
						// When only one object is visible and a key exists with the ID's first
						// character replaced by "9" ("1234" becomes "9234"), that key plus the
						// section suffix is used. Otherwise the row's own ID plus the suffix is
						// used.
						if(visibilityFunctionsReference.isOnlyOneObjectVisible && xmlFunctionsReference.gameObjectIDHash[("9" + tableDataObject.tableData[i].ID.Substring(1))] != null) {
							temp = (GameObject)xmlFunctionsReference.gameObjectIDHash[("9" + tableDataObject.tableData[i].ID.Substring(1)) + coronalSagittalAddon];							
						} else {
							temp = (GameObject)xmlFunctionsReference.gameObjectIDHash[tableDataObject.tableData[i].ID + coronalSagittalAddon];
						}
						selectionFunctionsReference.selectObject(temp, false);
						// Only these two rows make the listed frontal-bone parts transparent, each
						// found by its full scene name, and set frontalSinusException.
						if(tableDataObject.tableData[i].name == "Frontal sinus, L" || tableDataObject.tableData[i].name == "Frontal sinus, R") {
							visibilityFunctionsReference.transparentObject(GameObject.Find("Frontal, base#~001096_001"));
							visibilityFunctionsReference.transparentObject(GameObject.Find("Frontal, frontal crest#~001096_002"));
							visibilityFunctionsReference.transparentObject(GameObject.Find("Frontal, frontal eminences#~001096_003"));
							visibilityFunctionsReference.transparentObject(GameObject.Find("Frontal, glabella#~001096_004"));
							visibilityFunctionsReference.transparentObject(GameObject.Find("Frontal, superciliary arches#~001096_005"));
							visibilityFunctionsReference.transparentObject(GameObject.Find("Frontal, supra-orbital margins#~001096_006"));
							visibilityFunctionsReference.transparentObject(GameObject.Find("Frontal, supra-orbital notches#~001096_007"));
							visibilityFunctionsReference.transparentObject(GameObject.Find("Frontal, zygomatic processes#~001096_008"));
							frontalSinusException = true;
						}
						// Zooms to the selected object using the viewing angles stored on the row.
						mainScriptReference.zoomInOnObject(temp, true, true, tableDataObject.tableData[i].anglex, tableDataObject.tableData[i].angley);
					}


					// Description lines after the first are indented by the width of the padded
					// number prefix plus 7 px. The first line starts 8 px after the label, and
					// startSubRect keeps that x for lines that follow an explicit newline.
					float subtextLeft = GUI.skin.GetStyle(tableDataObject.tableData[i].ID == queryID ? "landmarkTextHighlighted" : "landmarkText").CalcSize(new GUIContent((i<9 ? string.Empty : "  ") + "     .")).x + 7;
					left = left + size.x + 8;
					float startSubRect = left;
					string subtext = tableDataObject.tableData[i].text.Trim();
					float subYPosition = yPosition;
					// Each pass draws one or more lines and shortens subtext, until it is empty or
					// the whole remainder has been drawn. Text is wrapped at spaces against the
					// space left of the window's right edge minus 10 px.
					while(subtext != string.Empty) {
						size = GUI.skin.GetStyle(tableDataObject.tableData[i].ID == queryID ? "landmarkSubtextHighlighted" : "landmarkSubtext").CalcSize(new GUIContent(subtext));
						// The remainder is drawn in full if it fits, or if it has no space to wrap
						// at. If it contains newlines, each piece is drawn, stepping y by half the
						// measured height between pieces.
						if(size.x <= tableDataRect.width-left-10 || subtext.IndexOf(" ") < 0) {
							if(subtext.IndexOf("\n") >= 0) {
								string[] split = subtext.Split("\n"[0]);
								
								for(int j = 0; j < split.Length; j++) {
									GUI.Box(new Rect(left, subYPosition, size.x,size.y), split[j], tableDataObject.tableData[i].ID == queryID ? "landmarkSubtextHighlighted" : "landmarkSubtext");
									if(j != split.Length-1) {
										left = startSubRect;
										subYPosition = subYPosition + size.y/2;
										middlePosition = (int)(middlePosition + size.y/2);
									}
								}
							}
							else
								GUI.Box(new Rect(left, subYPosition, size.x,size.y), subtext, tableDataObject.tableData[i].ID == queryID ? "landmarkSubtextHighlighted" : "landmarkSubtext");
							break;
						}
						// The text is too wide and has a newline, so only its first line is
						// measured. If that line fits, or cannot be wrapped, it is drawn and the
						// remaining lines are rejoined with "\n" to form the next pass's subtext.
						if(subtext.IndexOf("\n") >= 0) {
							string[] split = subtext.Split("\n"[0]);
							size = GUI.skin.GetStyle(tableDataObject.tableData[i].ID == queryID ? "landmarkSubtextHighlighted" : "landmarkSubtext").CalcSize(new GUIContent(split[0]));
							if(size.x <= tableDataRect.width-left-10 || split[0].IndexOf(" ") < 0) {
								GUI.Box(new Rect(left, subYPosition, size.x,size.y), split[0], tableDataObject.tableData[i].ID == queryID ? "landmarkSubtextHighlighted" : "landmarkSubtext");
								left = startSubRect;
								subYPosition = subYPosition + size.y/2;
								middlePosition = (int)(middlePosition + size.y/2);
								subtext = string.Empty;
								for(int j = 1; j < split.Length; j++) {
									subtext = subtext + split[j];
									if(j != split.Length-1)
										subtext = subtext + "\n";
								}
								subtext = subtext.Trim();
							} else {
								// Words from the first line are added while they fit. A word that
								// overflows causes the fitted part to be drawn, and that word plus
								// all later words become the new first line. The tempSubText ==
								// string.Empty test always accepts the first word, so the loop
								// makes progress even when one word is wider than the space.
								string tempSubText = string.Empty;
								string[] sentenceList = split[0].Split(" "[0]);
								bool hitSize = false;
								string tempString;

								for(int k = 0; k < sentenceList.Length; k++) {
									if(hitSize) {
										split[0] = split[0] + sentenceList[k] + " ";
									} else {
										tempString = tempSubText;
										tempString = tempString + sentenceList[k] + " ";
										size = GUI.skin.GetStyle(tableDataObject.tableData[i].ID == queryID ? "landmarkSubtextHighlighted" : "landmarkSubtext").CalcSize(new GUIContent(tempString));
										if(size.x <= tableDataRect.width-left-10 || tempSubText == string.Empty)
											tempSubText = tempString;
										else {
											GUI.Box(new Rect(left, subYPosition, size.x,size.y), tempSubText, tableDataObject.tableData[i].ID == queryID ? "landmarkSubtextHighlighted" : "landmarkSubtext");
											hitSize = true;
											split[0] = sentenceList[k] + " ";
											left = subtextLeft;
											subYPosition = subYPosition + size.y;
											middlePosition = (int)(middlePosition + size.y);
										}
									}
								}
								subtext = string.Empty;
								for(int j = 0; j < split.Length; j++) {
									subtext = subtext + split[j];
									if(j != split.Length-1)
										subtext = subtext + "\n";
								}
								subtext = subtext.Trim();
							}
						} else {
							// The same word wrap without newlines. Example: if "alpha beta " fits
							// but "alpha beta gamma " does not, "alpha beta " is drawn and subtext
							// becomes "gamma" for the next pass, one full line lower at
							// subtextLeft.
							string tempSubText = string.Empty;
							string[] sentenceList = subtext.Split(" "[0]);
							bool hitSize = false;
							string tempString;

							for(int j = 0; j < sentenceList.Length; j++) {
								if(hitSize) {
									subtext = subtext + sentenceList[j] + " ";
								} else {
									tempString = tempSubText;
									tempString = tempString + sentenceList[j] + " ";
									size = GUI.skin.GetStyle(tableDataObject.tableData[i].ID == queryID ? "landmarkSubtextHighlighted" : "landmarkSubtext").CalcSize(new GUIContent(tempString));
									if(size.x <= tableDataRect.width-left-10 || tempSubText == string.Empty)
										tempSubText = tempString;
									else {
										GUI.Box(new Rect(left, subYPosition, size.x,size.y), tempSubText, tableDataObject.tableData[i].ID == queryID ? "landmarkSubtextHighlighted" : "landmarkSubtext");
										hitSize = true;
										subtext = sentenceList[j] + " ";
										left = subtextLeft;
										subYPosition = subYPosition + size.y;
										middlePosition = (int)(middlePosition + size.y);
									}
								}
							}
							subtext = subtext.Trim();
						}
					}
					// The next row starts below this row's grown height plus a 20 px gap.
					yPosition = yPosition + middlePosition + 20;
				}
				GUI.EndScrollView();
			}
			// The custom scroll bar is drawn outside the scroll view, 6 px from the right edge. It
			// is fed the content height, the viewport height and the current offset.
			drawScrollBar(new Vector2(tableDataRect.width - 6, topBarHeight), tableDataScrollHeight, tableDataRect.height - topBarHeight, definitionScrollPos.y);

			// Done hides the landmark table by clearing landmarkFlag.
			if(GUI.Button(closeButton, string.Empty, "BlackDone"))
				landmarkFlag = false;
		}
	}

	/// <summary>
	/// Sets definitionRect as a panel anchored above the bottom bar. Its height is the definition
	/// text's height at the panel width plus bottomBarHeight. Example: screen 768 high,
	/// bottomBarHeight 50, text 100 high gives height 150 and y = 768 - 50 - 150 = 568. While a
	/// quickviews tab is open in the listed modes, the panel is narrowed and shifted right by
	/// quickviewsTabWidth.
	/// </summary>
	public virtual void calculateDefinitionSize() {
		string tempID = string.Empty;
		string text = string.Empty;
		string title = string.Empty;

		float width = 0;
		float height = 0;

		string textStyleName = string.Empty;
		string textStyleName2 = string.Empty;
		
		Rect closeButton = new Rect();
		float offsetxposition = 0;
		GUIStyle header = null;

		int midTextBegin = 50;
		int topBarHeight = 30;

		//Preapre colored halves.
		textStyleName = "definitionText";
		textStyleName2 = "definitionHeader";

		width = Screen.width;
		// The width reduction applies only when quickviews are shown and none of the index,
		// study-by-bone, joints or cross-section views is active.
		if(quickviewsFlag && !indexQuickview && !studyByBoneQuickview && !jointsQuickview && lastQuickviewsSelection != "cross-section") {
			width = width - quickviewsTabWidth;
			offsetxposition = quickviewsTabWidth;
		}

		header = new GUIStyle(textStyleName2);

		// With several objects visible, the selected object supplies the ID. With only one
		// visible, the unchopped object supplies it. Otherwise text stays empty and only the empty
		// text's height is added.
		if(!visibilityFunctionsReference.isOnlyOneObjectVisible && selectionFunctionsReference.lastSelectedObject != null) {
			tempID = utilityFunctionsReference.getID(selectionFunctionsReference.lastSelectedObject.gameObject);
			// Section IDs, and every ID while animation mode is on, are cut at the first "_", so
			// "A_coronal" becomes "A". This matches the keys in definitionsHash.
			if(tempID.IndexOf("_sagittal") >= 0 || tempID.IndexOf("_coronal") >= 0 || refMan.animationMan().animationModeIsOn())
				if(tempID.IndexOf("_") >= 0)
					tempID = tempID.Substring(0, tempID.IndexOf("_"));
			
			title = selectionFunctionsReference.lastSelectedObject.name;
			if(title.IndexOf("#") != -1)
					title = title.Substring(0, title.IndexOf("#"));
			title = title.Replace("[", "(");
			title = title.Replace("]", ")");
			
			if(systemLoadingBarReference.definitionsHash[tempID] != null)
				text = (string)systemLoadingBarReference.definitionsHash[tempID];
			else
				text = "No definition available.";
		    // Measured with the same "definitionText" style that displayDefinition draws with, so
		    // the panel fits the text it will show.
		    height = GUI.skin.GetStyle(textStyleName).CalcHeight(new GUIContent(text), width) + bottomBarHeight;
			definitionRect = new Rect(0 + offsetxposition, Screen.height - bottomBarHeight - height, width, height);
		} else if(visibilityFunctionsReference.isOnlyOneObjectVisible) {
			tempID = utilityFunctionsReference.getID(visibilityFunctionsReference.getUnchoppedObject());
			if(tempID.IndexOf("_sagittal") >= 0 || tempID.IndexOf("_coronal") >= 0 || refMan.animationMan().animationModeIsOn())
				if(tempID.IndexOf("_") >= 0)
					tempID = tempID.Substring(0, tempID.IndexOf("_"));

			title = visibilityFunctionsReference.getUnchoppedObject().name;
			if(title.IndexOf("#") != -1)
					title = title.Substring(0, title.IndexOf("#"));
			title = title.Replace("[", "(");
			title = title.Replace("]", ")");
			
			if(systemLoadingBarReference.definitionsHash[tempID] != null)
				text = (string)systemLoadingBarReference.definitionsHash[tempID];
			else
				text = "No definition available.";
		    height = GUI.skin.GetStyle(textStyleName).CalcHeight(new GUIContent(text), width) + bottomBarHeight;
			definitionRect = new Rect(0 + offsetxposition, Screen.height - bottomBarHeight - height, width, height);
		}
		else {
		    height = GUI.skin.GetStyle(textStyleName).CalcHeight(new GUIContent(text), width) + bottomBarHeight;
			definitionRect = new Rect(0 + offsetxposition, Screen.height - bottomBarHeight - height, width, height);
		}
	}
				
	/// <summary>
	/// Draws the definition window: a title bar, a background, and the definition text starting at
	/// y 50. With nothing selected, it shows a prompt instead of a definition.
	/// </summary>
	public virtual void displayDefinition(int windowID) {
		string tempID = string.Empty;
		string text = string.Empty;
		string title = string.Empty;

		string textStyleName = string.Empty;
		string textStyleName2 = string.Empty;
		
		Rect closeButton = new Rect();
		GUIStyle header = null;

		int midTextBegin = 50;
		int topBarHeight = 30;

		//Preapre colored halves.
		textStyleName = "definitionText";
		textStyleName2 = "definitionHeader";
		
		closeButton = new Rect(definitionRect.width - 56, 2.5f, 42, 25);

		header = new GUIStyle(textStyleName2);

		if(selectionFunctionsReference.lastSelectedObject == null) {
			title = "No structure selected.";
			text = "Select a structure to view its definition.";
		} else {
			// When only one object is visible, the unchopped object supplies the ID and title even
			// though a selection exists.
			if(visibilityFunctionsReference.isOnlyOneObjectVisible)
				tempID = utilityFunctionsReference.getID(visibilityFunctionsReference.getUnchoppedObject());
			else
				tempID = utilityFunctionsReference.getID(selectionFunctionsReference.lastSelectedObject.gameObject);
			// Same ID stripping as calculateDefinitionSize, so both methods look up the same
			// definitionsHash entry.
			if(tempID.IndexOf("_sagittal") >= 0 || tempID.IndexOf("_coronal") >= 0 || refMan.animationMan().animationModeIsOn())
				if(tempID.IndexOf("_") >= 0)
					tempID = tempID.Substring(0, tempID.IndexOf("_"));
			if(visibilityFunctionsReference.isOnlyOneObjectVisible)
				title = visibilityFunctionsReference.getUnchoppedObject().name;
			else
				title = selectionFunctionsReference.lastSelectedObject.name;
			if(title.IndexOf("#") != -1)
					title = title.Substring(0, title.IndexOf("#"));
			title = title.Replace("[", "(");
			title = title.Replace("]", ")");
			if(systemLoadingBarReference.definitionsHash[tempID] != null)
				text = (string)systemLoadingBarReference.definitionsHash[tempID];
			else
				text = "No definition available.";
		}

		// Content height is taken from definitionRect, so calculateDefinitionSize must have run
		// for the text to fit.
		GUI.Box(new Rect(0,0, definitionRect.width,topBarHeight), title, header);
		GUI.Box(new Rect(0,topBarHeight, definitionRect.width,definitionRect.height), string.Empty, "definitionBG");
		GUI.Box(new Rect(0,midTextBegin, definitionRect.width, definitionRect.height), text, textStyleName);

		// Done hides the definition panel by clearing definitionFlag.
		if(GUI.Button(closeButton, string.Empty, "BlackDone"))
			definitionFlag = false;

	}

	/// <summary>
	/// Reports whether the pointer is over a scrollable text area. It uses raw Input coordinates,
	/// measured upward from the bottom of the screen. Exactly one touch uses that touch's position;
	/// any other case, including several touches, uses the mouse position.
	/// </summary>
	public virtual bool touchingScrollview() {
		Vector3 pos = new Vector3();
		//true if mouse is scrollable.
		if(Input.touchCount == 1)
			pos = (Vector3)Input.touches[0].position;
		else
			pos = Input.mousePosition;

		// On the index and bone screens, the region counts if it is right of x 30, above the
		// bottom bar, and at least 134 px below the top.
		if((onIndexScreen || onBoneScreen)) {
			if(pos.x > 30 && pos.y >= bottomBarHeight && pos.y <= Screen.height - 134) {
					return true;
			}
		}

		// The landmark panel counts unless a quiz is running or the pointer is over the quickviews
		// column, in the bottom bar, or above the panel. The panel's top is Screen.height minus
		// two thirds of the space between the bars minus 30.
		if(landmarkFlag && !refMan.quizManager().isQuizInProgress() &&
		   !(pos.x <= quickviewsTabWidth || pos.y < bottomBarHeight || pos.y > Screen.height - ((Screen.height - topBarHeight - bottomBarHeight)*2/3+30))) {
			return true;
		} else if(helpFlag && !(pos.x <= helpRect.x || pos.y<bottomBarHeight || pos.y > bottomBarHeight+(Screen.height - helpRect.y - 60))) {
			return true;
		} else if(touchWhileSearching == true && Input.touchCount == 0) {
			touchWhileSearching = false;
			return true;
		} else if(searchFunctionsReference.isSearching() == true) {
			touchWhileSearching = true;
			return true;
		} else if(showSearchResults) {
			// Search result rects are in top-down GUI coordinates, so each y is converted with
			// Screen.height - y before comparing.
			if(pos.x >= searchResultsRect.x && pos.x <= searchResultsRect.x + searchResultsRect.width &&
			   pos.y <= Screen.height - (searchResultsRect.y) && pos.y > Screen.height - (searchResultsRect.y + searchResultsHeight))
				return true;
			else if(showSearchAZIndex && pos.x >= AZIndexRect.x && pos.x <= AZIndexRect.x + AZIndexRect.width &&
			   pos.y <= Screen.height - (AZIndexRect.y) && pos.y > Screen.height - (AZIndexRect.y + AZIndexRect.height))
				return true;
		}
	
		return false;
	}
		

	/// <summary>
	/// Reports whether the pointer is over the open help, more, contact or store panel, using
	/// bottom-up Input coordinates. Each panel spans from the bottom up to the bottom bar's height
	/// plus its own height. Unlike touchingScrollview, any number of touches uses the first touch.
	/// </summary>
	public virtual bool touchingHelp() {
		Vector3 pos = new Vector3();
		//true if mouse is scrollable.
		if(Input.touchCount >= 1)
			pos = (Vector3)Input.touches[0].position;
		else
			pos = Input.mousePosition;
		if(helpFlag && pos.x >= helpRect.x && pos.x <= helpRect.x + helpRect.width &&
		   pos.y <= bottomBarRect.height + helpRect.height) {
			return true;
		} else if(moreFlag && pos.x >= moreRect.x && pos.x <= moreRect.x + moreRect.width &&
		   pos.y <= bottomBarRect.height + moreRect.height) {
			return true;
		} else if(contactFlag && pos.x >= contactRect.x && pos.x <= contactRect.x + contactRect.width &&
		   pos.y <= bottomBarRect.height + contactRect.height) {
			return true;
		} else if(storeFlag && pos.x >= storeRect.x && pos.x <= storeRect.x + storeRect.width &&
		   pos.y <= bottomBarRect.height + storeRect.height) {
			return true;
		}

		return false;
	}
					
	/// <summary>
	/// Returns true when a press or held left mouse button is on the GUI, or when a modal state is
	/// active. With no press it always returns false. The checks return at the first match, so
	/// their order matters only for cost.
	/// </summary>
	public virtual bool Touch(bool excludeNav) {
		if(Input.touchCount >= 1 || Input.GetMouseButton(0)) {
			Vector3 pos = new Vector3();
			if(Input.touchCount == 1)
				pos = (Vector3)Input.touches[0].position;
			else
				pos = Input.mousePosition;

			// Flips y to top-down so the point can be compared directly with the GUI Rects below.
			pos.y = Screen.height - pos.y;

			if(_showGradientBackground) {
				return true;
			}

			if(sliderPressed) {
				return true;
			}

			// While a screenshot is pending or the save-view dialog is open, every press counts as
			// GUI.
			if(needScreenshot || waitScreenshot || openSaveViewFlag) {
				return true;
			}

			//Top-right screen stuff.
			if(pos.y >= controlRect.y && pos.y <= controlRect.y + controlRect.height &&
			   pos.x >= controlRect.x && pos.x <= controlRect.x + controlRect.width) {
				return true;
			}

			//Bottom bar stuff.
			if(screenMode == "MAX") {
				if(pos.y >= bottomBarRect.y && pos.y <= bottomBarRect.y + bottomBarRect.height &&
				   pos.x >= bottomBarRect.x && pos.x <= bottomBarRect.x + bottomBarRect.width) {
					return true;
				}
			}

			// An active telestrater claims every press that gets past the earlier checks.
			if(referenceManager.telestrater().telestraterIsActive()) {
				return true;
			}

			//Top bar stuff.
			if(pos.y <= topBarHeight) {
				return true;
			}

			//Leftside stuff.
			if((mainScriptReference.mainCamera.camera.rect.x > 0 && pos.x <= quickviewsTabWidth)) {
				return true;
			}

			//Arrows stuff.
			if(!excludeNav) {
				if(pos.y >= arrowRect.y && pos.y <= arrowRect.y + arrowRect.height &&
				   pos.x >= arrowRect.x && pos.x <= arrowRect.x + arrowRect.width) {
					return true;
				}
				if(pos.y >= controlRect.y && pos.y <= controlRect.y + controlRect.height &&
				   pos.x >= controlRect.x && pos.x <= controlRect.x + controlRect.width) {
					return true;
				}
			}
			// In MAX mode only one panel is tested, chosen by the first set flag in this else-if
			// order. A lower flag is ignored while a higher one is set.
			if(screenMode == "MAX") {
				//Definition text.
				if(definitionFlag) {
					if(pos.y >= definitionRect.y && pos.y <= definitionRect.y + definitionRect.height &&
					   pos.x >= definitionRect.x && pos.x <= definitionRect.x + definitionRect.width) {
						return true;
					}
				}
				else if(landmarkFlag && !refMan.quizManager().isQuizInProgress()) {
					if(pos.y >= tableDataRect.y && pos.y <= tableDataRect.y + tableDataRect.height &&
					   pos.x >= tableDataRect.x && pos.x <= tableDataRect.x + tableDataRect.width) {
						return true;
					}
				}
				else if(toolsFlag) {
					if(pos.y >= toolsRect.y && pos.y <= toolsRect.y + toolsRect.height &&
					   pos.x >= toolsRect.x && pos.x <= toolsRect.x + toolsRect.width) {
						return true;
					}
				}
				else if(searchFlag) {
					if(pos.y >= searchTypeRect.y && pos.y <= searchTypeRect.y + searchTypeRect.height &&
					   pos.x >= searchTypeRect.x) {
						return true;
					}
				}
				else if(drawFlag) {
					if(pos.y >= drawRect.y && pos.y <= drawRect.y + drawRect.height &&
					   pos.x >= drawRect.x && pos.x <= drawRect.x + drawRect.width) {
						return true;
					}
				}
				else if(screenshotFlag) {
					if(pos.y >= screenshotRect.y && pos.y <= screenshotRect.y + screenshotRect.height &&
					   pos.x >= screenshotRect.x && pos.x <= screenshotRect.x + screenshotRect.width) {
						return true;
					}
				}
				else if(moreFlag) {
					if(pos.y >= moreRect.y && pos.y <= moreRect.y + moreRect.height &&
					   pos.x >= moreRect.x && pos.x <= moreRect.x + moreRect.width) {
						return true;
					}
				}
				else if(contactFlag) {
					if(pos.y >= contactRect.y && pos.y <= contactRect.y + contactRect.height &&
					   pos.x >= contactRect.x && pos.x <= contactRect.x + contactRect.width) {
						return true;
					}
				}
				else if(storeFlag) {
					if(pos.y >= storeRect.y && pos.y <= storeRect.y + storeRect.height &&
					   pos.x >= storeRect.x && pos.x <= storeRect.x + storeRect.width) {
						return true;
					}
				}
				
				//Breadcrumbs stuff.
				if(!showSearchResults && !searchFunctionsReference.isSearching() && addedDisplay == string.Empty && !stringTooSmall && pos.y <= topBarHeight + (breadcrumbHeight*(breadcrumbRows+1) + 6)) {
					return true;
				}

				//Help Button stuff.
				if(touchingHelp() == true) {
					return true;
				}

				//Text scroll stuff.
				if(touchingScrollview() == true) {
					return true;
				}
			}

			//Quizview.
			if(quickviewsSelection != string.Empty && !hasQuizBeenChosen) {
				return true;
			}

			//Quiz stuff.
			if(refMan.quizManager().isQuizInProgress() && pos.y >= Screen.height-170) {
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The top bar and the logo are always shown or hidden together.
	/// </summary>
	public virtual void toggleHeader(bool  inValue) {
		showTopBar = inValue;
		showLogo = inValue;
	}

	public virtual void toggleControls(bool  inValue) {
		showBottomBar = inValue;	
	}
} // guiMenu
