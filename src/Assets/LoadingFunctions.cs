/*
 * Sets up and tears down the anatomy viewer around scene loads. Awake caches sibling components by
 * name and finds the loading bar and the "Anatomy" root. OnLevelWasLoaded then registers named
 * exception objects with Main_VB and runs the XML, search, timeline and menu setup in a fixed
 * order. The two coloring methods give each object a distinct color stored in its materials'
 * _SecretColor, and map that color back to the object in Main_VB's colorHash; both share one
 * running colorCount. saveMaterials keeps the colored objects' materials across loads, and
 * prepareToDie destroys the persistent objects before signalling the host page.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using System.Collections;


[System.Serializable]


public class LoadingFunctions : MonoBehaviour{
	
	/// <summary>
	/// Sibling components, looked up by type name in Awake; the methods below assume these lookups
	/// succeeded.
	/// </summary>
	Main_VB	mainScriptReference;
	XMLFunctions xmlFunctionsReference;
	VisibilityFunctions visibilityFunctionsReference;
	LabelFunctions labelFunctionsReference;
	CameraFunctions cameraFunctionsReference;
	UtilityFunctions utilityFunctionsReference;
	TimelineManagerFunctions timelineManagerFunctionsReference;
	CannedAnimationFunctions cannedAnimationFunctionsReference;
	/// <summary>
	/// Found on the "systemLoadBarFill" object, not on this one.
	/// </summary>
	systemLoadingBar systemLoadingBarReference;
	SearchFunctions searchFunctionsReference;
	guiMenu guiMenuReference;
	
	public GameObject sceneA;
	
	/// <summary>
	/// Guards prepareToDie so the teardown runs at most once.
	/// </summary>
	bool tryingToDie = false;
	public Transform veinsA;
	public Transform veinsB;
	public Transform arteriesA;
	public Transform arteriesB;
	
	/// <summary>
	/// Maps a transform's instance ID to a material on that object that uses one of the alpha
	/// vertex-lit shaders; when an object has several such materials, the last one written wins.
	/// </summary>
	public Hashtable transparentHash = new Hashtable();
	/// <summary>
	/// Last computed color on the 0–255 scale, in steps of 15; the matching float fields hold the
	/// same values divided by 255 and rounded to six decimals.
	/// </summary>
	public float redComponent;
	public float blueComponent;
	public float greenComponent;
	public float redFloat;
	public float blueFloat;
	public float greenFloat;
	/// <summary>
	/// Running count shared by initColors and initIndividualColor and never reset here, so each
	/// colored object gets the next code.
	/// </summary>
	public int colorCount = 0;
	/// <summary>
	/// Set by loadStreamLvl so that later calls skip the load step.
	/// </summary>
	public bool loadedSceneA = false;
	public Animation cannedAnimation;

    public virtual void Awake()
    {

        // GetComponent with a string searches this same GameObject; a component that is not there
        // leaves its reference null.
        mainScriptReference = (Main_VB)GetComponent("Main_VB");
        xmlFunctionsReference = (XMLFunctions)GetComponent("XMLFunctions");
        visibilityFunctionsReference = (VisibilityFunctions)GetComponent("VisibilityFunctions");
        labelFunctionsReference = (LabelFunctions)GetComponent("LabelFunctions");
        cameraFunctionsReference = (CameraFunctions)GetComponent("CameraFunctions");
        utilityFunctionsReference = (UtilityFunctions)GetComponent("UtilityFunctions");
        timelineManagerFunctionsReference = (TimelineManagerFunctions)GetComponent("TimelineManagerFunctions");
        cannedAnimationFunctionsReference = (CannedAnimationFunctions)GetComponent("CannedAnimationFunctions");
        searchFunctionsReference = (SearchFunctions)GetComponent("SearchFunctions");
        guiMenuReference = (guiMenu)GetComponent("guiMenu");
        GameObject systemLoadingBarHolder = null;
        systemLoadingBarHolder = GameObject.Find("systemLoadBarFill");
        // Needs a "systemLoadBarFill" object in the scene; GameObject.Find returns null otherwise,
        // and this line throws.
        systemLoadingBarReference = (systemLoadingBar)systemLoadingBarHolder.GetComponent("systemLoadingBar");
        sceneA = GameObject.Find("Anatomy");
        // Replaces the instance made by the field initializer, so the hash starts empty at Awake.
        transparentHash = new Hashtable();
    }

    public virtual IEnumerator loadStreamLvl()
    {
        // Runs once, and only when level index 2 can already be loaded from the stream; it then
        // marks the bar initialized and yields a single frame.
        if (!(loadedSceneA)
                    && (Application.CanStreamedLevelBeLoaded(2)))
        {
            systemLoadingBarReference.initialized = true;
            loadedSceneA = true;
            yield return null;
        }
    }

    public virtual void addException(string objName)
    {
        GameObject go = null;
        // GameObject.Find returns only active objects, so an inactive or renamed part falls
        // through to the log branch instead of being added.
        go = GameObject.Find(objName);
        if (!(go == null))
        {
            mainScriptReference.exceptionObjects.Add(go);
        }
        else
        {
            Debug.Log(objName + " does not exist; no exception added.");

        }
    }

	
    public virtual void addExceptionList(ExceptionList newList) {
		mainScriptReference.exceptionObjectLists.Add(newList);
	}

    public virtual void initializeMaleFemale() {
    }

	
    public virtual void OnLevelWasLoaded(int level) {
        // Shifts the index down by one, so the setup below runs only for raw level 2 and above;
        // levels 0 and 1 only mark the first scene as loaded.
        --level;
        if (!(systemLoadingBarReference == null))
        {
            systemLoadingBarReference.loadedFirstScene = true;
        }
        GameObject xmlComponents = null;
        int loadContent = 0;
        loadContent = PlayerPrefs.GetInt("_load_content");
        if (level > 0)
        {
            // Each name must match a scene object's name exactly, including the suffix after the
            // tilde; a name with no match is only logged.
            addException("Mandible#dummy~001088");
            addException("Sphenoid#dummy~001142");
            addException("Ethmoid#dummy~001134");
            addException("Occipital#dummy~001121");
            addException("Maxilla, R#~001078");
            addException("Zygomatic, R#~001085");
            addException("Maxilla, L#~001063");
            addException("Zygomatic, L#~001072");
            addException("Frontal#dummy~001096");
            addException("Temporal, L#dummy~001101");
            addException("Temporal, R#dummy~001111");
            addException("Femur (thigh), posterior part, R#~000930_101");
            addException("Femur (thigh), anterior proximal part, R#~000930_103");
            addException("Femur (thigh), anterior distal part, R#~000930_102");
            addException("Occipital#dummy~001121_coronal");
            addException("Temporal, L#dummy~001101_coronal");
            addException("Temporal, R#dummy~001111_coronal");
            addException("Ethmoid#dummy~001134_coronal");
            addException("Sphenoid#dummy~001142_coronal");
            addException("Vomer#~001087_coronal");
            addException("Palatine, R#~001081_coronal");
            addException("Palatine, L#~001070_coronal");
            addException("Mandible#dummy~001088_coronal");
            addException("Maxilla, R#~001078_coronal");
            addException("Nasal concha (turbinate), inferior (lower), R#~001082_coronal");
            addException("Zygomatic, R#~001085_coronal");
            addException("Zygomatic, L#~001072_coronal");
            addException("Nasal concha (turbinate), inferior (lower), L#~001069_coronal");
            addException("Maxilla, L#~001063_coronal");
            addException("Frontal#dummy~001096_sagittal");
            addException("Occipital#dummy~001121_sagittal");
            addException("Temporal, R#dummy~001111_sagittal");
            addException("Ethmoid#dummy~001134_sagittal");
            addException("Sphenoid#dummy~001142_sagittal");
            addException("Vomer#~001087_sagittal");
            addException("Palatine, R#~001081_sagittal");
            addException("Mandible#dummy~001088_sagittal");
            addException("Maxilla, R#~001078_sagittal");
            addException("Nasal concha (turbinate), inferior (lower), R#~001082_sagittal");
            addException("Zygomatic, R#~001085_sagittal");
            // Needs an object named "component" in the loaded scene; it is moved under the Anatomy
            // root before xmlGen walks sceneA.
            xmlComponents = GameObject.Find("component");
            xmlComponents.transform.parent = sceneA.transform;
            // Search terms are cleared before xmlGen rebuilds from sceneA, and search is
            // initialized only after it, so it sees the new data.
            searchFunctionsReference.resetSearchTerms();
            xmlFunctionsReference.xmlGen(sceneA);
            searchFunctionsReference.initialize();
            // Started as a coroutine on the timeline component, so the menu calls below run
            // without waiting for it to finish.
            timelineManagerFunctionsReference.StartCoroutine(timelineManagerFunctionsReference.initTimeline(""));
            guiMenuReference.leaveLoadingScreen();
            guiMenuReference.goToHomeScreen();
        }
    }

	
    public virtual void saveMaterials() {
        // Works only on objects the coloring methods tagged "secretObject"; the retag at the end
        // of the loop means a second call skips them.
        GameObject[] preservedObjects = GameObject.FindGameObjectsWithTag("secretObject");
        foreach (GameObject saveObj in preservedObjects)
        {
            if (!(saveObj.renderer == null))
            {
                // dumb Unity3D material buildup issues
                foreach (Material preservedMat in saveObj.renderer.materials)
                {
                    // Marks each material instance to survive the next scene load, even though the
                    // object itself is not kept.
                    DontDestroyOnLoad(preservedMat);
                }
            }

            saveObj.tag = "solidObject";
        }
    }

	
    // color-code the incoming object
    public virtual void initIndividualColor(GameObject obj) {
        Color secretColor = new Color();
        // Incremented first, so the first object gets code 1, never 0.
        colorCount++;
        // The count is written in base 17: red takes the lowest digit, green the next and blue the
        // third, each times 15. For colorCount 20: red is 300 % 255 = 45, green is 15 * 1 = 15,
        // and blue is 0. Codes stay distinct for counts 1 through 4912; at 4913 = 17*17*17 every
        // channel returns to 0 and the keys repeat.
        redComponent = (15 * colorCount) % 255;
        // colorCount / 17 is integer division done before Floor, so Floor has nothing left to
        // round.
        greenComponent = 15 * Mathf.Floor(colorCount / 17) % 255;
        blueComponent = 15 * Mathf.Floor(colorCount / 289) % 255;
        // Converts to the 0–1 range and rounds to six decimals; for example, 45 / 255 =
        // 0.17647058… becomes 0.176471.
        redFloat = Mathf.Round((redComponent / 255) * 1000000) / 1000000;
        greenFloat = Mathf.Round((greenComponent / 255) * 1000000) / 1000000;
        blueFloat = Mathf.Round((blueComponent / 255) * 1000000) / 1000000;
        secretColor = new Color(redFloat, greenFloat, blueFloat);

        if (!(obj.renderer == null))
        {
            foreach (Material objMaterial in obj.renderer.materials)
            {
                // Each property is written while a particular shader is assigned: _SecretColor
                // under the reveal shader, and the original color and texture under the
                // transparent one. The shader is then swapped to the one xmlFunctions stored for
                // this material name.
                objMaterial.shader = mainScriptReference.revealSecretShader;
                objMaterial.SetColor("_SecretColor", secretColor);
                objMaterial.shader = mainScriptReference.transSecretShader;
                objMaterial.SetColor("_OrigColor", objMaterial.color);
                objMaterial.SetTexture("_OrigTex", objMaterial.mainTexture);
                objMaterial.shader = (xmlFunctionsReference.shaderHash[objMaterial.name] as Shader);

                // A material name missing from shaderHash gives null here, so that material skips
                // the transparency bookkeeping.
                if (!((xmlFunctionsReference.shaderHash[objMaterial.name] as Shader) == null))
                {
                    // Only materials whose alpha is fully opaque, fully clear, or exactly
                    // Main_VB's transLevel are handled here; the float comparison is exact.
                    if (((objMaterial.color.a == 1)
                                || ((objMaterial.color.a == 0)
                                || (objMaterial.color.a == mainScriptReference.transLevel))))
                    {
                        if ((xmlFunctionsReference.shaderHash[objMaterial.name] as Shader).name 
                                    == "Secret-Alpha-VertexLitZ"
                                    || (xmlFunctionsReference.shaderHash[objMaterial.name] as Shader).name 
                                    == "Secret-Alpha-VertexLit")
                        {
                            // Alpha vertex-lit materials are switched back to the transparent
                            // secret shader and recorded in transparentHash under the object's
                            // transform ID.
                            objMaterial.shader = mainScriptReference.transSecretShader;
                            transparentHash[obj.transform.GetInstanceID()] = objMaterial;
                        }

                        // Written again after the final shader swap, so the values are set with
                        // the shader the material ends up using.
                        objMaterial.SetColor("_OrigColor", objMaterial.color);
                        objMaterial.SetTexture("_OrigTex", objMaterial.mainTexture);
                    }
                }
            }
        }

        // The lookup key is the 0–255 components, not the rounded floats written into
        // _SecretColor.
        Vector3 go = new Vector3(redComponent, greenComponent, blueComponent);
        mainScriptReference.colorHash[go] = obj;
        // The new tag marks the object as colored and lets saveMaterials find it.
        obj.tag = "secretObject";
    }

	
    // this is a much better way of doing things than the ongoing approach of manually
    // editing the XML file per script addition/removal routines... but we're too far
    // along at this point
    public virtual void initColors() {
        Color secretColor = new Color();
        // Colors every object tagged "xmlObject" in one pass, with the same count and encoding as
        // initIndividualColor.
        GameObject[] xmlOutputs = GameObject.FindGameObjectsWithTag("xmlObject");
        foreach (GameObject xmlOutput in xmlOutputs)
        {
            colorCount++;
            redComponent = (15 * colorCount) % 255;
            greenComponent = 15 * Mathf.Floor(colorCount / 17) % 255;
            blueComponent = 15 * Mathf.Floor(colorCount / 289) % 255;
            redFloat = Mathf.Round((redComponent / 255) * 1000000) / 1000000;
            greenFloat = Mathf.Round((greenComponent / 255) * 1000000) / 1000000;
            blueFloat = Mathf.Round((blueComponent / 255) * 1000000) / 1000000;
            secretColor = new Color(redFloat, greenFloat, blueFloat);

            if (!(xmlOutput.renderer == null))
            {
                foreach (Material objMaterial in xmlOutput.renderer.materials)
                {
                    objMaterial.shader = mainScriptReference.revealSecretShader;
                    objMaterial.SetColor("_SecretColor", secretColor);
                    objMaterial.shader = mainScriptReference.transSecretShader;
                    objMaterial.SetColor("_OrigColor", objMaterial.color);
                    objMaterial.SetTexture("_OrigTex", objMaterial.mainTexture);
                    objMaterial.shader = (xmlFunctionsReference.shaderHash[objMaterial.name] as Shader);

                    // Unlike initIndividualColor, this records alpha vertex-lit materials whatever
                    // their alpha, and it leaves the shader from shaderHash in place.
                    if (!((xmlFunctionsReference.shaderHash[objMaterial.name] as Shader) == null)
                                && ((xmlFunctionsReference.shaderHash[objMaterial.name] as Shader).name 
                                == "Secret-Alpha-VertexLit" 
					            || (xmlFunctionsReference.shaderHash[objMaterial.name] as Shader).name 
                                == "Secret-Alpha-VertexLitZ"))
                    {
                        transparentHash[xmlOutput.transform.GetInstanceID()] = objMaterial;
                    }

                    // Written once more after the final shader is set, as in initIndividualColor.
                    objMaterial.SetColor("_OrigColor", objMaterial.color);
                    objMaterial.SetTexture("_OrigTex", objMaterial.mainTexture);
                }
            }

            Vector3 go = new Vector3(redComponent, greenComponent, blueComponent);
            mainScriptReference.colorHash[go] = xmlOutput;
            xmlOutput.tag = "secretObject";
        }

        xmlOutputs = null;
    }

	
    public virtual IEnumerator prepareToDie(object inValue) {
        // Calls made during or after a teardown do nothing.
        if (tryingToDie == false)
        {
            tryingToDie = true;
            // Camera animation and label drawing stop first, then one frame passes before anything
            // is destroyed.
            cameraFunctionsReference.animating = false;
            labelFunctionsReference.drawLabels = false;
            yield return null;    
            // delete all objects not destroyed upon next scene load (these persist due to
            // referencing from the preload scene which DontDestroyOnLoad's objects, and the fact
            // that objects are never able to be Deleted where the default object is anything but
            // null, which is not needed to get rid of it in a new level--at least, that is how I
            // have surmised it through dumb trial and error
            Destroy(GameObject.Find("Anatomy"));
            Destroy(GameObject.Find("Saved Views"));
            Destroy(GameObject.Find("GUI"));
            Destroy(GameObject.Find("Main Camera"));
            Destroy(GameObject.Find("GUI Camera"));
            // The Body object's components are destroyed one by one before the object itself.
            // Destroy takes effect at the end of the frame, and the yield below lets that happen
            // before Body goes.
            Destroy(((CameraFunctions)GameObject.Find("Body").GetComponent("CameraFunctions")));
            Destroy(((CannedAnimationFunctions)GameObject.Find("Body").GetComponent("CannedAnimationFunctions")));
            Destroy(((GUIFunctions)GameObject.Find("Body").GetComponent("GUIFunctions")));
            Destroy(((KeyboardMouseFunctions)GameObject.Find("Body").GetComponent("KeyboardMouseFunctions")));
            Destroy(((LabelFunctions)GameObject.Find("Body").GetComponent("LabelFunctions")));
            Destroy(((Main_VB)GameObject.Find("Body").GetComponent("Main_VB")));
            Destroy(((MovieImageAssetFunctions)GameObject.Find("Body").GetComponent("MovieImageAssetFunctions")));
            Destroy(((SelectionFunctions)GameObject.Find("Body").GetComponent("SelectionFunctions")));
            Destroy(((TimelineManagerFunctions)GameObject.Find("Body").GetComponent("TimelineManagerFunctions")));
            Destroy(((UtilityFunctions)GameObject.Find("Body").GetComponent("UtilityFunctions")));
            Destroy(((VisibilityFunctions)GameObject.Find("Body").GetComponent("VisibilityFunctions")));
            Destroy(((XMLFunctions)GameObject.Find("Body").GetComponent("XMLFunctions")));
            Destroy(((guiMenu)GameObject.Find("Body").GetComponent("guiMenu")));
            yield return null;
            Destroy(GameObject.Find("Body"));
            // Tells the hosting web page through a JavaScript call that teardown is done; the
            // second argument is a constant.
            Application.ExternalCall("unityReadyToDie", "placeholder");
        }

    }
}
