/*
 * Provides an editor-style on-screen tool that turns the current camera pose, object selection and
 * visibility state into markup strings shown in editable text fields. OnGUI draws the panel each
 * frame and routes to one of two control sets according to useMode. The quickview path records the
 * camera pose, then walks the "component" hierarchy through checkObjectVisibility, which relies on
 * checkGroupVisibility and checkObjectTransparency to collapse uniform subtrees into one timeline
 * entry. The action path builds a view tag from the camera pose and a list of faded object IDs.
 * Both paths read scene state through the ReferenceManager found in Start.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ActionViewBuilder : MonoBehaviour {
    public List<string> fadeList;
    public string actionIDString;
    public string resultString;

    public string qvSystem;
    public string qvFull;
    public string qvShort;
    public string qvOutput;
    public string timelineStr;

    public guiMenu guiMenuReference;
    public ReferenceManager refMan;

    public string useMode;
    public string MODE_A = "ANATOMY";
    public string MODE_B = "ACTIONS";

	public virtual void Start () {
        // Start clears every text buffer, so values set in the Inspector are discarded and no mode
        // is active until the button in OnGUI is pressed.
        useMode = string.Empty;
        refMan = GameObject.Find("RefMan").GetComponent<ReferenceManager>();
        fadeList = new List<string>();
        actionIDString = string.Empty;
        resultString = string.Empty;
        
        qvSystem = string.Empty;
        qvFull = string.Empty;
        qvShort = string.Empty;
        qvOutput = string.Empty;
        timelineStr = string.Empty;
	}

	public virtual void Update () {
	
	}

    public virtual void OnGUI() {
        GUI.Box(new Rect (0,50,128,659), string.Empty);
        GUI.Box(new Rect (896,50,128,659), string.Empty);
        // The group origin depends on the menu's standardHeight, so every Rect in the two draw
        // methods is relative to this 350x350 area.
        GUI.BeginGroup(new Rect(120, refMan.guiMenu().standardHeight - 375, 350, 350));
        if (GUI.Button(new Rect(5, 5, 120, 30), "Anatomy\nQuickviews")) useMode = MODE_A;
        if (useMode == MODE_A) drawQuickviewMakerControls();
        else if (useMode == MODE_B) drawActionMakerControls();
        GUI.EndGroup();
    }

    public virtual void drawActionMakerControls() {
        // Reassigning from GUI.TextField every frame is what keeps the user's typing.
        actionIDString = GUI.TextField(new Rect(5, 35, 190, 30), actionIDString);
        if (GUI.Button(new Rect(200, 35, 100, 30), "LOAD ACTION")) {
            // Only stores the ID and a flag in PlayerPrefs; the fade list and output are reset
            // here so they start fresh for the new action.
            PlayerPrefs.SetInt("_choseQV", 1);
            PlayerPrefs.SetString("_chosenQVID", actionIDString);
            resultString = string.Empty;
            fadeList = new List<string>();
        }
        if (GUI.Button(new Rect(5, 75, 100, 30), "ADD FADE")) {

            refMan.guiFunctions().showSelectedObjects();
            refMan.guiFunctions().transparentSelectedObjects();
            // The ID is appended without a duplicate check, so adding the same object twice lists
            // it twice; Remove below drops only the first match.
            fadeList.Add(refMan.utilityFunctions().getID(refMan.selectionFunctions().lastSelectedObject));
        }


        if (GUI.Button(new Rect(120, 75, 120, 30), "REMOVE FADE")) {
            refMan.guiFunctions().solidSelectedObjects();
            fadeList.Remove(refMan.utilityFunctions().getID(refMan.selectionFunctions().lastSelectedObject));
        }

        // Each fade ID gets a 75-pixel-wide box in a single row.
        for (int i = 0; i < fadeList.Count; i++) GUI.Box(new Rect(i*75, 110, 75, 30), fadeList[i]);

        if (GUI.Button(new Rect(5, 180, 120, 30), "GET OUTPUT")) {
            // Camera pose as pivot x|y|z, then the orbit x and y values, then distance.
            string target = refMan.objectInspectionCamera().pivotPosition.x + "|" + refMan.objectInspectionCamera().pivotPosition.y + 
            	"|" + refMan.objectInspectionCamera().pivotPosition.z + "|" + refMan.objectInspectionCamera().x + 
            		"|" + refMan.objectInspectionCamera().y + "|" + refMan.objectInspectionCamera().distance;

            string fades = string.Empty;
            for (int i = 0; i < fadeList.Count; i++) {
                fades += fadeList[i];
                // The separator is added only between entries, e.g. ["a","b","c"] gives "a|b|c"
                // and an empty list gives "".
                if (i+1 < fadeList.Count) fades += "|";
            }
            resultString = "<view camera=\"" + target + "\" fades=\"" + fades + "\"/>";
        }

        if (GUI.Button(new Rect(130, 180, 120, 30), "CAMERA ONLY")) {
            string target = refMan.objectInspectionCamera().pivotPosition.x + "|" + refMan.objectInspectionCamera().pivotPosition.y + 
            	"|" + refMan.objectInspectionCamera().pivotPosition.z + "|" + refMan.objectInspectionCamera().x + 
            		"|" + refMan.objectInspectionCamera().y + "|" + refMan.objectInspectionCamera().distance;

            resultString = target;
        }

        // Shown after the buttons so a result produced this frame appears at once and can be
        // copied or edited.
        resultString = GUI.TextField(new Rect(5, 220, 290, 30), resultString);
        
        if (GUI.Button(new Rect(5, 255, 50, 30), "SUB 1")) {}
        if (GUI.Button(new Rect(60, 255, 50, 30), "SUB 2")) {}
        if (GUI.Button(new Rect(115, 255, 50, 30), "SUB 3")) {}
        if (GUI.Button(new Rect(175, 255, 50, 30), "SUB 4")) {}
    }

    public virtual void drawQuickviewMakerControls() {
        GUI.Box(new Rect(new Rect(195, 35, 100, 30)), "System Tab");
        qvSystem = GUI.TextField(new Rect(5, 35, 190, 30), qvSystem);
        GUI.Box(new Rect(new Rect(195, 70, 100, 30)), "Full Name (for title bar)");
        qvFull = GUI.TextField(new Rect(5, 70, 190, 30), qvFull);
        GUI.Box(new Rect(new Rect(195, 105, 100, 30)), "Short Name (for thumbnail)");
        qvShort = GUI.TextField(new Rect(5, 105, 190, 30), qvShort);
        
        if (GUI.Button(new Rect(5, 140, 100, 30), "Output XML")) {
            Hashtable gamObjHash = refMan.xmlFunctions().gamObjHash;
            timelineStr = string.Empty;

            // The timeline always starts with a cameraMove entry in braces holding the same six
            // camera values used by the action builder.
            timelineStr += "{0|1|cameraMove|" + refMan.objectInspectionCamera().pivotPosition.x + "|" + refMan.objectInspectionCamera().pivotPosition.y + 
                "|" + refMan.objectInspectionCamera().pivotPosition.z + "|" + refMan.objectInspectionCamera().x + "|" + refMan.objectInspectionCamera().y + 
                    "|" + refMan.objectInspectionCamera().distance;
            timelineStr += "}";

            //select original system geometry, not ASMs
            GameObject component = GameObject.Find("component");
            if (component != null) {

                // Visibility entries are appended before the select entries, so in the final
                // timeline hides and fades come before selections.
                checkObjectVisibility(component);

                foreach (GameObject z in refMan.selectionFunctions().selectedObjects) {
                    timelineStr += "{0||select|" + z.name + "}";
                }
            }


            // A field made only of spaces falls back to the menu's current quickview values, e.g.
            // "  " becomes lastQuickviewsSelection; other whitespace is not stripped.
            if (qvSystem.Replace(" ", string.Empty) == string.Empty) qvSystem = refMan.guiMenu().lastQuickviewsSelection;
            if (qvFull.Replace(" ", string.Empty) == string.Empty) qvFull = refMan.guiMenu().quickviewsFullName;
            if (qvShort.Replace(" ", string.Empty) == string.Empty) qvShort = refMan.guiMenu().quickviewsShortName;

            qvOutput = "<qv system=\"" + qvSystem + "\" size=\"801\" short=\"" + qvShort + "\" full=\"" + qvFull + "\">" + timelineStr + "</qv>";

        }

        qvOutput = GUI.TextField(new Rect(5, 175, 300, 30), qvOutput);
    }

    public virtual void checkObjectVisibility(GameObject gm) {
        string nicerName = gm.name;
        // Removes the first "@" only, e.g. "femur@L" becomes "femurL"; this form is what goes into
        // the timeline and is compared with the unchopped object's name.
        if (nicerName.IndexOf("@") >= 0) nicerName = nicerName.Substring(0, nicerName.IndexOf("@")) +
            nicerName.Substring(nicerName.IndexOf("@") + 1);

        if (nicerName.IndexOf("Pin") != -1) return;
        // "@" objects are handled only while an unchopped object exists, and the one matching it
        // is skipped as well.
        if ((gm.name.IndexOf("@") >= 0) && (refMan.visibilityFunctions().getUnchoppedObject() == null)) return;
        if ((refMan.visibilityFunctions().getUnchoppedObject() != null) &&
             ((nicerName) == refMan.visibilityFunctions().getUnchoppedObject().name)) return;
        

        //check if any objects in this quickview place-holder have their children behave differently
        if (checkGroupVisibility(gm)) {
        	// A fully hidden "@" object adds no entry and its children are not visited.
        	if (gm.name.IndexOf("@") >= 0) return;
            timelineStr += "{0||disableRender|" + nicerName + "}";
        } else if (checkObjectTransparency(gm)) {
            timelineStr += "{0||transparent|" + nicerName + "}";
        } else if (gm.renderer != null && gm.renderer.enabled == false) {
            timelineStr += "{0||disableRender|" + nicerName + "}";
        } else { //we're dealing with a group, so go through the children recursively
            // Reached for a mixed subtree, so entries are written at the highest level where the
            // state is uniform.
            foreach (Transform tr in gm.transform) checkObjectVisibility(tr.gameObject);
        }
    }

    /// <summary>
    /// Returns true when the object has a disabled renderer, false when its renderer is enabled,
    /// and, with no renderer, true only if every counted child is hidden. A childless object with
    /// no renderer returns true. Children with "@" are ignored unless their stripped name equals
    /// the unchopped object's name.
    /// </summary>
    public virtual bool checkGroupVisibility(GameObject gm) {
        bool b = true;
        bool retVal = true;
        if (gm.renderer != null && gm.renderer.enabled == b) retVal = false;
        else if (gm.renderer == null) {
            foreach (Transform tr in gm.transform) {
                string nicerName = tr.gameObject.name;

                if (nicerName.IndexOf("@") >= 0) nicerName = nicerName.Substring(0, nicerName.IndexOf("@")) +
                    nicerName.Substring(nicerName.IndexOf("@") + 1);
                if ((tr.gameObject.name.IndexOf("@") >= 0) &&
                    ((refMan.visibilityFunctions().getUnchoppedObject() == null) ||
                     (refMan.visibilityFunctions().getUnchoppedObject().name != nicerName))) continue;
                if (checkGroupVisibility(tr.gameObject) == false) retVal = false; 
            }
        }
        return retVal;
    }

    /// <summary>
    /// Returns true for an object tagged "transObject" or with no renderer whose counted children
    /// are all transparent as well; any other object with a renderer returns false. Children are
    /// filtered by the same "@" rule as checkGroupVisibility, and a tagged object with no children
    /// returns true.
    /// </summary>
    public virtual bool checkObjectTransparency(GameObject gm) {
        bool retVal = true;
        if (gm.tag == "transObject" || gm.renderer == null) {
            foreach (Transform tr in gm.transform) {
                string nicerName = tr.gameObject.name;

                if (nicerName.IndexOf("@") >= 0) nicerName = nicerName.Substring(0, nicerName.IndexOf("@")) +
                    nicerName.Substring(nicerName.IndexOf("@") + 1);
                if ((tr.gameObject.name.IndexOf("@") >= 0) &&
                    ((refMan.visibilityFunctions().getUnchoppedObject() == null) ||
                     (refMan.visibilityFunctions().getUnchoppedObject().name != nicerName))) continue;
                if (checkObjectTransparency(tr.gameObject) == false) retVal = false; 
            }

        }
        else retVal = false;
        return retVal;
    }
}
