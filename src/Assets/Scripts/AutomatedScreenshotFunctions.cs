/*
 * Captures screenshots of preset quickviews, or of the current view on a key press. Awake caches
 * components from the same GameObject and the RefMan object. takeShots fills two parallel arrays,
 * five view lists and five file prefixes matched by index, and starts the shootViews coroutine.
 * For each view, shootViews hides textures, turns off the timeline manager, runs the view, and
 * waits for camera animation to end before capturing.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class AutomatedScreenshotFunctions : MonoBehaviour {
    private guiMenu guiMenuReference;
    private ReferenceManager referenceManager;
    private TimelineManagerFunctions timelineManagerFunctionsReference;
    private CameraFunctions cameraFunctionsReference;
    private bool shoot;
    private UnityScript.Lang.Array viewsArray;
    private UnityScript.Lang.Array namesArray;

    public virtual void Awake() {
        guiMenuReference = ((guiMenu)GetComponent("guiMenu"));
        timelineManagerFunctionsReference = ((TimelineManagerFunctions)GetComponent("TimelineManagerFunctions"));
        cameraFunctionsReference = ((CameraFunctions)GetComponent("CameraFunctions"));
        referenceManager = ((ReferenceManager)GameObject.Find("RefMan").GetComponent("ReferenceManager"));
    }

    public virtual void takeShots() {
        // Each entry is a list of quickviews taken from the menu's viewHash, and its index must
        // match the prefix at the same position in namesArray.
        viewsArray = new UnityScript.Lang.Array(new object[]{guiMenuReference.viewHash["thoracic-cage"], guiMenuReference.viewHash["lower-limb"], guiMenuReference.viewHash["skull"], guiMenuReference.viewHash["upper-limb"], guiMenuReference.viewHash["vertebral-column"]});
        namesArray = new UnityScript.Lang.Array(new object[]{"screenshots/thoracic-cage_thumb_", "screenshots/lower-limb_thumb_", "screenshots/skull_thumb_", "screenshots/upper-limb_thumb_", "screenshots/vertebral-column_thumb_"});
        StartCoroutine_Auto(shootViews());
    }

    public virtual System.Collections.IEnumerator shootViews() {
        bool g = true;
        string imagePath = string.Empty;
        string imageName = string.Empty;
        UnityScript.Lang.Array views = null;

        for (int j = 0; (j < viewsArray.length); j++) {
            // Copies the current group's quickviews so that each one can be read by index.
            views = new UnityScript.Lang.Array((System.Collections.IEnumerable)viewsArray[j]);
            imageName = ((string)(namesArray[j]));
            for (int i = 0; (i < views.length); i++) {
                yield return new WaitForEndOfFrame();

                //hide textures
                referenceManager.textureSwapper().swapMaps(false);

                //disable timeline manager
                timelineManagerFunctionsReference.initialized = false;

                guiMenuReference.executeView((quickviewsObject)(views[i]));

                // The number is 1-based and padded to two digits, e.g. i=0 gives "..._01.png" and
                // i=9 gives "..._10.png".
                if (i < 9) imagePath = imageName + "0" + (i + 1) + ".png"; else imagePath = imageName + (i + 1) + ".png";
                // The fixed three-second wait comes before the animating poll; the poll then
                // checks once a second until the camera stops, and the capture happens at end of
                // frame.
                yield return new WaitForSeconds(3);
                while ((cameraFunctionsReference.animating == g)) yield return new WaitForSeconds(1);
                yield return new WaitForEndOfFrame();


                Application.CaptureScreenshot(imagePath);
            }
        }
    }

    public virtual System.Collections.IEnumerator shootScreenshot() {
        bool a = true;
        string imagePath = "screenshots/test.png";
        while ((cameraFunctionsReference.animating == a)) yield return new WaitForSeconds(1);
        yield return new WaitForEndOfFrame();
        Application.CaptureScreenshot(imagePath);
    }

    public virtual void Update() {
        // "q" starts the full preset batch and "/" takes one screenshot of the current view; each
        // press starts a new coroutine.
        if (Input.GetKeyDown("q")) takeShots();
        if (Input.GetKeyDown("/")) StartCoroutine_Auto(shootScreenshot());
    }
}
