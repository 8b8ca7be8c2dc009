/*
 * Draws an on-screen IMGUI panel that turns the current scene state into quickview markup with
 * quiz questions, or into an action view string. OnGUI draws two side boxes and a group, and
 * pressing the Anatomy button switches the group to the quickview maker. That maker writes the
 * inspection camera's pivot, angles and distance into a timeline string, walks the object named
 * "component" to add hide, transparency and selection entries, and then appends one question for
 * each visible renderer. checkObjectVisibility appends to the shared timelineStr, so "Output XML"
 * clears it first. Start must find refMan before OnGUI uses it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
 
[Serializable]
public class QuizViewBuilder : MonoBehaviour {
 
	public List<String> fadeList;
	public string actionIDString;
	public string resultString;
	public string qvSystem;
	public string qvFull;
	public string qvShort;
	public string qvOutput;
	public string timelineStr;
	public guiMenu guiMenuReference;
	public ReferenceManager refMan;
	
	public string useMode; public string MODE_A;public string MODE_B;
	/// <summary>
	/// The mode constants are set in the constructor, so they exist before Start runs; Start clears
	/// useMode, so neither set of controls is drawn until a button sets the mode.
	/// </summary>
	public QuizViewBuilder(){
		MODE_A = "ANATOMY";
		MODE_B = "ACTIONS";
	}
			
	public virtual void Start () {
		useMode = string.Empty;
	
		// Every other method reaches the scene through refMan. It is found by the object name
		// "RefMan" and the component type name.
		refMan = (ReferenceManager)GameObject.Find("RefMan").GetComponent("ReferenceManager");
	
		fadeList = new List<String>();
		actionIDString = string.Empty;
		resultString = string.Empty;
		qvSystem = string.Empty;
		qvFull = string.Empty; qvShort = string.Empty;
		qvOutput = string.Empty;
		timelineStr = string.Empty;
	}
	
	public virtual void Update () {
	}
	public virtual void OnGUI () {
		GUI.Box(new Rect(0, 50, 128, 659), string.Empty);
		GUI.Box(new Rect(896, 50, 128, 659), string.Empty);
	
		// Rects inside the group are relative to its corner. The group's top edge moves with
		// guiMenu's standardHeight; for example, a height of 700 puts it at y 325.
		GUI.BeginGroup(new Rect(120, refMan.guiMenu().standardHeight-375, 350, 350));
		if (GUI.Button(new Rect(5, 5, 120, 30), "Anatomy\nQuickviews")) { useMode = MODE_A;
		}
		if (useMode == MODE_A)
			drawQuickviewMakerControls();
		else if (useMode == MODE_B)
			drawActionMakerControls();
		GUI.EndGroup();
	}
	/// <summary>
	/// Each text field and button is redrawn every frame, and the stored strings are fed back in so
	/// that typed edits persist.
	/// </summary>
	public virtual void drawActionMakerControls () {
		actionIDString = GUI.TextField(new Rect(5, 35, 190, 30), actionIDString);
		if (GUI.Button(new Rect(200, 35, 100, 30), "LOAD ACTION")) {
			// LOAD ACTION stores the typed ID in PlayerPrefs under _chosenQVID, sets the _choseQV
			// flag to 1, and empties the result text and the fade list.
			PlayerPrefs.SetInt("_choseQV", 1);
			PlayerPrefs.SetString("_chosenQVID", actionIDString);
			resultString = string.Empty;
			fadeList = new List<String>();
		}
		if (GUI.Button(new Rect(5, 75, 100, 30), "ADD FADE")) {
			refMan.guiFunctions().showSelectedObjects();
			refMan.guiFunctions().transparentSelectedObjects();
			// ADD FADE appends the last selected object's ID, even if it is already in the list.
			// REMOVE FADE then takes out only its first occurrence.
			fadeList.Add(refMan.utilityFunctions().getID(refMan.selectionFunctions().lastSelectedObject));
		}
		if (GUI.Button(new Rect(120, 75, 120, 30), "REMOVE FADE")) {
			refMan.guiFunctions().solidSelectedObjects();
			fadeList.Remove(refMan.utilityFunctions().getID(refMan.selectionFunctions().lastSelectedObject));
		}
		// Each fade ID gets its own box, 75 px wide, laid left to right from the group's left
		// edge.
		for (int i=0; i<fadeList.Count; i++)
			GUI.Box(new Rect(i*75, 110, 75, 30), fadeList[i]);
		if (GUI.Button(new Rect(5, 180, 120, 30), "GET OUTPUT")) {
			// The camera string is six values joined by "|": pivot x, y and z, then the camera's x
			// and y, then distance, for example "0|1.5|2|30|10|8".
			string cameraStr = refMan.objectInspectionCamera().pivotPosition.x
				+ "|" + refMan.objectInspectionCamera().pivotPosition.y
				+ "|" + refMan.objectInspectionCamera().pivotPosition.z
				+ "|" + refMan.objectInspectionCamera().x
				+ "|" + refMan.objectInspectionCamera().y
				+ "|" + refMan.objectInspectionCamera().distance;
			string fadeStr = "";
			// Joins the IDs with "|" and no trailing separator, so ["a","b"] gives "a|b" and an
			// empty list gives fades="".
			for (int i=0; i<fadeList.Count; i++) {
				fadeStr += fadeList[i];
				if (i+1 < fadeList.Count) fadeStr += "|";
			}
			resultString = "<view camera=\"" + cameraStr + "\" fades=\"" + fadeStr + "\"/>";
		}
		if (GUI.Button(new Rect(130, 180, 120, 30), "CAMERA ONLY")) {
			string cameraStr = refMan.objectInspectionCamera().pivotPosition.x
				+ "|" + refMan.objectInspectionCamera().pivotPosition.y
				+ "|" + refMan.objectInspectionCamera().pivotPosition.z
				+ "|" + refMan.objectInspectionCamera().x
			   + "|" + refMan.objectInspectionCamera().y
			   + "|" + refMan.objectInspectionCamera().distance;
			resultString = cameraStr;
		}
		// This runs after the buttons, so new output appears in the field in the same frame and
		// can still be edited by hand.
		resultString = GUI.TextField(new Rect(5, 220, 290, 30), resultString);
		if (GUI.Button(new Rect(5, 255, 50, 30), "SUB 1")) {
		}
		if (GUI.Button(new Rect(60, 255, 50, 30), "SUB 2")) {
		}
		if (GUI.Button(new Rect(115, 255, 50, 30), "SUB 3")) {
		}
		if (GUI.Button(new Rect(175, 255, 50, 30), "SUB 4")) {
		}
	}
	public virtual void drawQuickviewMakerControls () {
		GUI.Box(new Rect(new Rect(195, 35, 100, 30)), "System Tab");
		qvSystem = GUI.TextField(new Rect(5, 35, 190, 30), qvSystem);
		
		GUI.Box(new Rect(new Rect(195, 70, 100, 30)), "Full Name (for title bar)");
		qvFull = GUI.TextField(new Rect(5, 70, 190, 30), qvFull);
		
		GUI.Box(new Rect(new Rect(195, 105, 100, 30)), "Short Name (for thumbnail)");
		qvShort = GUI.TextField(new Rect(5, 105, 190, 30), qvShort);
		
		if (GUI.Button(new Rect(5, 140, 100, 30), "Output XML")) {
			Hashtable gamHash = refMan.xmlFunctions().gamObjHash;
			timelineStr = string.Empty;
			
			// The timeline always starts with a cameraMove entry that holds the same six camera
			// values used by the action output, wrapped in braces.
			timelineStr +=  "{0|1|cameraMove|" + refMan.objectInspectionCamera().pivotPosition.x
				+ "|" + refMan.objectInspectionCamera().pivotPosition.y
				+ "|" + refMan.objectInspectionCamera().pivotPosition.z
				+ "|" + refMan.objectInspectionCamera().x
				+ "|" + refMan.objectInspectionCamera().y
				+ "|" + refMan.objectInspectionCamera().distance
				+ "}";
			// Visibility and select entries are added only when an object named "component"
			// exists. Select entries follow all visibility entries.
			GameObject c = GameObject.Find("component");
			if (c != null) {
				checkObjectVisibility(c);
				foreach (GameObject obj in refMan.selectionFunctions().selectedObjects) {
					timelineStr += "{0||select|" + obj.name + "}";
				}
			}
			// A field that is empty or holds only spaces falls back to the guiMenu's current
			// quickview values. The fallback is written back into the field, so it then shows in
			// the text box.
			if (qvSystem.Replace(" ", string.Empty) == string.Empty) qvSystem = refMan.guiMenu().lastQuickviewsSelection;
			if (qvFull.Replace(" ", string.Empty) == string.Empty) qvFull = refMan.guiMenu().quickviewsFullName;
			if (qvShort.Replace(" ", string.Empty) == string.Empty) qvShort = refMan.guiMenu().quickviewsShortName;
			// The system, size and id attributes are fixed text. Only short, full, the timeline
			// and the questions change.
			qvOutput = "<qv system=\"quiz\" size=\"801\" short=\"" + qvShort + "\" full=\"" + qvFull + "\" id=\"stuff\">\n";
			qvOutput += "	<timeline>" + timelineStr + "</timeline>\n";
			qvOutput += createQuestions();
			qvOutput += "</qv>";
		}
		qvOutput = GUI.TextField(new Rect(5, 175, 300, 30), qvOutput);
	}
	/// <summary>
	/// A renderer counts as visible when it is enabled and at least one of its materials uses a
	/// shader other than transSecretShader. Each visible renderer yields one question, in
	/// allRenderers order.
	/// </summary>
	public virtual string createQuestions () {
		bool boolTRUE=true;
		string retStr = string.Empty;
	
		foreach (Renderer rend in refMan.main_VB().allRenderers) {
			if (rend.enabled == boolTRUE) {
				bool renderVis = false;
				foreach (Material material in rend.materials) {
					if (material.shader != refMan.main_VB().transSecretShader) renderVis = true;
				}
	
				if (renderVis) {
					string questionStr = "	<question>\n";
	
					// The prompt is the object name before "#", and the answer is everything after
					// the first "~". For example, "Biceps, L#a~42" gives the prompt "biceps" and
					// the answer "42".
					string promptStr = rend.gameObject.name.Substring(0, rend.gameObject.name.IndexOf("#"));
					string endStr = string.Empty;
	
	
					// When only one object is visible, the prompt loses that parent's name as a
					// prefix. A parent named "Arm, L#..." becomes "Arm, ", so the target "Arm,
					// Biceps" becomes "Biceps".
					if (refMan.visibilityFunctions().isOnlyOneObjectVisible) {
						string parentName = refMan.visibilityFunctions().getUnchoppedObject().name;
						parentName = parentName.Substring(0, parentName.IndexOf("#"));
						
						endStr = parentName.Substring(parentName.Length-3);
						if (endStr == ", L" || endStr == ", R") parentName = parentName.Substring(0, parentName.Length-3);
						
						parentName = parentName + ", ";
						Debug.Log("targetName: \"" + promptStr + "\" parentName: \"" + parentName + "\"");
						if (promptStr.IndexOf(parentName) == 0) promptStr = promptStr.Substring(parentName.Length);
					}
	
					// A trailing side marker ", L" or ", R" is removed before lowercasing, so the
					// prompt never names a side.
					endStr = promptStr.Substring(promptStr.Length-3);
					if (endStr == ", L" || endStr == ", R") promptStr = promptStr.Substring(0, promptStr.Length-3);
	
					promptStr = promptStr.ToLower();
	
					string answerStr = rend.gameObject.name.Substring(rend.gameObject.name.IndexOf("~")+1, rend.gameObject.name.Length-rend.gameObject.name.IndexOf("~")-1);
	
					questionStr += "		<prompt>Select the " + promptStr + ".</prompt>\n";
					questionStr += "		<answer>" + answerStr + "</answer>\n";
					
					questionStr += "	</question>\n";
	
					retStr += questionStr;
	
	
					
				}
			}
		}
		return retStr;
	}
	/// <summary>
	/// Works on the name with its first "@" removed, so "Femur@" is compared as "Femur". Objects
	/// whose name contains "Pin", "@" objects when there is no unchopped object, and the unchopped
	/// object itself add nothing.
	/// </summary>
	public virtual void checkObjectVisibility (GameObject gm) {
		
		string gmName = gm.name;
		if (gmName.IndexOf("@") >= 0) gmName = gmName.Substring(0, gmName.IndexOf("@")) + gmName.Substring(gmName.IndexOf("@")+1);
		if (gmName.IndexOf("Pin") != -1 || (gm.name.IndexOf("@") >= 0 && refMan.visibilityFunctions().getUnchoppedObject() == null)) {
			return;
		}
	
		if (refMan.visibilityFunctions().getUnchoppedObject() != null && gmName ==refMan.visibilityFunctions().getUnchoppedObject().name) {
			return;
		}
		// Checks run in this order: whole group hidden, whole subtree transparent, own renderer
		// disabled. Only when none of these apply does it recurse, so one entry covers a whole
		// subtree and its children get no entries of their own.
		if (checkGroupVisibility(gm)) {
			if (gm.name.IndexOf("@") >= 0) return;
			timelineStr += "{0||disableRender|" + gmName + "}";
		}
		else if (checkObjectTransparency(gm)) {
			timelineStr += "{0||transparent|" + gmName + "}";
		} else if (gm.renderer != null && !gm.renderer.enabled) {
			timelineStr += "{0||disableRender|" + gmName + "}";
		}
		else {
			//else enumerate through all children
			foreach (Transform childObject in gm.transform) {
				checkObjectVisibility(childObject.gameObject);
			}
		}
	}
	/// <summary>
	/// Returns true when the object's own renderer is disabled. It also returns true when the
	/// object has no renderer and every counted child is hidden by this same test, so a childless
	/// object without a renderer counts as hidden.
	/// </summary>
	public virtual bool checkGroupVisibility (GameObject gm) {
		bool boolTRUE=true, boolFALSE=false;
	
		bool groupVisible = boolTRUE;
	
		if (gm.renderer != null && gm.renderer.enabled == boolTRUE) {
			groupVisible = boolFALSE;
		}
		else if (gm.renderer == null) {
			foreach (Transform childObject in gm.transform) {
				string childName = childObject.gameObject.name;
				if (childName.IndexOf("@") >= 0) childName = childName.Substring(0, childName.IndexOf("@")) + childName.Substring(childName.IndexOf("@")+1);
				// A child with "@" in its name is counted only when its name without the "@"
				// equals the unchopped object's name; otherwise it cannot affect the result.
				if (childObject.gameObject.name.IndexOf("@") >= 0 && (refMan.visibilityFunctions().getUnchoppedObject() == null || refMan.visibilityFunctions().getUnchoppedObject().name != childName)) continue;
				if (!checkGroupVisibility(childObject.gameObject)) groupVisible = boolFALSE;
			}
		}
	
		return groupVisible;
	}
	/// <summary>
	/// Returns true only for objects tagged "transObject" or without a renderer, and only when
	/// every counted child is also transparent. An untagged object that has a renderer always
	/// returns false.
	/// </summary>
	public virtual bool checkObjectTransparency (GameObject gm) {
		bool boolTRUE=true, boolFALSE=false;
	
		bool objectTransparent = boolTRUE;
	
		if (gm.tag == "transObject" || gm.renderer == null) {
			
			foreach (Transform childObject in gm.transform) {
				string childName = childObject.gameObject.name;
				if (childName.IndexOf("@") >= 0) childName = childName.Substring(0, childName.IndexOf("@")) + childName.Substring(childName.IndexOf("@")+1);
				if (childObject.gameObject.name.IndexOf("@") >= 0 && (refMan.visibilityFunctions().getUnchoppedObject() == null || refMan.visibilityFunctions().getUnchoppedObject().name != childName)) continue;
				if (!checkObjectTransparency(childObject.gameObject)) objectTransparent = boolFALSE;
			}
		} else objectTransparent = boolFALSE;
	
		return objectTransparent;
	}
}
