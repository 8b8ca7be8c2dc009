/*
 * Keeps a set of selected scene objects and shows it by setting each material's "_Emission"
 * colour, while mirroring the selection into the timeline manager's selectionHash by instance ID.
 * A click enters through selectEvent. It looks up the clicked object in a colour hash by the
 * current key and climbs one parent for each leading "^" in its name. It then deselects, selects
 * that object through selectObject, or selects a whole group through selectParent,
 * highlightChildren and addChildrenToHash. selectObjectByID and deselectObjectByID resolve numeric
 * IDs through hashtables and may switch to a duplicate object whose renderer is enabled.
 * Deselecting writes "_OrigColor" back while keeping the current alpha, and selectedTex/savedMat
 * hold at most one swapped-out texture until the next deselect. Awake must run first, because it
 * fills every reference and replaces the inspector colours.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class SelectionFunctions : MonoBehaviour
{
    /// <summary>
    /// Found on the "RefMan" object in Awake; gives access to the visibility functions, GUI menu,
    /// texture swapper and animation manager used throughout.
    /// </summary>
    private ReferenceManager referenceManager;
    private Main_VB mainScriptReference;
    private XMLFunctions xmlFunctionsReference;
    private ObjectInspectionCamera objectInspectionScript;
    private GUIFunctions guiFunctionsReference;
    private CameraFunctions cameraFunctionsReference;
    private UtilityFunctions utilityFunctionsReference;
    private KeyboardMouseFunctions keyboardMouseFunctionsReference;
    private TimelineManagerFunctions timelineManagerFunctionsReference;
    private guiMenu guiMenuReference;
    private mobileControlFunctions mobileControlFunctionsReference;

    /// <summary>
    /// Objects in the order they were highlighted. Group roots without a renderer are listed too,
    /// and after a deselect the last remaining entry that has a renderer becomes
    /// lastSelectedObject.
    /// </summary>
    public System.Collections.Generic.List<GameObject> selectedObjects;
    /// <summary>
    /// Most recently selected object that has a renderer; null after deselectAll or when no
    /// rendered entry is left.
    /// </summary>
    public GameObject lastSelectedObject;
    /// <summary>
    /// When true, selectEvent treats a clicked object that already glows as unselected and selects
    /// it again instead of deselecting it.
    /// </summary>
    public bool selectionOverride = false;
    /// <summary>
    /// Inspector defaults only; Awake overwrites this and the colours below at startup.
    /// </summary>
    public Color highlightColor = new Color(0.3764f, 0.9647f, 1f, 1f);
    public Color emissiveHighlightColor = new Color(1f, 1f, 1f);
    public Color emissiveLandmarkColor = new Color(1f, 1f, 1f);
    public Color emissiveChoppedColor = new Color(1f, 1f, 1f);
    public Color emissiveDefaultColor = new Color(0.27450980392156862745098039215686f, 0.27450980392156862745098039215686f, 0.27450980392156862745098039215686f);
    public Color emissiveOffColor = new Color(0f, 0f, 0f);

    // saved texture and material, used to restore alt textures:
    public Texture2D selectedTex;
    /// <summary>
    /// Material whose mainTexture was cleared by selectObject in alt-texture single-object mode;
    /// selectedTex holds the texture to put back.
    /// </summary>
    public Material savedMat;

    /// <summary>
    /// Components are fetched by type-name string from this GameObject, apart from ReferenceManager
    /// on "RefMan" and ObjectInspectionCamera on "Main Camera"; if either named object is absent,
    /// GameObject.Find returns null and the GetComponent call throws.
    /// </summary>
    public void Awake()
    {
        referenceManager = (ReferenceManager)GameObject.Find("RefMan").GetComponent("ReferenceManager");
        mainScriptReference = (Main_VB)GetComponent("Main_VB");

        xmlFunctionsReference = (XMLFunctions)GetComponent("XMLFunctions");

        GameObject camObject = GameObject.Find("Main Camera");
        objectInspectionScript = (ObjectInspectionCamera)camObject.GetComponent("ObjectInspectionCamera");
        guiFunctionsReference = (GUIFunctions)GetComponent("GUIFunctions");
        cameraFunctionsReference = (CameraFunctions)GetComponent("CameraFunctions");
        utilityFunctionsReference = (UtilityFunctions)GetComponent("UtilityFunctions");
        keyboardMouseFunctionsReference = (KeyboardMouseFunctions)GetComponent("KeyboardMouseFunctions");
        timelineManagerFunctionsReference = (TimelineManagerFunctions)GetComponent("TimelineManagerFunctions");
        guiMenuReference = (guiMenu)GetComponent("guiMenu");
        mobileControlFunctionsReference = (mobileControlFunctions)GetComponent("mobileControlFunctions");

        // A fresh empty list, so every deselect and select method can use Count without a null
        // check.
        selectedObjects = new System.Collections.Generic.List<GameObject>();
        highlightColor = new Color(1f, 0.73333335f, 0.27450982f, 1f);
        emissiveHighlightColor = new Color(0.41960785f, 0.3372549f, 0.20392157f, 1f);
        emissiveLandmarkColor = new Color(0.5176471f, 0.43529412f, 0.3019608f, 1f);
        emissiveChoppedColor = new Color(0.49411765f, 0.30588236f, 0f, 1f);
        // Default and off are both black, so a deselected object ends with no emission whether or
        // not it is tagged "transObject".
        emissiveDefaultColor = new Color(0f, 0f, 0f);
        emissiveOffColor = new Color(0f, 0f, 0f);
    }

    /// <summary>
    /// Returns the text after the first "~". For "Frontal, base#~001096_001" that is "001096_001";
    /// with no "~", IndexOf gives -1, the start becomes 0, and the whole name is returned.
    /// </summary>
    public virtual string getObjectIDFromName(string s)
    {
        return s.Substring(s.IndexOf("~")+1);
    }

    /// <summary>
    /// True only when the last "_" is past index 0: "001096_001" gives true, while "_abc" and "abc"
    /// give false.
    /// </summary>
    public virtual bool doesObjectIDContainUnderscore(string id)
    {
        return id.LastIndexOf("_") > 0;
    }

    /// <summary>
    /// Returns gameObj itself on every path, so callers get back the object they passed in.
    /// </summary>
    public virtual GameObject getParent(GameObject gameObj)
    {
        if(referenceManager.visibilityFunctions().isOnlyOneObjectVisible)
        {
            return gameObj;
        }

        string fullName = getObjectIDFromName(gameObj.name);

        return gameObj;
    }

    public virtual void selectObject(GameObject theGameObject, bool skipChopped)
    {
        // When the menu's frontalSinusException flag is set, it is cleared first and the eight
        // named frontal parts are shown. The block therefore runs once each time the flag is
        // raised; selectObjectByID and selectEvent open with the same block.
        bool frontalException = true;

        if (referenceManager.guiMenu().frontalSinusException == frontalException)
        {
            referenceManager.guiMenu().frontalSinusException = false;
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, base#~001096_001"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, frontal crest#~001096_002"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, frontal eminences#~001096_003"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, glabella#~001096_004"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, superciliary arches#~001096_005"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, supra-orbital margins#~001096_006"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, supra-orbital notches#~001096_007"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, zygomatic processes#~001096_008"));

        }

        GameObject parent;

        float savedAlpha = 0f;

        parent = getParent(theGameObject);

        // A "@" past the first character marks a chopped object. With skipChopped it returns
        // before anything is added or painted.
        if (parent.name.IndexOf("@") > 0)
        {
            if (skipChopped == true)
            {
               return;
            }
        }

        // The object passed in is what gets listed and highlighted.
        parent = theGameObject;

        // Added before the renderer test, so a renderer-less group root is listed alongside the
        // children that highlightChildren adds.
        selectedObjects.Add(parent);
        if( parent.renderer != null )
        {
            // Every material is lit. Each material's alpha is read first and written back after
            // the emission change, so selecting leaves transparency as it was.
            foreach (Material mat in parent.renderer.materials)
            {
                savedAlpha = mat.color.a;
                if (referenceManager.textureSwapper().usingAltTextures == true)
                {
                    // Alt textures with a single visible object: any texture swapped out earlier
                    // is put back first, so only one material's texture is ever held. This
                    // material's texture is then saved and cleared, and it gets the chopped
                    // emission.
                    if (referenceManager.visibilityFunctions().isOnlyOneObjectVisible)
                    {
                        if(selectedTex != null)
                        {
                            savedMat.mainTexture = selectedTex;
                            savedMat = null;
                            selectedTex = null;
                        }

                        selectedTex = (Texture2D) mat.mainTexture;
                        savedMat = mat;
                        mat.mainTexture = null;
                        mat.SetColor("_Emission", emissiveChoppedColor);
                    }
                    else
                    {
                        mat.SetColor("_Emission", emissiveLandmarkColor);
                    }
                }
                else
                {
                    // Normal textures always use the plain highlight emission.
                    mat.SetColor("_Emission", emissiveHighlightColor);
                }
                Color color1 = mat.color;
                color1.a = savedAlpha;
                mat.color = color1;
            }

           // Set only for rendered objects; renderer-less roots leave it to highlightChildren.
           lastSelectedObject = parent;
        }
        else
        {
           // No renderer means a grouping node, so its descendants are lit instead.
           highlightChildren(parent.transform, skipChopped);
        }
    }

    public virtual void selectObjectByID(string inValue)
    {
        bool frontalException = true;

        if (referenceManager.guiMenu().frontalSinusException == frontalException)
        {
            referenceManager.guiMenu().frontalSinusException = false;
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, base#~001096_001"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, frontal crest#~001096_002"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, frontal eminences#~001096_003"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, glabella#~001096_004"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, superciliary arches#~001096_005"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, supra-orbital margins#~001096_006"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, supra-orbital notches#~001096_007"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, zygomatic processes#~001096_008"));

        }


        float savedAlpha = 0f;

        bool skipChopped = true;
        int objID;

        // With "chop|", the five-character prefix is cut off and chopped objects stay selectable:
        // "chop|42" gives ID 42 with skipChopped false, and "42" gives 42 with skipChopped true.
        // int.Parse throws on any non-numeric remainder.
        if (inValue.IndexOf("chop|") != -1)
        {
            skipChopped = false;
            objID = int.Parse(inValue.Substring(5));
        }
        else
        {
            objID = int.Parse(inValue);
        }

        GameObject parent = null;
        // In animation mode, IDs resolve through the animation manager's table instead of the XML
        // one.
        if (referenceManager.animationMan().animationModeIsOn())
        {
            parent  = (GameObject) referenceManager.animationMan().objectsHash[objID];
            Debug.Log("SentObject 1: "+parent);
        }
        else
        {
            parent  =  (GameObject) xmlFunctionsReference.gamObjHash[objID];
        }

        // The "Saved Views" node is never selected.
        if(parent.name == "Saved Views")
        {
            return;
        }

        GameObject parent2 = null;
        // Hashtable lookups return null for a missing key, so parent2 is null when objID has no
        // duplicate. A duplicate replaces the original only when its renderer is on.
        parent2 = (GameObject)mainScriptReference.duplicateObjects[objID];

        if(parent2 != null && parent2.transform.renderer.enabled == true)
        {
           parent = (GameObject)mainScriptReference.duplicateObjects[objID];
        }

       // Chopped objects are filtered inside selectObject with the flag worked out above.
       selectObject(parent, skipChopped);
    }

    /// <summary>
    /// Lights every descendant renderer below obj, skipping "@" children and their subtrees when
    /// skipChopped is true. A child with an enabled duplicate in duplicateObjects, keyed by the
    /// child's instance ID, is lit in its place. Unlike selectObject, the alt-texture branches here
    /// only set emission and never swap textures.
    /// </summary>
    public virtual void highlightChildren(Transform obj, bool skipChopped)
    {
        bool realObjExists = true;
        GameObject realObj = null;

        float alphaSave = 0f;

        if (obj.childCount > 0)
        {
            foreach (Transform curChild in obj.transform)
            {
                Transform child = curChild;

                if (child.name.IndexOf("@") > 0 && skipChopped != false)
                {
                    continue;
                }

                realObj = (GameObject) mainScriptReference.duplicateObjects[child.GetInstanceID()];

                if(realObj != null && realObj.transform.renderer.enabled == realObjExists)
                {
                    child = realObj.transform;
                }

                // Rendered children are lit directly; renderer-less ones are treated as subgroups
                // and recursed into.
                if( child.GetComponent("Renderer") ) {
                    foreach(Material mat in child.renderer.materials)
                    {
                        alphaSave = mat.color.a;
                        if (referenceManager.textureSwapper().usingAltTextures == true)
                        {
                            if (referenceManager.visibilityFunctions().isOnlyOneObjectVisible)
                            {
                                mat.SetColor("_Emission", emissiveChoppedColor);
                            }
                            else
                            {
                                mat.SetColor("_Emission", emissiveLandmarkColor);
                            }
                        }
                        else
                        {
                            mat.SetColor("_Emission", emissiveHighlightColor);
                        }
                        Color color = mat.color;
                        color.a = alphaSave;
                        mat.color = color;
                    }

                    // Ends up as the last rendered child visited in this walk.
                    lastSelectedObject = getParent(child.gameObject);
                }
                else
                {
                    highlightChildren(child, skipChopped);
                }

                // A child is added after its subtree has been visited, so grandchildren come
                // before their parent in selectedObjects.
                selectedObjects.Add(child.gameObject);
            }
        }

    }

    /// <summary>
    /// Undoes highlightChildren for every descendant, including "@" ones: rendered children get
    /// "_OrigColor" back with their current alpha, and renderer-less ones are recursed into.
    /// Duplicates are not followed, and selectedObjects is left for the caller to prune.
    /// </summary>
    public virtual void deselectChildren(Transform obj)
    {
        float savedAlpha = 0f;

        if (obj.childCount != 0)
        {
            foreach (Transform child in obj.transform)
            {
                if (child.GetComponent("Renderer"))
                {
                    foreach(Material mat in child.renderer.materials)
                    {
                        savedAlpha = mat.color.a;
                        mat.color = mat.GetColor("_OrigColor");

                        if (child.tag == "transObject")
                        {
                            mat.SetColor("_Emission", emissiveDefaultColor);   // if transparent object, use default emissive color
                        }
                        else
                        {
                            mat.SetColor("_Emission", emissiveOffColor);      // else no emissive color
                        }

                        Color color1 = mat.color;
                        color1.a = savedAlpha;
                        mat.color = color1;
                    }
                }
                else
                {
                    deselectChildren(child);
                }

                // Each child's hash entry is set to 0 rather than removed.
                timelineManagerFunctionsReference.selectionHash[child.GetInstanceID()] = 0;
            }
        }

    }

    /// <summary>
    /// The string argument is not read. The saved alt texture is restored first, so the material
    /// cleared by selectObject regains its texture before the colours are reset.
    /// </summary>
    public virtual void deselectAll(string inValue)
    {
        // restore textures when deselecting alt textures:

        if(selectedTex != null)
        {
            savedMat.mainTexture = selectedTex;
            savedMat = null;
            selectedTex = null;
        }

        float savedAlpha = 0f;
        GameObject child = null;

        if (selectedObjects.Count > 0)
        {
            for (int i = 0; i < selectedObjects.Count; i++)
            {
                // Entries whose runtime type is GameObject are used as they are.
                if(selectedObjects[i].GetType() == typeof(GameObject))
                {
                    child = selectedObjects[i];
                }
                else if( ((object)selectedObjects[i] as Transform).gameObject != null )
                {
                    child = ((object)selectedObjects[i] as Transform).gameObject;
                }

                // Only entries with a renderer are repainted; renderer-less roots are just dropped
                // when the list is replaced.
                if( child.renderer != null )
                {
                    foreach(Material mat in child.renderer.materials)
                    {
                        savedAlpha = mat.color.a;
                        mat.color = mat.GetColor("_OrigColor");

                        if (child.tag == "transObject")
                        {
                            mat.SetColor("_Emission", emissiveDefaultColor);   // if transparent object, use default emissive color
                        }
                        else
                        {
                            mat.SetColor("_Emission", emissiveOffColor);      // else no emissive color
                        }

                        Color color1 = mat.color;
                        color1.a = savedAlpha;
                        mat.color = color1;
                    }
                }
            }

            // The list and lastSelectedObject are reset only when something was selected.
            // selectionHash is left untouched, so callers rebuild it themselves.
            selectedObjects = new System.Collections.Generic.List<GameObject>();

            lastSelectedObject = null;
        }

    }

    /// <summary>
    /// Removes one object, or a group, from the selection. The alt texture is restored, the object
    /// or its descendants are repainted, list entries tied to it are pruned, and lastSelectedObject
    /// is chosen again.
    /// </summary>
    public virtual void deselectObject(Transform theGameObjectTransform)
    {
        // restore textures when deselecting alt textures:

        if(selectedTex != null)
        {
            savedMat.mainTexture = selectedTex;
            savedMat = null;
            selectedTex = null;
        }

        GameObject theGameObject = getParent(theGameObjectTransform.gameObject);
    	Transform obj = theGameObject.transform;

        float savedAlpha = 0f;

        if( obj.renderer != null )
        {
            foreach(Material mat in obj.renderer.materials)
            {
                savedAlpha = mat.color.a;
                mat.color = mat.GetColor("_OrigColor");

                if (obj.tag == "transObject")
                {
                    mat.SetColor("_Emission", emissiveDefaultColor);   // if transparent object, use default emissive color
                }
                else
                {
                    mat.SetColor("_Emission", emissiveOffColor);      // else no emissive color
                }

                Color color1 = mat.color;
                color1.a = savedAlpha;
                mat.color = color1;
            }
        }
        else
        {
            // A renderer-less group has its descendants repainted and their hash entries zeroed.
            deselectChildren(obj);
        }

        GameObject savedObject = null;
        for(int i = 0; i < selectedObjects.Count; i++)
        {
            if(selectedObjects[i].GetType() == typeof(GameObject))
            {
                savedObject = selectedObjects[i];
            }
            else if( ((object)selectedObjects[i] as Transform).gameObject != null )
            {
                savedObject = ((object)selectedObjects[i] as Transform).gameObject;
            }

            // Removes the object and every entry that isAncestor links to obj. The i-- keeps the
            // index on the element that slid into slot i: removing index 1 of [A,B,C] leaves i at
            // 1 for C on the next pass.
            if(savedObject == obj.gameObject || utilityFunctionsReference.isAncestor(savedObject.transform, obj))
            {
                selectedObjects.RemoveAt(i);
                i--;
            }
        }

        // Only obj's own hash entry is zeroed here; its descendants were zeroed by
        // deselectChildren when obj had no renderer.
        timelineManagerFunctionsReference.selectionHash[obj.GetInstanceID()] = 0;

        int selectedCount = selectedObjects.Count;

        // Walks back from the end to the last entry with a renderer. For [A(renderer), G(none)],
        // it starts at G, moves to index 1 and stops at A. If none has one, the loop ends at index
        // 0 and the check below clears the field.
        if( selectedCount >= 1 ) {
            lastSelectedObject = selectedObjects[selectedCount-1];
            while( !lastSelectedObject.renderer && (selectedCount >= 1) ) {
                    selectedCount--;
                    lastSelectedObject = selectedObjects[selectedCount];
                }
        }

        if( selectedObjects.Count == 0 || lastSelectedObject.renderer == null) {
            lastSelectedObject = null;
        }
    }

    /// <summary>
    /// Like deselectObject, but found by numeric ID through gamObjHash. It does not restore the alt
    /// texture or touch selectionHash.
    /// </summary>
    public virtual void deselectObjectByID(string inValue)
    {
        int objID;

        objID = int.Parse(inValue);

        GameObject parent = (GameObject) xmlFunctionsReference.gamObjHash[objID];


        GameObject parent2 = getParent( parent );
        // Here the duplicate is looked up with the text after "~" as a string key, whereas
        // selectObjectByID uses the int ID.
        string truncatedGroupID = getObjectIDFromName( parent2.name );

        GameObject parent3 = null;
        parent3 = (GameObject)mainScriptReference.duplicateObjects[truncatedGroupID];

        bool realObjExists = true;

    	// The duplicate is used only when its renderer is enabled, as in selectObjectByID.
    	if(parent3 != null && parent3.transform.renderer.enabled == realObjExists)
        {
            parent2 = parent3;
        }


    	if( parent2.renderer) {
            foreach(Material mat in parent2.renderer.materials)
            {
                float savedAlpha = mat.color.a;
                mat.color = mat.GetColor("_OrigColor");

                if (parent2.tag == "transObject")
                {
                    mat.SetColor("_Emission", emissiveDefaultColor);   // if transparent object, use default emissive color
                }
                else
                {
                    mat.SetColor("_Emission", emissiveOffColor);      // else no emissive color
                }

                Color color1 = mat.color;
                color1.a = savedAlpha;
                mat.color = color1;
            }
        }
        else {
            deselectChildren(parent2.transform);
        }


        GameObject indexedObj;

        for( int i = 0; i < selectedObjects.Count; i++ )
        {
          	indexedObj = null;
            if(selectedObjects[i].GetType() == typeof(GameObject))
            {
                indexedObj = selectedObjects[i];
            }
            else if( ((object)selectedObjects[i] as Transform).gameObject != null )
            {
                indexedObj = ((object)selectedObjects[i] as Transform).gameObject;
            }

            // Same pruning as deselectObject: the object and entries that isAncestor links to it
            // are removed, and i-- rechecks the shifted slot.
            if( indexedObj == parent2 || utilityFunctionsReference.isAncestor(indexedObj.transform, parent2.transform) ) {
                selectedObjects.RemoveAt(i);
                i--;
            }
        }

        // Picks the newest remaining entry with a renderer, as in deselectObject.
        int selectedCount = selectedObjects.Count;

        if( selectedCount >= 1 ) {
            lastSelectedObject = selectedObjects[selectedCount-1];
            while( !lastSelectedObject.renderer && (selectedCount >= 1) ) {
                    selectedCount--;
                    lastSelectedObject = selectedObjects[selectedCount];
                }
        }

        if( selectedObjects.Count == 0 || lastSelectedObject.renderer == null ) {
            lastSelectedObject = null;
        }
    }

    /// <summary>
    /// Toggles a whole group. If obj is already listed, the camera is not animating and this is not
    /// a double-click, the group is deselected. Otherwise, without double-click or shift, the old
    /// selection and hash are cleared first. obj and all its descendants are then marked 1 in
    /// selectionHash and its descendants are lit. obj's own materials are not painted here, only
    /// its children's.
    /// </summary>
    public virtual void selectParent(Transform obj, bool skipChopped)
    {
        bool reSelect = false;

        // Chopped roots are ignored when skipChopped is true, matching selectObject.
        if (obj.name.IndexOf("@") > 0)
        {
            if (skipChopped == true)
            {
               return;
            }
        }

        for (int i = 0; i < selectedObjects.Count; i++)
        {
            if(selectedObjects[i] == obj.gameObject)
                reSelect = true;
        }

        if( reSelect == true && cameraFunctionsReference.animating == false && mainScriptReference.dblClick == false) {
            deselectObject(obj);
        }
        else
        {
            if (mainScriptReference.dblClick == false && mainScriptReference.shiftDown == false)
            {
                deselectAll("placeholder");

                // A new Hashtable replaces the old one, so entries from the previous selection do
                // not linger.
                timelineManagerFunctionsReference.selectionHash = null;
                timelineManagerFunctionsReference.selectionHash = new Hashtable();
            }

            selectedObjects.Add(obj.gameObject);
            timelineManagerFunctionsReference.selectionHash[obj.transform.GetInstanceID()] = 1;

            addChildrenToHash(obj.transform);

            highlightChildren(obj.transform, skipChopped);

            lastSelectedObject = obj.gameObject;
        }
    }

    /// <summary>
    /// Depth-first, marks every descendant of obj with 1, including "@" children that
    /// highlightChildren may skip.
    /// </summary>
    public virtual void addChildrenToHash(Transform obj)
    {
        Transform child;

        foreach (Transform curChild in obj)
        {
            child = curChild;
            timelineManagerFunctionsReference.selectionHash[child.GetInstanceID()] = 1;

            if (child.childCount != 0)
            {
                addChildrenToHash(child);
            }
        }
    }



    public virtual void bubbleSelect(Transform obj)
    {
    }



    /// <summary>
    /// Handles a click or tap. GUI touches and multi-touch gestures are ignored. The hit object is
    /// found through the colour hash for the current key, and then the code deselects, selects it
    /// alone, or selects its group when pDown is set.
    /// </summary>
    public virtual void selectEvent()
    {
        if (guiMenuReference.Touch(false) || mobileControlFunctionsReference.totalTouches >= 2)
        {
            return;
        }

        bool frontalException = true;

        if (referenceManager.guiMenu().frontalSinusException == frontalException)
        {
            referenceManager.guiMenu().frontalSinusException = false;
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, base#~001096_001"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, frontal crest#~001096_002"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, frontal eminences#~001096_003"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, glabella#~001096_004"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, superciliary arches#~001096_005"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, supra-orbital margins#~001096_006"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, supra-orbital notches#~001096_007"));
            referenceManager.visibilityFunctions().showObject(GameObject.Find("Frontal, zygomatic processes#~001096_008"));

        }

        GameObject tempObj2 = null;
        GameObject tempObj = null;

        if (referenceManager.animationMan().animationModeIsOn())
        {
            // Each mode keeps its own colour table, keyed by the same current key.
            tempObj2 = (GameObject)referenceManager.animationMan().colorsHash[keyboardMouseFunctionsReference.currentKey];
            tempObj = tempObj2;
        }
        else
        {
            tempObj2 = (GameObject)mainScriptReference.colorHash[keyboardMouseFunctionsReference.currentKey];
            tempObj = tempObj2;
        }

        GameObject parent3 = tempObj;

        if(tempObj != null) {
            string name = tempObj.transform.name;
            int count = 0;
            // Each leading "^" means one level up: "^^Part" gives count 2, so tempObj becomes the
            // grandparent. The climb stops early at a root. tempObj2 keeps the object actually
            // hit.
            while(name.IndexOf("^")==0) {
                count++;
                name = name.Substring(1);
            }
            while(count > 0 && tempObj.transform.parent) {
                parent3 = tempObj.transform.parent.gameObject;
                tempObj = tempObj.transform.parent.gameObject;
                count--;
            }
        }

        float savedAlpha = 0f;

        // Clicks over the GUI, joystick or wheel only clear mouseDownOnBody.
        if (!mainScriptReference.mouseClickOverGUI && !guiFunctionsReference.joystickClicked && !guiFunctionsReference.wheelClicked)
        {
            if (tempObj2 != null)
            {
                GameObject gO = tempObj2;

                // Group selection applies only when no "^" climb happened. If the
                // great-grandparent is "Body", the grandparent is selected: for
                // Body/System/Group/Part, System is selected. Otherwise the direct parent is
                // selected. This assumes three ancestors exist.
                if (mainScriptReference.pDown == true && parent3 == tempObj2)
                {
                    if (gO.transform.parent.parent.parent.name == "Body")
                    {
                        selectParent(gO.transform.parent.parent, true);
                    }
                    else
                    {
                        selectParent(gO.transform.parent, true);
                    }
                }
                else if (gO.renderer)
                {
                    // Both colours get alpha 1 so only RGB is compared. Any non-black emission on
                    // the hit object counts as already selected, because deselection always sets
                    // black.
                    Color renderColor = new Color(0f, 0f, 0f, 0f);
                    renderColor.a = 1;
                    Color currentColor = gO.renderer.material.GetColor("_Emission");
                    currentColor.a = 1;

                    if (currentColor != renderColor && selectionOverride == false)
                    {
                        // Shift removes just this object; a plain click on a selected object
                        // clears everything.
                        if (mainScriptReference.shiftDown)
                        {
                            deselectObject(gO.transform);
                        }
                        else
                        {
                            deselectAll("placeholder");

                            timelineManagerFunctionsReference.selectionHash = null;
                            timelineManagerFunctionsReference.selectionHash = new Hashtable();
                        }
                    }
                    else
                    {
                        if( selectedObjects.Count > 0 && mainScriptReference.shiftDown == false)
                        {
                            deselectAll("placeholder");

                            timelineManagerFunctionsReference.selectionHash = null;
                            timelineManagerFunctionsReference.selectionHash = new Hashtable();
                        }

                        // The emission test reads the object hit, but selection is applied to the
                        // object reached by the "^" climb.
                        lastSelectedObject = tempObj;					// select the resolved parent object
                        mainScriptReference.rightMouseDownSavePosition = true;

                        Transform mysteryOBJ = null;
                        mysteryOBJ = lastSelectedObject.transform;

                        selectObject(lastSelectedObject, true);

                        timelineManagerFunctionsReference.selectionHash[mysteryOBJ.transform.GetInstanceID()] = 1;

                        // A resolved object with "@" past its first character, or a parent with
                        // "@" anywhere in its name, makes the menu scroll its definition.
                        if (mysteryOBJ.name.IndexOf("@") > 0 || mysteryOBJ.parent.name.IndexOf("@") >= 0)
                        {
                            guiMenuReference.forceDefinitionScroll = true;
                        }
                    }
                }
            }
            else
            {
                // Clicking empty space keeps the selection while shift is held, but selectionHash
                // is reset either way.
                if (mainScriptReference.shiftDown == false)
                {
                    deselectAll("placeholder");
                }
                mainScriptReference.mouseDownOnBody = false;

                timelineManagerFunctionsReference.selectionHash = null;
                timelineManagerFunctionsReference.selectionHash = new Hashtable();
            }
        }
        else
        {
            mainScriptReference.mouseDownOnBody = false;
        }

    }

    /// <summary>
    /// Variant of selectEvent that always reads mainScriptReference.colorHash and skips the touch
    /// and frontal checks. It judges an object as selected by comparing its material colour with
    /// "_OrigColor", using the current alpha, instead of checking emission.
    /// </summary>
    public virtual void selectEventOldSiblings()
    {
        GameObject tempObj2 = null;
        GameObject tempObj = null;

        tempObj2 = (GameObject)mainScriptReference.colorHash[keyboardMouseFunctionsReference.currentKey];
        tempObj = tempObj2;

        GameObject parent3 = tempObj;

        if(tempObj != null) {
            string name = tempObj.transform.name;
            int count = 0;
            while(name.IndexOf("^")==0) {
                count++;
                name = name.Substring(1);
            }
            while(count > 0 && tempObj.transform.parent) {
                parent3 = tempObj.transform.parent.gameObject;
                tempObj = tempObj.transform.parent.gameObject;
                count--;
            }
        }


        Color savedColor;
        float alphaSave = 0f;

        // This path runs when the "^" climb moved to an ancestor; parent3 is the group being
        // toggled.
        if( parent3 != tempObj2 )
        {
            savedColor = tempObj2.renderer.material.GetColor("_OrigColor");

            // Alpha comes from the current colour, so only an RGB difference counts as
            // highlighted.
            savedColor.a = tempObj2.renderer.material.color.a;				// maintaining original alpha from COLLADA file

            if( tempObj2.renderer.material.color != savedColor ) {
                if(mainScriptReference.shiftDown)
                    deselectObject(parent3.transform);
                else
                    deselectAll("placeholder");
            }
            else
            {
                if( selectedObjects.Count > 0 && mainScriptReference.shiftDown == false)
                    deselectAll("placeholder");
                // bubbleSelect has an empty body, so this call changes nothing.
                if (parent3.transform.childCount > 0)
                    bubbleSelect(parent3.transform);
            }
        }
        else
        {
            if (!mainScriptReference.mouseClickOverGUI && !guiFunctionsReference.joystickClicked && !guiFunctionsReference.wheelClicked)
            {
                if (tempObj2 != null)
                {
                    GameObject gO = tempObj2;
                    // With pDown set, the parent or grandparent group is chosen by the same "Body"
                    // rule as in selectEvent.
                    if (mainScriptReference.pDown == true)
                    {
                        if (gO.transform.parent.parent.parent.name == "Body")
                        {
                         selectParent(gO.transform.parent.parent, true);
                        }
                        else
                        {
                         selectParent(gO.transform.parent, true);
                        }
                    }
                    else
                    {
                        savedColor = gO.renderer.material.GetColor("_OrigColor");

                        savedColor.a = gO.renderer.material.color.a;

                        if( gO.renderer.material.color != savedColor ) {
                            if(mainScriptReference.shiftDown)
                                deselectObject(gO.transform);
                            else
                                deselectAll("placeholder");
                        }
                        else
                        {
                            if( selectedObjects.Count > 0 && mainScriptReference.shiftDown == false)
                                deselectAll("placeholder");

                            lastSelectedObject = gO;

                            // Listed here before selectObject, which adds the same object to
                            // selectedObjects again.
                            selectedObjects.Add(lastSelectedObject);


                            mainScriptReference.rightMouseDownSavePosition = true;
                            selectObject(gO, true);
                        }
                    }
                }
                else
                {
                    // As in selectEvent, shift keeps the selection when empty space is clicked.
                    if( mainScriptReference.shiftDown == false)
                        deselectAll("placeholder");

                    mainScriptReference.mouseDownOnBody = false;
                }
            }
            else
            {
                mainScriptReference.mouseDownOnBody = false;
            }
        }


    }


}
