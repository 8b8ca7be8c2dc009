/*
 * Keeps a list of saved "custom views" and stores it in PlayerPrefs, with a PNG thumbnail for each
 * view written to the persistent data folder. A view records the camera pose, the model's hidden,
 * transparent and selected parts, gender, landmark state, selection text, thumbnail file name and
 * creation ticks. Each view is saved as one delimited string:
 * name$timeline?gender%landmarks*selected^thumbName=creationOrder. Awake loads the list and
 * applies the stored sort. makeNewView builds the timeline through the recursive visibility
 * checks, captures and shrinks a screenshot, then appends the view and rewrites every key through
 * saveCurrentViewsList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityScript.Lang;

/// <summary>
/// Awake looks up RefMan and Main Camera by name and reads the other references from components on
/// this same GameObject, so RefMan and Main Camera must exist before Awake runs.
/// </summary>
[Serializable]
public class ViewSaver : MonoBehaviour
{
    // external references
    private ReferenceManager refMan;

    /// <summary>
    /// Its pivotPosition, x, y and distance are copied into the cameraMove token at the head of
    /// every generated timeline.
    /// </summary>
    private ObjectInspectionCamera objectInspectionScript;

    private XMLFunctions xmlFunctionsReference;

    private guiMenu guiMenuReference;

    /// <summary>
    /// Its selectedObjects list supplies the select tokens and the parent-selection check.
    /// </summary>
    private SelectionFunctions selectionFunctionsReference;

    /// <summary>
    /// Supplies the gender stamped on new views, and the GUI flags and main camera that makeNewView
    /// changes while it captures the thumbnail.
    /// </summary>
    private Main_VB mainScriptReference;

    // keys for saving data to player prefs
    private string viewsNumberKey;

    /// <summary>
    /// Each view is stored under this prefix plus its index, from 0 to count minus 1, in list order
    /// at the time of the last save.
    /// </summary>
    private string viewPrefix;

    /// <summary>
    /// Holds "alpha" or "time"; any other value, including a missing key, leads Awake to a time
    /// sort.
    /// </summary>
    private string viewsSortPreference;

    // internal construction variable
    private string timelineStr;

    /// <summary>
    /// Position i in this list becomes key viewPrefix+i on the next save, so sorting changes the
    /// stored order. Each sort replaces this object with a new list, so a held reference keeps the
    /// old order.
    /// </summary>
    public List<CustomView> viewList;

    // when a new view is saved, this variable will hold the name
    public string addedName;

    // when the save function completes, this variable will hold the time (in seconds)
    public float addedTime;

    // holds whether the list is being sorted via alpha or timestamp
    public string sortBy;

    /// <summary>
    /// These key strings have to stay the same between runs, or views already stored can no longer
    /// be found.
    /// </summary>
    public ViewSaver()
    {
        viewsNumberKey = "_numberCustomViews";
        viewPrefix = "_customViewNumber";
        viewsSortPreference = "_viewsSortPreference";
    }

    public virtual void Awake()
    {
        // Find and GetComponent look objects and components up by name, so renaming the scene
        // object or the script class breaks this lookup.
        refMan = (ReferenceManager)GameObject.Find("RefMan").GetComponent("ReferenceManager");
        xmlFunctionsReference = (XMLFunctions)GetComponent("XMLFunctions");
        GameObject gameObject = null;
        gameObject = GameObject.Find("Main Camera");
        objectInspectionScript = (ObjectInspectionCamera)gameObject.GetComponent("ObjectInspectionCamera");
        guiMenuReference = (guiMenu)GetComponent("guiMenu");
        selectionFunctionsReference = (SelectionFunctions)GetComponent("SelectionFunctions");
        mainScriptReference = (Main_VB)GetComponent("Main_VB");
        // Clearing the list first makes loadCustomViewList build every entry from the stored
        // strings instead of keeping earlier entries.
        viewList = null;
        loadCustomViewList();
        // sortBy is set here, and then alphaSort or timeSort sets it again, so an empty preference
        // ends up as "time".
        sortBy = PlayerPrefs.GetString(viewsSortPreference);
        if (PlayerPrefs.GetString(viewsSortPreference) == "alpha")
            alphaSort();
        else
            timeSort();
    }

    // preloads custom views into player prefs
    public virtual void preloadTestData()
    {
        // Seeds the three sample views only on a first run with no count key, so views already
        // stored are never overwritten.
        if (!PlayerPrefs.HasKey(viewsNumberKey))
        {
            // Each sample holds just name$timeline. The loader fills in the rest: gender "female",
            // landmarks "False", empty selection and thumbnail name, creation order "0".
            PlayerPrefs.SetString(viewsNumberKey, "3");
            PlayerPrefs.SetString(RuntimeServices.op_Addition(viewPrefix, "0"), RuntimeServices.op_Addition(RuntimeServices.op_Addition("Test View 1", "$"), "{0|1|cameraMove|0|0|0|0|0|55}{0||disableRender|Digestive System#dummyDigestive~001245}{0||disableRender|Endocrine System#dummy~001589}{0||disableRender|Integumentary (Skin) System#dummy~001540}{0||disableRender|Lymphatic System#dummy~001583}{0||disableRender|Muscular System#dummy~1000276}{0||disableRender|Nervous System#dummy~001599}{0||disableRender|Reproductive System#dummy~001415}{0||disableRender|Respiratory System#dummy~001363}{0||disableRender|Urinary System#dummy~001547}"));
            PlayerPrefs.SetString(RuntimeServices.op_Addition(viewPrefix, "1"), RuntimeServices.op_Addition(RuntimeServices.op_Addition("Test View 2", "$"), "{0|1|cameraMove|-0.2695185|2.30782|-0.4909938|24.19547|13.63763|7.54882}{0||disableRender|Abdomen#dummy~10001}{0||disableRender|Back#dummy~100048}{0||disableRender|Auricularis anterior, L#~100042}{0||disableRender|Auricularis posterior, L#~100044}{0||disableRender|Auricularis superior, L#~100046}{0||disableRender|Corrugator supercilii, L#~100073}{0||disableRender|Depressor anguli oris (triangularis), L#~100089}{0||disableRender|Depressor labii inferioris, L#~100091}{0||disableRender|Depressor septi, L#~100093}{0||disableRender|Depressor supercilii, L#~100095}{0||disableRender|Levator anguli oris, L#~1000238}{0||disableRender|Levator labii superioris alaeque nasi, L#~1000242}{0||disableRender|Levator labii superioris, L#~1000244}{0||disableRender|Mentalis, L#~1000274}{0||disableRender|Nasalis, alar portion, L#~1000279}{0||disableRender|Nasalis, transverse portion, L#~1000281}{0||disableRender|Occipitofrontalis (epicranius), L#~1000458}{0||disableRender|Orbicularis oculi, L#~1000296}{0||disableRender|Platysma, L#~1000320}{0||disableRender|Procerus, L#~1000330}{0||disableRender|Risorius, L#~1000356}{0||disableRender|Zygomaticus major, L#~1000453}{0||disableRender|Zygomaticus minor, L#~1000455}{0||disableRender|Auricularis anterior, R#~100043}{0||disableRender|Auricularis posterior, R#~100045}{0||disableRender|Auricularis superior, R#~100047}{0||disableRender|Corrugator supercilii, R#~100074}{0||disableRender|Depressor anguli oris (triangularis), R#~100090}{0||disableRender|Depressor labii inferioris, R#~100092}{0||disableRender|Depressor septi, R#~100094}{0||disableRender|Depressor supercilii, R#~100096}{0||disableRender|Levator anguli oris, R#~1000239}{0||disableRender|Levator labii superioris alaeque nasi, R#~1000243}{0||disableRender|Levator labii superioris, R#~1000245}{0||disableRender|Mentalis, R#~1000275}{0||disableRender|Nasalis, alar portion, R#~1000280}{0||disableRender|Nasalis, transverse portion, R#~1000282}{0||disableRender|Occipitofrontalis (epicranius), R#dummy~1000457}{0||disableRender|Orbicularis oculi, R#~1000297}{0||disableRender|Platysma, R#~1000321}{0||disableRender|Procerus, R#~1000331}{0||disableRender|Risorius, R#~1000357}{0||disableRender|Zygomaticus major, R#~1000454}{0||disableRender|Zygomaticus minor, R#~1000456}{0||disableRender|Orbicularis oris#~1000298}{0||disableRender|Extraocular#dummy~1000551}{0||disableRender|Laryngeal muscles#~1000532}{0||disableRender|Mastication#dummy~1000267}{0||disableRender|Tongue#dummy~1000431}{0||disableRender|Hip and gluteal region#dummy~1000201}{0||disableRender|Lower extremity#dummy~1000250}{0||disableRender|Neck#dummy~1000283}{0||disableRender|Pelvis#dummy~1000313}{0||disableRender|Shoulder girdle#dummy~1000378}{0||disableRender|Thorax#dummy~1000422}{0||disableRender|Upper limb#dummy~1000446}{0||disableRender|Foramina (occipital)#dummy~001122}{0||disableRender|Foramina (temporal), L#dummy~001102}{0||disableRender|Foramina (temporal), R#dummy~001112}{0||disableRender|Appendicular#dummy~000756}{0||disableRender|Laryngeal skeleton#dummy~001175}{0||disableRender|Hyoid (os hyoideum, lingual bone)#~001018}{0||disableRender|Thoracic cage#dummy~001160}{0||disableRender|Vertebral column#dummy~001191}"));
            PlayerPrefs.SetString(RuntimeServices.op_Addition(viewPrefix, "2"), RuntimeServices.op_Addition(RuntimeServices.op_Addition("Test View 3", "$"), "{0|1|cameraMove|-0.2695185|2.30782|-0.4909938|24.19547|13.63763|7.54882}{0||disableRender|Abdomen#dummy~10001}{0||disableRender|Back#dummy~100048}{0||disableRender|Auricularis anterior, L#~100042}{0||disableRender|Auricularis posterior, L#~100044}{0||disableRender|Auricularis superior, L#~100046}{0||disableRender|Corrugator supercilii, L#~100073}{0||disableRender|Depressor anguli oris (triangularis), L#~100089}{0||disableRender|Depressor labii inferioris, L#~100091}{0||disableRender|Depressor septi, L#~100093}{0||disableRender|Depressor supercilii, L#~100095}{0||disableRender|Levator anguli oris, L#~1000238}{0||disableRender|Levator labii superioris alaeque nasi, L#~1000242}{0||disableRender|Levator labii superioris, L#~1000244}{0||disableRender|Mentalis, L#~1000274}{0||disableRender|Nasalis, alar portion, L#~1000279}{0||disableRender|Nasalis, transverse portion, L#~1000281}{0||disableRender|Occipitofrontalis (epicranius), L#~1000458}{0||disableRender|Orbicularis oculi, L#~1000296}{0||disableRender|Platysma, L#~1000320}{0||disableRender|Procerus, L#~1000330}{0||disableRender|Risorius, L#~1000356}{0||disableRender|Zygomaticus major, L#~1000453}{0||disableRender|Zygomaticus minor, L#~1000455}{0||disableRender|Auricularis anterior, R#~100043}{0||disableRender|Auricularis posterior, R#~100045}{0||disableRender|Auricularis superior, R#~100047}{0||disableRender|Corrugator supercilii, R#~100074}{0||disableRender|Depressor anguli oris (triangularis), R#~100090}{0||disableRender|Depressor labii inferioris, R#~100092}{0||disableRender|Depressor septi, R#~100094}{0||disableRender|Depressor supercilii, R#~100096}{0||disableRender|Levator anguli oris, R#~1000239}{0||disableRender|Levator labii superioris alaeque nasi, R#~1000243}{0||disableRender|Levator labii superioris, R#~1000245}{0||disableRender|Mentalis, R#~1000275}{0||disableRender|Nasalis, alar portion, R#~1000280}{0||disableRender|Nasalis, transverse portion, R#~1000282}{0||disableRender|Occipitofrontalis (epicranius), R#dummy~1000457}{0||disableRender|Orbicularis oculi, R#~1000297}{0||disableRender|Platysma, R#~1000321}{0||disableRender|Procerus, R#~1000331}{0||disableRender|Risorius, R#~1000357}{0||disableRender|Zygomaticus major, R#~1000454}{0||disableRender|Zygomaticus minor, R#~1000456}{0||disableRender|Orbicularis oris#~1000298}{0||disableRender|Extraocular#dummy~1000551}{0||disableRender|Laryngeal muscles#~1000532}{0||disableRender|Mastication#dummy~1000267}{0||disableRender|Tongue#dummy~1000431}{0||disableRender|Hip and gluteal region#dummy~1000201}{0||disableRender|Lower extremity#dummy~1000250}{0||disableRender|Neck#dummy~1000283}{0||disableRender|Pelvis#dummy~1000313}{0||disableRender|Shoulder girdle#dummy~1000378}{0||disableRender|Thorax#dummy~1000422}{0||disableRender|Upper limb#dummy~1000446}{0||disableRender|Foramina (occipital)#dummy~001122}{0||disableRender|Foramina (temporal), L#dummy~001102}{0||disableRender|Foramina (temporal), R#dummy~001112}{0||disableRender|Appendicular#dummy~000756}{0||disableRender|Laryngeal skeleton#dummy~001175}{0||disableRender|Hyoid (os hyoideum, lingual bone)#~001018}{0||disableRender|Thoracic cage#dummy~001160}{0||disableRender|Vertebral column#dummy~001191}"));
        }
    }

    // returns the first "Saved View n" name that is not yet in use
    public virtual string getNextViewName()
    {
        // A missing count key is treated as zero views. The key is set but not saved here.
        if (!PlayerPrefs.HasKey(viewsNumberKey))
            PlayerPrefs.SetString(viewsNumberKey, "0");
        // The first candidate number is one more than the stored count, so the name is not tied to
        // list positions.
        int viewNumber = UnityBuiltins.parseInt(PlayerPrefs.GetString(viewsNumberKey));
        for (int i = 0; i < viewList.Count; i++)
        {
            // On a match the counter goes up and i is set to -1, so the loop ++ starts the scan
            // again at 0. For example, count 2 with "Saved View 3" and "Saved View 4" in the list
            // gives "Saved View 5".
            if (viewList[i].name == RuntimeServices.op_Addition("Saved View ", viewNumber + 1))
            {
                viewNumber++;
                i = -1;
            }
        }
        // The loop ends only after a full pass finds no view with the candidate name, so the
        // result is always unused.
        return RuntimeServices.op_Addition("Saved View ", viewNumber + 1);
    }

    // gets all the stored views and loads them into a list
    public virtual void loadCustomViewList()
    {
        // A missing count reads as "0", and then the method leaves the list unchanged, or empty if
        // it was null.
        int viewsNumber = UnityBuiltins.parseInt(PlayerPrefs.GetString(viewsNumberKey, "0"));
        if (viewList == null)
            viewList = new List<CustomView>();
        if (viewsNumber > 0)
        {
            string storedString = null;
            string viewName = null;
            string timelineStr = null;
            string viewGender = null;
            string landmarksState = null;
            string viewSelected = null;
            string viewCreationOrder = null;
            string thumbName = null;
            // The loop runs over stored indices, not over the list. An empty key is skipped, so
            // after a gap the list positions fall behind the key indices.
            for (int i = 0; i < viewsNumber; i++)
            {
                storedString = PlayerPrefs.GetString(RuntimeServices.op_Addition(viewPrefix, i), string.Empty);
                if (storedString != string.Empty)
                {
                    // The last $ separates the name from the rest. The ?, % and * markers are
                    // looked for only after it, while ^ and = are taken as their last place in the
                    // whole string.
                    int dollar = storedString.LastIndexOf("$");
                    int qmark = storedString.IndexOf("?", dollar + 1);
                    int perc = storedString.IndexOf("%", dollar + 1);
                    int asterisk = storedString.IndexOf("*", dollar + 1);
                    int caret = storedString.LastIndexOf("^");
                    int equal = storedString.LastIndexOf("=");
                    if (dollar > -1)
                    {
                        // Without a $ the entry is skipped entirely.
                        viewName = storedString.Substring(0, dollar);
                        if (qmark > -1)
                        {
                            // The length works out to qmark - dollar - 1, the text between the two
                            // markers. Tracing "A$T?female%True*S^123=99": dollar 1, qmark 3,
                            // length 24-2-20-1 = 1, giving "T".
                            timelineStr = storedString.Substring(dollar + 1, storedString.Length - (dollar + 1) - (storedString.Length - (qmark + 1)) - 1);
                            // The same formula takes the text between ? and %. In the example that
                            // is start 4, length 20-13-1 = 6, giving "female".
                            viewGender = storedString.Substring(qmark + 1, storedString.Length - (qmark + 1) - (storedString.Length - (perc + 1)) - 1);
                        }
                        else
                        {
                            // Older entries without a ? hold only a timeline, so everything after
                            // $ is taken as the timeline.
                            timelineStr = storedString.Substring(dollar + 1, storedString.Length - (dollar + 1));
                            viewGender = "female"; // default setting
                        }
                        // Each later field is cut out between its marker and the next one. In the
                        // example these are "True", "S" and "123", and = gives "99". A missing
                        // marker falls back to the default shown.
                        landmarksState = perc > -1 ? storedString.Substring(perc + 1, storedString.Length - (perc + 1) - (storedString.Length - (asterisk + 1)) - 1) : "False";
                        viewSelected = asterisk > -1 ? storedString.Substring(asterisk + 1, storedString.Length - (asterisk + 1) - (storedString.Length - (caret + 1)) - 1) : string.Empty;
                        thumbName = caret > -1 ? storedString.Substring(caret + 1, storedString.Length - (caret + 1) - (storedString.Length - (equal + 1)) - 1) : string.Empty;
                        viewCreationOrder = equal > -1 ? storedString.Substring(equal + 1, storedString.Length - (equal + 1)) : "0";
                        // An entry already at this position is left as it is. A new CustomView is
                        // added only while the list is shorter than the index, so calling this
                        // again appends only views stored beyond the current count.
                        if (viewList.Count <= i || viewList[i].thumb == null)
                        {
                            // Landmarks are on only if the stored text is exactly "True", the form
                            // that saveCurrentViewsList writes.
                            CustomView currView = new CustomView(viewName, timelineStr, viewCreationOrder, viewGender, landmarksState == "True", viewSelected, thumbName);
                            if (viewList.Count <= i)
                                viewList.Add(currView);
                        }
                    }
                }
            }
        }
    }

    // loads the view thumbnails from the file system
    public virtual IEnumerator loadViewsListThumbs(int start)
    {
        // Coroutine. It must run after loadCustomViewList, because each stored name is looked up
        // in viewList to find its view.
        string newName = null;
        string storedString = null;
        int viewsNumber = UnityBuiltins.parseInt(PlayerPrefs.GetString(viewsNumberKey, "0"));
        // A call with start 0 loads at most the first 36 thumbnails. Later calls with a non-zero
        // start go on up to the full stored count.
        if (start == 0 && viewsNumber > 36)
            viewsNumber = 36;
        for (int i = start; i < viewsNumber; i++)
        {
            storedString = PlayerPrefs.GetString(RuntimeServices.op_Addition(viewPrefix, i), string.Empty);
            if (storedString != string.Empty)
            {
                int dollar = storedString.LastIndexOf("$");
                if (dollar > -1)
                {
                    newName = storedString.Substring(0, dollar);
                    CustomView targetView = null;
                    // The match is by name, not by index, so it still works after the list has
                    // been sorted. The first view with that name wins.
                    foreach (CustomView currView in viewList)
                    {
                        if (targetView == null && currView.name == newName)
                            targetView = currView;
                    }
                    // The PNG file is named by the view's thumbName, which is digits derived from
                    // its name, not by the view name itself.
                    newName = targetView.thumbName;
                    string path = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("file://", Application.persistentDataPath), "/"), newName), ".png");
                    // Spaces are encoded as %20 so the file URL stays valid when the data path
                    // contains spaces.
                    path = path.Replace(" ", "%20");
                    path = path.Replace(" ", "%20");
                    WWW www = new WWW(path);
                    while (!www.isDone)
                        yield return www;
                    targetView.thumb = www.texture;
                    www = null;
                }
            }
        }
        // Clears the shared spinner flag once every thumbnail in the range is loaded.
        PlayerPrefs.SetInt("_vb_showSpinner", 0);
        yield return typeof(WaitForFixedUpdate);
    }

    // unloads the thumbnails from all saved views
    public virtual void unloadViewsListThumbs()
    {
        int viewsNumber = UnityBuiltins.parseInt(PlayerPrefs.GetString(viewsNumberKey, "0"));
        // Dropping the texture references lets UnloadUnusedAssets free them. Thumbnails come back
        // only through loadViewsListThumbs.
        for (int i = 0; i < viewList.Count; i++)
        {
            if (viewList[i].thumb != null)
                viewList[i].thumb = null;
        }
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    // stores the current views list in the built-in player prefs
    public virtual void saveCurrentViewsList()
    {
        // oldNumber is the current list size. The stored count can be larger after removals.
        int oldNumber = viewList.Count;
        int viewsNumber = UnityBuiltins.parseInt(PlayerPrefs.GetString(viewsNumberKey, "0"));
        int i;
        // When the list has shrunk, keys past its end are deleted. For example, a stored count of
        // 5 with 3 views deletes keys 3 and 4, and keys 0 to 2 are rewritten below.
        if (viewsNumber > oldNumber)
            for (i = oldNumber; i < viewsNumber; i++) PlayerPrefs.DeleteKey(RuntimeServices.op_Addition(viewPrefix, i));
        PlayerPrefs.SetString(viewsNumberKey, viewList.Count.ToString());
        // Writes every view in the name$timeline?gender%landmarks*selected^thumbName=creationOrder
        // layout that loadCustomViewList takes apart.
        for (i = 0; i < viewList.Count; i++) PlayerPrefs.SetString(RuntimeServices.op_Addition(viewPrefix, i), RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(viewList[i].name, "$"), viewList[i].timeline), "?"), viewList[i].gender), "%"), viewList[i].landmarksOn), "*"), viewList[i].selected), "^"), viewList[i].thumbName), "="), viewList[i].creationOrder));
        PlayerPrefs.Save(); // ensures that the prefs are saved immediately
    }

    // draws a border of the given size and color around the entire image
    public virtual Texture2D addBorder(Texture2D tex, int borderSize, Color borderColor)
    {
        // The new texture is 2*borderSize larger on each axis. For example, 70x70 with a border of
        // 1 becomes 72x72. RGB24 drops any alpha.
        Texture2D tex2 = new Texture2D(tex.width + borderSize * 2, tex.height + borderSize * 2, TextureFormat.RGB24, false);
        for (int x = 0; x < tex2.width; x++)
        {
            // A pixel within borderSize of any edge gets the border color. Inner pixels copy the
            // source shifted by borderSize, so (1,1) takes source (0,0).
            for (int y = 0; y < tex2.height; y++)
                if (x < borderSize || y < borderSize || x >= tex2.width - borderSize || y >= tex2.height - borderSize)
                    tex2.SetPixel(x, y, borderColor);
                else
                    tex2.SetPixel(x, y, tex.GetPixel(x - borderSize, y - borderSize));
        }
        tex2.Apply();
        return tex2;
    }

    // scales the given image to width x height, averaging a block of source pixels for each target pixel
    public virtual Texture2D resizeScreenshot(Texture2D tex, int width, int height)
    {
        // pLeft and pDown run from 0 to kernelSize inclusive, so each target pixel averages 7x7 =
        // 49 source samples.
        int kernelSize = 6;
        Texture2D tex2 = new Texture2D(width, height, TextureFormat.RGB24, false);
        int origX;
        origX = default(int);
        int origY;
        origY = default(int);
        int y2;
        y2 = default(int);
        int x2;
        x2 = default(int);
        float colorR;
        colorR = default(float);
        float colorG;
        colorG = default(float);
        float colorB;
        colorB = default(float);
        float blue;
        blue = default(float);
        float green;
        green = default(float);
        float red;
        red = default(float);
        // ratioX and ratioY are the source pixels per target pixel. A 384 source and 70 target
        // give about 5.49.
        float ratioX = UnityBuiltins.parseFloat(tex.width) / UnityBuiltins.parseFloat(width);
        float ratioY = UnityBuiltins.parseFloat(tex.height) / UnityBuiltins.parseFloat(height);
        for (int x = 0; x < width; x++)
        {
            for (int y = 0; y < height; y++)
            {
                colorR = 0;
                colorG = 0;
                colorB = 0;
                List<Color> colorsList = new List<Color>();
                red = 0;
                green = 0;
                blue = 0;
                // The block starts at floor(x*ratio) and reaches 6 pixels right and up. When that
                // is wider than the ratio, blocks for neighbouring target pixels overlap and
                // soften the image.
                origX = UnityBuiltins.parseInt(Mathf.Floor(x * ratioX));
                origY = UnityBuiltins.parseInt(Mathf.Floor(y * ratioY));
                for (int pLeft = 0; pLeft <= kernelSize; pLeft++)
                {
                    // A sample past the right edge falls back to the block's first column rather
                    // than the last one. Near the edge that column is counted more than once in
                    // the average.
                    if (origX + pLeft < tex.width)
                        x2 = origX + pLeft;
                    else
                        x2 = origX;
                    for (int pDown = 0; pDown <= kernelSize; pDown++)
                    {
                        // Past the top edge, samples fall back the same way to the block's first
                        // row.
                        if (origY + pDown < tex.height)
                            y2 = origY + pDown;
                        else
                            y2 = origY;
                        colorsList.Add(tex.GetPixel(x2, y2));
                    }
                }
                for (int i = 0; i < colorsList.Count; i++)
                {
                    blue += UnityBuiltins.parseFloat(colorsList[i].b);
                    green += UnityBuiltins.parseFloat(colorsList[i].g);
                    red += UnityBuiltins.parseFloat(colorsList[i].r);
                }
                // colorsList always holds 49 entries, so these divisions never divide by zero.
                colorB = blue / colorsList.Count;
                colorG = green / colorsList.Count;
                colorR = red / colorsList.Count;
                tex2.SetPixel(x, y, new Color(colorR, colorG, colorB));
            }
        }
        tex2.Apply();
        return tex2;
    }

    // checks whether a view with the same name already exists
    public virtual bool hasViewNamed(string newName)
    {
        // Exact, case-sensitive comparison with every view's name, including the view being
        // renamed.
        for (int i = 0; i < viewList.Count; i++)
            if (viewList[i].name == newName)
                return true;
        return false;
    }

    // adds a view of the current model state, with a thumbnail screenshot
    public virtual IEnumerator makeNewView(string newName, bool landmarksState, string newSelected)
    {
        // The timeline is captured before any camera or GUI changes, so it records the state the
        // user sees.
        string timelineStr = generateTimeline();
        if (newName == string.Empty)
            newName = getNextViewName();
        int chkInt = 2;
        string chkName = newName;
        // Each failed check resets to the base name and then adds the next suffix. If "Heart"
        // exists, the tries are "Heart 2", then "Heart 3", and so on, and the first free one is
        // kept.
        for (; hasViewNamed(chkName); chkName = RuntimeServices.op_Addition(chkName, RuntimeServices.op_Addition(" ", chkInt)), chkInt++)
            chkName = newName;
        newName = chkName;
        addedName = newName; // returns control back to guiMenu for notification purposes
        // creationOrder is the current DateTime ticks as text. The time sort works on this value.
        CustomView newView = new CustomView(newName, timelineStr, DateTime.Now.Ticks.ToString(), mainScriptReference.gender, landmarksState, newSelected, string.Empty);
        string thumbString = string.Empty;
        // Each character is added as its numeric code, so "Ab" gives "6598". The thumbnail file
        // name therefore contains only digits.
        for (int i = 0; i < newName.Length; i++) thumbString = RuntimeServices.op_Addition(thumbString, UnityBuiltins.parseInt(newName[i]));
        newName = thumbString;
        newView.thumbName = newName;

        float size;
        // size is the shorter screen side. The thumbnail is captured as a square of half that
        // size.
        if (Screen.width > Screen.height)
            size = Screen.height;
        else
            size = Screen.width;
        // Hides the GUI, joystick and wheel so they stay out of the captured frame.
        mainScriptReference.readyForGUI = false;
        mainScriptReference.joystick.renderer.enabled = false;
        mainScriptReference.wheel.guiTexture.enabled = false;
        Rect originalRect = mainScriptReference.mainCamera.camera.rect; // stores the screen camera rect
        float thumbdivisions = 0.5f;
        // With thumbdivisions 0.5 the offset is 0.25, so the camera draws into the middle half of
        // the screen on each axis.
        float offset = 0.5f - thumbdivisions / 2;
        bool alreadyWhite = false;
        Color origBGcolor = Color.white;
        // Waits one fixed update before the camera is changed. addedTime is stamped after this
        // wait.
        yield return new WaitForFixedUpdate();

        addedTime = Time.time;
        mainScriptReference.mainCamera.camera.rect = new Rect(offset, offset, thumbdivisions, thumbdivisions); // sets the camera rect to the centered square
        // The capture is made on a white background. The flag is true only when the color had to
        // be changed, so only then is it restored.
        if (mainScriptReference.mainCamera.camera.backgroundColor != Color.white)
        {
            origBGcolor = mainScriptReference.mainCamera.camera.backgroundColor;
            mainScriptReference.mainCamera.camera.backgroundColor = Color.white;
            alreadyWhite = true;
        }
        // ReadPixels has to run after the frame has been rendered, so the capture waits for the
        // end of the frame.
        yield return new WaitForEndOfFrame();

        Texture2D texture = new Texture2D((int)(size * thumbdivisions), (int)(size * thumbdivisions), TextureFormat.RGB24, false);
        // The square is centered in the camera rect. At 1024x768, size is 768, giving a 384 square
        // at x 256+64 = 320, y 192, inside the viewport that spans x 256 to 768.
        texture.ReadPixels(new Rect(offset * Screen.width + thumbdivisions * (Screen.width - size) / 2, offset * Screen.height + thumbdivisions * (Screen.height - size) / 2, size * thumbdivisions, size * thumbdivisions), 0, 0);
        if (alreadyWhite)
            mainScriptReference.mainCamera.camera.backgroundColor = origBGcolor; // sets the color back to what it was
        mainScriptReference.mainCamera.camera.rect = originalRect; // resets the camera rect to its original position and size

        // generates the small thumbnail for this screenshot
        texture = resizeScreenshot(texture, 70, 70);
        // The 70x70 thumbnail gets a 1-pixel black border, so the saved PNG is 72x72.
        texture = addBorder(texture, 1, Color.black);
        texture.Apply();
        byte[] bytes = texture.EncodeToPNG();
        string fileName = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), newName), ".png");
        Debug.Log(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("Saving screenshot: ", fileName), "; "), texture.format), ", "), texture.width), ", "), texture.height));
        // FileMode.Create replaces any earlier file with the same digit name.
        FileStream writer = new FileStream(fileName, FileMode.Create);
        BinaryWriter binary = new BinaryWriter(writer);
        binary.Write(bytes);
        binary.Close();
        writer.Close();
        // The view is added and the prefs are written only after the PNG exists on disk.
        viewList.Add(newView);
        saveCurrentViewsList();

        // The screenshot texture is destroyed explicitly, and unused assets are unloaded, to free
        // the memory used by the capture.
        Destroy(texture);
        texture = null;
        bytes = null;
        writer = null;
        binary = null;
        fileName = null;
        timelineStr = null;
        chkName = null;
        newView = null;
        Resources.UnloadUnusedAssets();
        GC.Collect();
    }

    /// <summary>
    /// Rebuilds viewList in name order through customViewNameComparer. The stored keys keep their
    /// old order until saveCurrentViewsList runs.
    /// </summary>
    public virtual void alphaSort()
    {
        ArrayList al = new ArrayList();
        int i;
        i = default(int);
        for (i = 0; i < viewList.Count; i++)
            al.Add(viewList[i]);
        // ArrayList.Sort is not stable, so views that compare equal may change places.
        al.Sort(new customViewNameComparer());
        viewList = new List<CustomView>();
        for (i = 0; i < al.Count; i++)
        {
            List<CustomView> list = viewList;
            object item = al[i];
            // Coerce is used only for an item that is not already a CustomView. Items copied from
            // viewList pass through unchanged.
            if (!(item is CustomView))
                item = RuntimeServices.Coerce(item, typeof(CustomView));
            list.Add((CustomView)item);
        }
        // The preference is set but not saved here. A later PlayerPrefs.Save, such as the one in
        // saveCurrentViewsList, stores it.
        PlayerPrefs.SetString(viewsSortPreference, "alpha");
        sortBy = "alpha";
    }

    /// <summary>
    /// Same steps as alphaSort, but ordered through customViewOrderComparer and recorded as "time".
    /// </summary>
    public virtual void timeSort()
    {
        ArrayList al = new ArrayList();
        int i;
        i = default(int);
        for (i = 0; i < viewList.Count; i++)
            al.Add(viewList[i]);
        al.Sort(new customViewOrderComparer());
        viewList = new List<CustomView>();
        for (i = 0; i < al.Count; i++)
        {
            List<CustomView> list = viewList;
            object item = al[i];
            if (!(item is CustomView))
                item = RuntimeServices.Coerce(item, typeof(CustomView));
            list.Add((CustomView)item);
        }
        PlayerPrefs.SetString(viewsSortPreference, "time");
        sortBy = "time";
    }

    /// <summary>
    /// The same rule as in makeNewView picks a free name with a numeric suffix.
    /// </summary>
    public virtual void renameView(int viewIndex, string newName)
    {
        int chkInt = 2;
        string chkName = newName;
        for (; hasViewNamed(chkName); chkName = RuntimeServices.op_Addition(chkName, RuntimeServices.op_Addition(" ", chkInt)), chkInt++)
            chkName = newName;
        // hasViewNamed also matches the view's own current name. When the new name equals that
        // name, this check keeps the name unchanged instead of adding a suffix.
        if (viewList[viewIndex].name != newName)
            viewList[viewIndex].name = chkName;
        // Needs the view's thumbnail to be loaded, because the PNG is encoded again from the
        // texture in memory.
        byte[] bytes = viewList[viewIndex].thumb.EncodeToPNG();
        string thumbString = string.Empty;
        int i;
        // The thumbnail name is rebuilt from character codes of the final name, so the PNG is
        // written under a new digit-named file.
        for (i = 0; i < viewList[viewIndex].name.Length; i++) thumbString = RuntimeServices.op_Addition(thumbString, UnityBuiltins.parseInt(viewList[viewIndex].name[i]));
        newName = thumbString;
        viewList[viewIndex].thumbName = thumbString;
        string fileName = RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(Application.persistentDataPath, "/"), newName), ".png");
        FileStream writer = new FileStream(fileName, FileMode.Create);
        BinaryWriter binary = new BinaryWriter(writer);
        binary.Write(bytes);
        binary.Close();
        writer.Close();
        saveCurrentViewsList();
    }

    public virtual void removeView(int viewIndex)
    {
        // Removing an entry shifts later views down one position. The save rewrites their keys and
        // deletes the last key that is no longer used.
        viewList.RemoveAt(viewIndex);
        saveCurrentViewsList();
    }

    // generates a timeline of actions based upon the current model visibility and selection state
    public virtual string generateTimeline()
    {
        // The field is cleared first because checkObjectVisibility appends straight to it during
        // the recursion.
        timelineStr = string.Empty;
        // stores pivot, rotation and distance information
        timelineStr = RuntimeServices.op_Addition(timelineStr, RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition(RuntimeServices.op_Addition("{0|1|cameraMove|", objectInspectionScript.pivotPosition.x), "|"), objectInspectionScript.pivotPosition.y), "|"), objectInspectionScript.pivotPosition.z), "|"), objectInspectionScript.x), "|"), objectInspectionScript.y), "|"), objectInspectionScript.distance), "}"));
        // The model tree is walked from the object named "component". Without it the timeline
        // holds only camera and selection tokens.
        GameObject refPoint = GameObject.Find("component"); // gets the root reference object
        if (refPoint != null)
            checkObjectVisibility(refPoint);
        // Only selected objects whose parent is not also selected get a select token, which avoids
        // repeating children under a selected parent.
        for (int i = 0; i < selectionFunctionsReference.selectedObjects.Count; i++)
            if (!checkParentSelection(selectionFunctionsReference.selectedObjects[i]))
                timelineStr = RuntimeServices.op_Addition(timelineStr, RuntimeServices.op_Addition(RuntimeServices.op_Addition("{0||select|", selectionFunctionsReference.selectedObjects[i].name), "}"));
        return timelineStr;
    }

    // returns true if the parent of this object is currently selected
    public virtual bool checkParentSelection(GameObject obj)
    {
        // Matches by name against the parent's name, so obj must have a parent transform.
        for (int i = 0; i < selectionFunctionsReference.selectedObjects.Count; i++)
            if (selectionFunctionsReference.selectedObjects[i].name == obj.transform.parent.name)
                return true;
        return false;
    }

    // appends to the timeline string the conditions necessary to reconstruct the visibility of the model
    public virtual void checkObjectVisibility(GameObject gm)
    {
        // The @ character is removed, and only the first one. "Femur@L" becomes "FemurL".
        string newName = gm.name;
        if (newName.IndexOf("@") >= 0)
            newName = RuntimeServices.op_Addition(newName.Substring(0, newName.IndexOf("@")), newName.Substring(newName.IndexOf("@") + 1));
        //suppress pin writes and chopped secondary writes!
        if ((newName.IndexOf("Pin") != -1) || (gm.name.IndexOf("@") >= 0 && refMan.visibilityFunctions().getUnchoppedObject() == null))
            return;
        // The object whose cleaned name matches the unchopped object writes no token.
        if (refMan.visibilityFunctions().getUnchoppedObject() != null && newName == refMan.visibilityFunctions().getUnchoppedObject().name)
            return;
        // A fully hidden branch is written as a single disableRender token and its children are
        // not visited. An object whose name contains @ writes nothing here.
        if (checkGroupVisibility(gm))
        {
            if (gm.name.IndexOf("@") >= 0)
                return;
            timelineStr = RuntimeServices.op_Addition(timelineStr, RuntimeServices.op_Addition(RuntimeServices.op_Addition("{0||disableRender|", newName), "}"));
        }
        else if (checkObjectTransparency(gm))
            if (refMan.visibilityFunctions().isOnlyOneObjectVisible)
                timelineStr = RuntimeServices.op_Addition(timelineStr, RuntimeServices.op_Addition(RuntimeServices.op_Addition("{0||disableRender|", newName), "}"));
            else
                timelineStr = RuntimeServices.op_Addition(timelineStr, RuntimeServices.op_Addition(RuntimeServices.op_Addition("{0||transparent|", newName), "}"));
        else if (gm.renderer != null && !gm.renderer.enabled)
            timelineStr = RuntimeServices.op_Addition(timelineStr, RuntimeServices.op_Addition(RuntimeServices.op_Addition("{0||disableRender|", newName), "}"));
        else
        {
            // A visible, opaque object writes nothing, and the walk goes on into its children so
            // hidden or transparent parts further down are still recorded.
            foreach (Transform child in gm.transform)
                checkObjectVisibility(child.gameObject);
        }
    }

    // traverses a branch of the model's tree, returns true if all the objects in this branch are invisible
    public virtual bool checkGroupVisibility(GameObject gm)
    {
        // With a renderer, the result depends only on whether that renderer is disabled. Without
        // one, every counted child branch must be hidden, and a node with no children counts as
        // hidden.
        bool a = true;
        if (gm.renderer != null)
        {
            if (gm.renderer.enabled)
                a = false;
        }
        else if (gm.renderer == null)
        {
            foreach (Transform child in gm.transform)
            {
                // The @ is removed so the copy's name can be compared with the unchopped object's
                // name.
                string newName = child.gameObject.name;
                // strip off internal distinguishing info for this object
                if (newName.IndexOf("@") >= 0)
                    newName = RuntimeServices.op_Addition(newName.Substring(0, newName.IndexOf("@")), newName.Substring(newName.IndexOf("@") + 1));
                // ignore this object if it is a second copy whose primary is not the unchopped object
                if (child.gameObject.name.IndexOf("@") >= 0 && (refMan.visibilityFunctions().getUnchoppedObject() == null || refMan.visibilityFunctions().getUnchoppedObject().name != newName))
                    continue;
                // Only the result is needed, but the loop still visits every child instead of
                // stopping at the first visible one.
                if (!checkGroupVisibility(child.gameObject))
                    a = false;
            }
        }
        return a;
    }

    // returns true if the object or all children are transparent, false means something at this point or below is opaque or hidden
    public virtual bool checkObjectTransparency(GameObject gm)
    {
        // A node without a renderer is transparent only if every child branch is. The first one
        // that is not returns false at once, and a node with no children returns true.
        if (gm.renderer == null)
        {
            foreach (Transform child in gm.transform)
            {
                if (!checkObjectTransparency(child.gameObject))
                    return false;
            }
        }
        else
        {
            // A disabled renderer counts as hidden, not transparent, so it returns false.
            if (!gm.renderer.enabled)
                return false;
            // Transparency means the current material alpha differs from the alpha stored in the
            // _OrigColor property. An unchanged alpha counts as opaque.
            float origAlpha = gm.renderer.material.GetColor("_OrigColor").a;
            float currAlpha = gm.renderer.material.color.a;
            if (origAlpha == currAlpha)
                return false;
        }
        return true;
    }
}
