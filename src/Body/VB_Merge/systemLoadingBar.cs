/*
 * Parses several XML text resources into lookup tables kept on this component and on the guiMenu
 * component of the "Body" object, then drives a time-based progress display while a scene loads
 * asynchronously. Awake finds the sibling components on "Body" and runs the readers in turn. Start
 * fills guiMenu's quickview lists. FixedUpdate polls the PlayerPrefs key "_load_content" and, when
 * it equals CHOPPED_SKELETON_WITH_LIGAMENTS, resets view state and records the scene to load.
 * Update then starts the load once the public initialized flag is true and reports a percentage
 * and message until loading ends.
 */
using Boo.Lang.Runtime;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class systemLoadingBar : MonoBehaviour
{
    private TimelineManagerFunctions timelineManagerFunctionsReference;

    private CannedAnimationFunctions cannedAnimationFunctionsReference;

    private GUIFunctions guiFunctionsReference;

    private LoadingFunctions loadingFunctionsReference;

    private Main_VB mainScriptReference;

    private guiMenu guiMenuReference;

    /// <summary>
    /// Handle returned by LoadLevelAsync; Update polls its isDone flag.
    /// </summary>
    private AsyncOperation async;

    /// <summary>
    /// False until Update issues the async load; FixedUpdate clears it so a newly chosen scene gets
    /// its own load call.
    /// </summary>
    private bool startLoad;

    public bool initialized;

    /// <summary>
    /// Fraction of totalInitTime elapsed since startInitTime, clamped to 1. It depends on time, not
    /// on real load progress.
    /// </summary>
    private float levelProgress;

    /// <summary>
    /// Stays empty until FixedUpdate chooses a scene, and Update does nothing while it is empty.
    /// Comparing it with sceneToLoad keeps FixedUpdate from triggering the same scene twice.
    /// </summary>
    private string loadScene;

    /// <summary>
    /// Last value read from PlayerPrefs "_load_content"; -1 means no request is pending.
    /// </summary>
    private int loadContent;

    private int moviePlayerClosed;

    private int lastOrientation = -1;

    private AudioClip newClip;

    private float startInitTime;

    /// <summary>
    /// Seconds that map to 100 percent. For example, 11 seconds after the start gives 11 / 22 =
    /// 0.5, or 50.
    /// </summary>
    private float totalInitTime = 22f;

    private float lastTime;

    /// <summary>
    /// Makes sure the completion step in Update runs only once per load.
    /// </summary>
    private bool finishedLoading;

    private bool newScene;

    private bool skippedLoad;

    public bool loadedFirstScene;

    private string sceneToLoad = "full_body";

    /// <summary>
    /// Maps each name in a definitions element's pipe-separated objs attribute to that element's
    /// text, with [br] turned into newlines.
    /// </summary>
    public Hashtable definitionsHash;

    /// <summary>
    /// Table id to TableDataObject, whose records are kept sorted by name.
    /// </summary>
    public Hashtable tableDataHash;

    /// <summary>
    /// Section to an inner Hashtable of target to List&lt;linkObject&gt;. readLinkData creates it
    /// lazily, so it stays null if linkdata is missing or has no section elements.
    /// </summary>
    public Hashtable linkHash;

    /// <summary>
    /// Shared reader that readIndex, readGallery and readQuickviews each replace in turn.
    /// </summary>
    private XmlTextReader textReader;

    /// <summary>
    /// Status text and 0–100 value that Update writes while a scene loads.
    /// </summary>
    public string guiTextMessage;

    public float percentage;

    /// <summary>
    /// The "_load_content" value that triggers a load in FixedUpdate. Its default is 0.
    /// </summary>
    public int CHOPPED_SKELETON_WITH_LIGAMENTS;

    public virtual void Awake()
    {
        // Raised while the scene streams in; Update lowers it back to Low once loading is
        // complete.
        Application.backgroundLoadingPriority = ThreadPriority.High;
        if (Screen.width < 1024)
        {
            sceneToLoad = "full_body";
        }
        guiTextMessage = "Loading...";
        percentage = 0;
        definitionsHash = new Hashtable();
        tableDataHash = new Hashtable();
        // Writes 0 and reads it back, so loadContent starts at 0. If
        // CHOPPED_SKELETON_WITH_LIGAMENTS is left at its default of 0, the first FixedUpdate
        // starts the scene load.
        PlayerPrefs.SetInt("_load_content", 0);
        loadContent = PlayerPrefs.GetInt("_load_content");
        if (RuntimeServices.EqualityOperator(loadContent, null))
        {
            loadContent = -1;
        }
        loadScene = string.Empty;
        GameObject bodyObject = null;
        // A "Body" object must exist, or the GetComponent calls below throw
        // NullReferenceException. Each lookup yields null if that component is absent.
        bodyObject = GameObject.Find("Body");
        timelineManagerFunctionsReference = (TimelineManagerFunctions) bodyObject.GetComponent("TimelineManagerFunctions");
        cannedAnimationFunctionsReference = (CannedAnimationFunctions) bodyObject.GetComponent("CannedAnimationFunctions");
        mainScriptReference = (Main_VB) bodyObject.GetComponent("Main_VB");
        guiFunctionsReference = (GUIFunctions) bodyObject.GetComponent("GUIFunctions");
        loadingFunctionsReference = (LoadingFunctions) bodyObject.GetComponent("LoadingFunctions");
        guiMenuReference = (guiMenu) bodyObject.GetComponent("guiMenu");
        TextAsset textAsset = Resources.Load("definitions") as TextAsset;
        string id = string.Empty;
        string objsAttribute = string.Empty;
        string contents = string.Empty;
        int i = 0;
        if (textAsset != null)
        {
            XmlTextReader reader = new XmlTextReader(new StringReader(textAsset.text));
            // With no resolver, external entities and DTDs are never fetched while parsing.
            reader.XmlResolver = null;
            while (reader.Read())
            {
                XmlNodeType nType = reader.NodeType;
                if (nType == XmlNodeType.Element)
                {
                    id = reader.GetAttribute("id");
                    objsAttribute = reader.GetAttribute("objs");
                    // Elements without objs are skipped. The extra Read moves to the node after
                    // the element start, expected to be its text. For example, objs="a|b" with
                    // text "x[br]y" sets both "a" and "b" to "x\ny", and a later duplicate name
                    // overwrites an earlier one.
                    if (objsAttribute != null && reader.Read())
                    {
                        contents = reader.Value;
                        char splitChar = "|"[0];
                        string[] objs = objsAttribute.Split(new char[]{splitChar});
                        for (i = 0; i < objs.Length; i++)
                        {
                            definitionsHash[objs[i]] = contents.Replace("[br]", "\n");
                        }
                    }
                }
            }
        }
        // The readers write into guiMenuReference, so they must run after the component lookups
        // above. readLinkData must also run before getLinks or linkExists are used.
        readColorData();
        readBoneData();
        readLinkData();
        readTableData();
        readGallery();
        readIndex();
        finishedLoading = false;
        textAsset = null;
    }

    public virtual List<linkObject> getLinks(string section, string target)
    {
        // Throws NullReferenceException if linkHash is null or the section is unknown, and returns
        // null for an unknown target. Call linkExists first.
        return (linkHash[section] as Hashtable)[target] as List<linkObject>;
    }

    public virtual bool linkExists(string section, string target)
    {
        // The section check short-circuits before the inner lookup. It still throws if linkHash
        // was never created.
        return RuntimeServices.ToBool(linkHash.ContainsKey(section)) && RuntimeServices.ToBool((linkHash[section] as Hashtable).ContainsKey(target));
    }

    public virtual TableDataObject getTableData(string id)
    {
        // Returns null for an unknown id, because the Hashtable indexer and the as cast both give
        // null.
        return tableDataHash[id] as TableDataObject;
    }

    /// <summary>
    /// Linear scan of one table's records. The first record whose ID matches is returned. record is
    /// reset to null after each miss, so null comes back when the table or ID is missing.
    /// </summary>
    public virtual TableDataRecord getTableRecord(string oid, string id)
    {
        TableDataObject inter = tableDataHash[oid] as TableDataObject;
        TableDataRecord record = null;
        if (!RuntimeServices.EqualityOperator(inter, null) && !RuntimeServices.EqualityOperator(inter.tableData, null))
        {
            IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(inter.tableData);
            while (enumerator.MoveNext())
            {
                object item = enumerator.Current;
                record = (TableDataRecord) RuntimeServices.Coerce(item, typeof(TableDataRecord));
                if (RuntimeServices.EqualityOperator(record.ID, id))
                {
                    break;
                }
                record = null;
            }
        }
        return record;
    }

    public virtual void readIndex()
    {
        // Replaces the index list on every call. Each element with a name attribute adds one
        // entry, and missing type, section and target become empty strings.
        guiMenuReference.index = new List<indexAsset>();
        TextAsset textAsset = Resources.Load("indexdata") as TextAsset;
        string name = string.Empty;
        string type = string.Empty;
        string section = string.Empty;
        string target = string.Empty;
        string xmlType = string.Empty;
        if (textAsset != null)
        {
            textReader = new XmlTextReader(new StringReader(textAsset.text));
            textReader.XmlResolver = null;
            while (textReader.Read())
            {
                XmlNodeType nType = textReader.NodeType;
                if (nType == XmlNodeType.Element)
                {
                    name = textReader.GetAttribute("name");
                    type = textReader.GetAttribute("type");
                    section = textReader.GetAttribute("section");
                    target = textReader.GetAttribute("target");
                    xmlType = textReader.LocalName;
                    if ((type == null || type == string.Empty))
                    {
                        type = string.Empty;
                    }
                    if ((section == null || section == string.Empty))
                    {
                        section = string.Empty;
                    }
                    if ((target == null || target == string.Empty))
                    {
                        target = string.Empty;
                    }
                    // The extra Read consumes the node after the element start. The parent flag is
                    // true only for elements whose local name is "parent".
                    if (name != null && textReader.Read())
                    {
                        guiMenuReference.index.Add(new indexAsset(name, type, section, target, xmlType == "parent"));
                    }
                }
            }
        }
        textAsset = null;
    }

    public virtual void readGallery()
    {
        // Both lists are replaced. Elements whose type is "movie" go to galleryMovies with empty
        // text. Every other element with a short attribute, including one with no type, goes to
        // galleryImages with its text attribute.
        guiMenuReference.galleryImages = new List<galleryAsset>();
        guiMenuReference.galleryMovies = new List<galleryAsset>();
        TextAsset textAsset = Resources.Load("gallery") as TextAsset;
        string shortName = string.Empty;
        string fullName = string.Empty;
        string type = string.Empty;
        string fileAttr = string.Empty;
        string textAttr = string.Empty;
        if (textAsset != null)
        {
            textReader = new XmlTextReader(new StringReader(textAsset.text));
            textReader.XmlResolver = null;
            while (textReader.Read())
            {
                XmlNodeType nType = textReader.NodeType;
                if (nType == XmlNodeType.Element)
                {
                    shortName = textReader.GetAttribute("short");
                    fullName = textReader.GetAttribute("full");
                    fileAttr = textReader.GetAttribute("file");
                    type = textReader.GetAttribute("type");
                    textAttr = textReader.GetAttribute("text");
                    if (shortName != null && textReader.Read())
                    {
                        if (type == "movie")
                        {
                            guiMenuReference.galleryMovies.Add(new galleryAsset(fullName, shortName, type, fileAttr, string.Empty));
                        }
                        else
                        {
                            guiMenuReference.galleryImages.Add(new galleryAsset(fullName, shortName, type, fileAttr, textAttr));
                        }
                    }
                }
            }
        }
        textAsset = null;
    }

    public virtual void readBoneData()
    {
        TextAsset textAsset = Resources.Load("bonedata") as TextAsset;
        // Replaced on each call. Only elements with a non-empty name become entries; the other
        // attributes may be null.
        guiMenuReference.studyByBoneList = new List<BoneDataObject>();
        if (textAsset != null)
        {
            XmlTextReader reader = new XmlTextReader(new StringReader(textAsset.text));
            reader.XmlResolver = null;
            while (reader.Read())
            if (reader.NodeType == XmlNodeType.Element)
            {
                string name = reader.GetAttribute("name");
                string skeleton = reader.GetAttribute("skeleton");
                string landmark = reader.GetAttribute("landmark");
                string joint = reader.GetAttribute("joint");
                string section = reader.GetAttribute("section");
                if (name != null && name != string.Empty)
                {
                    BoneDataObject bonedata = new BoneDataObject(name, skeleton, landmark, joint, section);
                    guiMenuReference.studyByBoneList.Add(bonedata);
                }
            }
        }
        textAsset = null;
    }

    public virtual void readColorData()
    {
        TextAsset textAsset = Resources.Load("colordata") as TextAsset;
        string id = null;
        float red = 0;
        float green = 0;
        float blue = 0;
        guiMenuReference.landmarkColorHash = new Hashtable();
        if (textAsset != null)
        {
            XmlTextReader reader = new XmlTextReader(new StringReader(textAsset.text));
            reader.XmlResolver = null;
            while (reader.Read())
            if (reader.NodeType == XmlNodeType.Element)
            {
                id = reader.GetAttribute("id");
                // A missing or empty channel counts as 0, and each value is divided by 255. For
                // example, r="255" g="128" b="" gives Color(1, 0.502, 0).
                red = !(reader.GetAttribute("r") != null && reader.GetAttribute("r") != string.Empty) ? 0 : UnityBuiltins.parseFloat(reader.GetAttribute("r"));
                red = red / 255f;
                green = !(reader.GetAttribute("g") != null && reader.GetAttribute("g") != string.Empty) ? 0 : UnityBuiltins.parseFloat(reader.GetAttribute("g"));
                green = green / 255f;
                blue = !(reader.GetAttribute("b") != null && reader.GetAttribute("b") != string.Empty) ? 0 : UnityBuiltins.parseFloat(reader.GetAttribute("b"));
                blue = blue / 255f;
                if (id != null && id != string.Empty)
                {
                    // Hashtable.Add throws ArgumentException if the same id appears twice.
                    guiMenuReference.landmarkColorHash.Add(id, new Color(red, green, blue));
                }
            }
        }
        textAsset = null;
    }

    public virtual void readLinkData()
    {
        TextAsset textAsset = Resources.Load("linkdata") as TextAsset;
        string section = null;
        string tarAttr = string.Empty;
        linkObject myLink = null;
        List<linkObject> myLinkList = null;
        if (textAsset != null)
        {
            XmlTextReader reader = new XmlTextReader(new StringReader(textAsset.text));
            reader.XmlResolver = null;
            while (reader.Read())
            if (reader.NodeType == XmlNodeType.Element)
            {
                // Every element is examined. Only those with a section attribute produce an entry,
                // each with a fresh list.
                section = reader.GetAttribute("section");
                tarAttr = reader.GetAttribute("target");
                myLinkList = new List<linkObject>();
                if (section != null)
                {
                    // The first pass jumps to the first link descendant. After that, every
                    // remaining element in the subtree is added, whatever its name. Reading the
                    // subtree consumes those children, so the outer loop carries on after them.
                    // With no link descendant, an empty list is stored.
                    XmlReader childReader = reader.ReadSubtree();
                    bool firstRead = true;
                    while (!firstRead ? childReader.Read() : childReader.ReadToDescendant("link"))
                    {
                        firstRead = false;
                        if (childReader.NodeType == XmlNodeType.Element)
                        {
                            myLink = new linkObject();
                            myLink.target = childReader.GetAttribute("target");
                            myLink.section = childReader.GetAttribute("section");
                            myLinkList.Add(myLink);
                        }
                    }
                    if (RuntimeServices.EqualityOperator(linkHash, null))
                    {
                        linkHash = new Hashtable();
                    }
                    // The inner Add below throws if a section/target pair repeats, or if the
                    // target attribute is missing, since Hashtable keys cannot be null.
                    if (!linkHash.ContainsKey(section))
                    {
                        linkHash.Add(section, new Hashtable());
                    }
                    (linkHash[section] as Hashtable).Add(tarAttr, myLinkList);
                }
            }
        }
        textAsset = null;
    }

    public virtual void readTableData()
    {
        TextAsset textAsset = Resources.Load("tabledata") as TextAsset;
        string id = null;
        float red = 0;
        float green = 0;
        float blue = 0;
        TableDataRecord record = null;
        TableDataObject tableDataList = null;
        if (textAsset != null)
        {
            XmlTextReader reader = new XmlTextReader(new StringReader(textAsset.text));
            reader.XmlResolver = null;
            while (reader.Read())
            if (reader.NodeType == XmlNodeType.Element)
            {
                // One TableDataObject is built per element that has an id. Its node descendants
                // become records, read through a subtree reader the same way readLinkData reads
                // link elements.
                id = null;
                tableDataList = new TableDataObject();
                tableDataList.tableData = new List<TableDataRecord>();
                tableDataList.text = reader.GetAttribute("text");
                tableDataList.name = reader.GetAttribute("name");
                id = reader.GetAttribute("id");
                if (id != null)
                {
                    XmlReader childReader = reader.ReadSubtree();
                    bool firstRead = true;
                    while (!firstRead ? childReader.Read() : childReader.ReadToDescendant("node"))
                    {
                        firstRead = false;
                        if (childReader.NodeType == XmlNodeType.Element)
                        {
                            // Color channels are parsed as given and passed to Color without
                            // dividing by 255, unlike readColorData. Missing values are 0.
                            red = !(childReader.GetAttribute("red") != null && childReader.GetAttribute("red") != string.Empty) ? 0 : UnityBuiltins.parseFloat(childReader.GetAttribute("red"));
                            green = !(childReader.GetAttribute("green") != null && childReader.GetAttribute("green") != string.Empty) ? 0 : UnityBuiltins.parseFloat(childReader.GetAttribute("green"));
                            blue = !(childReader.GetAttribute("blue") != null && childReader.GetAttribute("blue") != string.Empty) ? 0 : UnityBuiltins.parseFloat(childReader.GetAttribute("blue"));
                            float anglex = 0;
                            float angley = 0;
                            if (childReader.GetAttribute("anglex") != null && childReader.GetAttribute("anglex") != string.Empty)
                            {
                                anglex = UnityBuiltins.parseFloat(childReader.GetAttribute("anglex"));
                            }
                            if (childReader.GetAttribute("angley") != null && childReader.GetAttribute("angley") != string.Empty)
                            {
                                angley = UnityBuiltins.parseFloat(childReader.GetAttribute("angley"));
                            }
                            record = new TableDataRecord();
                            record.name = childReader.GetAttribute("name");
                            record.ID = childReader.GetAttribute("id");
                            // A node without a text attribute throws NullReferenceException here.
                            record.text = childReader.GetAttribute("text").Replace("[br]", "\n");
                            record.anglex = anglex;
                            record.angley = angley;
                            record.color = new Color(red, green, blue);
                            // Insertion keeps the list sorted by lower-cased name. i counts the
                            // leading records that compare before the new name. For example, with
                            // [arm, leg], "hip" passes arm and stops at leg, so i is 1 and the
                            // result is [arm, hip, leg]. Equal names go in front of existing ones.
                            if (tableDataList.tableData.Count > 0)
                            {
                                int i = 0;
                                TableDataRecord other;
                                IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(tableDataList.tableData);
                                while (enumerator.MoveNext())
                                {
                                    object item = enumerator.Current;
                                    other = (TableDataRecord) RuntimeServices.Coerce(item, typeof(TableDataRecord));
                                    if (string.Compare(record.name.ToLower(), other.name.ToLower()) > 0)
                                    {
                                        i++;
                                    }
                                    else
                                    {
                                        break;
                                    }
                                }
                                tableDataList.tableData.Insert(i, record);
                            }
                            else
                            {
                                tableDataList.tableData.Add(record);
                            }
                        }
                    }
                    // The indexer overwrites an earlier table that has the same id.
                    tableDataHash[id] = tableDataList;
                }
            }
        }
        textAsset = null;
    }

    public virtual void Start()
    {
        // Runs after every Awake, so guiMenuReference is already set. Each file's list is stored
        // in guiMenu's viewHash under the same name, and viewHash must already exist.
        readQuickviews("skull");
        readQuickviews("thoracic-cage");
        readQuickviews("upper-limb");
        readQuickviews("vertebral-column");
        readQuickviews("lower-limb");
        readQuickviews("cross-section");
        readQuickviews("joints");
    }

    public virtual void readQuickviews(string fileName)
    {
        TextAsset textAsset = Resources.Load("quickviews/" + fileName) as TextAsset;
        string shortName = string.Empty;
        string fullName = string.Empty;
        string iconName = string.Empty;
        string sizeName = string.Empty;
        string systemName = string.Empty;
        // Defaults are reset for every element so values don't carry over between entries.
        bool showName = true;
        bool exceptionName = false;
        List<quickviewsObject> myQuickviews = new List<quickviewsObject>();
        if (textAsset != null)
        {
            textReader = new XmlTextReader(new StringReader(textAsset.text));
            textReader.XmlResolver = null;
            while (textReader.Read())
            {
                XmlNodeType nType = textReader.NodeType;
                if (nType == XmlNodeType.Element)
                {
                    shortName = textReader.GetAttribute("short");
                    fullName = textReader.GetAttribute("full");
                    sizeName = textReader.GetAttribute("size");
                    systemName = textReader.GetAttribute("system");
                    showName = true;
                    exceptionName = false;
                    // Only the exact string "true" yields true; "True" or "yes" give false.
                    if (textReader.GetAttribute("show") != null && textReader.GetAttribute("show") != string.Empty)
                    {
                        showName = textReader.GetAttribute("show") == "true";
                    }
                    if (textReader.GetAttribute("exception") != null && textReader.GetAttribute("exception") != string.Empty)
                    {
                        exceptionName = textReader.GetAttribute("exception") == "true";
                    }
                    // A missing size falls back to "801" before being parsed as a float.
                    if ((sizeName == null || sizeName == string.Empty))
                    {
                        sizeName = "801";
                    }
                    if (shortName != null && textReader.Read())
                    {
                        // The icon name is the value of the node that follows the element start,
                        // normally its text.
                        iconName = textReader.Value;
                        myQuickviews.Add(new quickviewsObject(iconName, shortName, fullName, UnityBuiltins.parseFloat(sizeName), systemName, showName, exceptionName));
                    }
                }
            }
        }
        // Stored even when the resource is missing, so the key then maps to an empty list.
        guiMenuReference.viewHash[fileName] = myQuickviews;
        textAsset = null;
    }

    public virtual void FixedUpdate()
    {
        // Polled every physics step. A request is handled once because the key is set to -1 right
        // after.
        loadContent = PlayerPrefs.GetInt("_load_content");
        if (loadContent != -1 && loadContent == CHOPPED_SKELETON_WITH_LIGAMENTS && loadScene != sceneToLoad)
        {
            PlayerPrefs.SetInt("_load_content", -1);
            loadScene = sceneToLoad;
            startLoad = false;
            // Frees unused assets and memory before the new scene loads.
            Resources.UnloadUnusedAssets();
            GC.Collect();
            // Marks the start of the time-based progress that Update measures.
            lastTime = Time.time;
            startInitTime = lastTime;
            finishedLoading = false;
            guiMenuReference.genderChanged = true;
            mainScriptReference.gender = "female";
            // Camera and light masks change only when the camera is not fully culled, but
            // lastCullingMask is always set.
            if (mainScriptReference.mainCamera.camera.cullingMask != 0)
            {
                mainScriptReference.mainCamera.camera.cullingMask = 2049;
                mainScriptReference.mainLight.light.cullingMask = 2049;
            }
            guiMenuReference.lastCullingMask = 2049;
            guiMenuReference.quickviewsFullName = string.Empty;
            // A pending tab switch is cleared instead of resetting the selection to "skull".
            if (!guiMenuReference.inTabSwitch)
            {
                guiMenuReference.quickviewsSelection = "skull";
            }
            else
            {
                guiMenuReference.inTabSwitch = false;
            }
            guiMenuReference.lastQuickviewsSelection = string.Empty;
        }
    }

    public virtual void Update()
    {
        if (initialized && loadScene != string.Empty)
        {
            if (!startLoad)
            {
                // Issued once per chosen scene. Later frames only report progress.
                async = Application.LoadLevelAsync(loadScene);
                startLoad = true;
            }
            else
            {
                // For example, 5.5 seconds after the start gives 0.25, or 25 percent. Values past
                // 22 seconds are clamped to 1.
                levelProgress = (Time.time - startInitTime) / totalInitTime;
                if (!(levelProgress <= 1f))
                {
                    levelProgress = 1f;
                }
                percentage = Mathf.Round(levelProgress * 100);
                // While loading, the message depends on the percentage. Once percentage reaches
                // 100 and the load is still running, the last message stays.
                if (!async.isDone)
                {
                    if (percentage < 10)
                    {
                        guiTextMessage = "Loading Skeletal System...";
                    }
                    else
                        if (percentage < 100)
                    {
                        guiTextMessage = "The Anatomica 3D model, with over 3,400 structures, is currently initializing.\nThis may take a few moments. Please don't close your app or re-launch. Thanks!";
                    }
                }
                else
                    if (percentage >= 100 && !finishedLoading)
                {
                    finishedLoading = true;
                    Application.backgroundLoadingPriority = ThreadPriority.Low;
                    Resources.UnloadUnusedAssets();
                }
            }
        }
    }
}
