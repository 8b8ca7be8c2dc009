/*
 * Walks a loaded model's transform hierarchy and records each node in lookup tables: GameObjects
 * by instance ID, GameObjects by the text after "~" in their names, and shaders by material name.
 * Nodes under the skeleton dummy node are also registered with the search component. Awake must
 * run first, because it finds the sibling components and creates the tables that every other
 * method writes to. xmlGen is the entry point: it registers the root, recurses with buildChildren,
 * sends interior nodes to buildG and leaf nodes to buildM, and leaf nodes are tagged and
 * colour-initialised. loopTransforms and addNormalMapToMaterial are separate helpers that the walk
 * does not call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class NameComparer : IComparer
{
    public NameComparer()
    {
    }

    public virtual int Compare(object objA, object objB)
    {
        Transform a = objA as Transform;
        Transform b = objB as Transform;
        return a.name.CompareTo(b.name);
    }
}
[Serializable]
    public class XMLFunctions : MonoBehaviour
    {
        private ReferenceManager referenceManager;
        private Main_VB mainScriptReference;
        private LoadingFunctions loadingFunctionsReference;
        private UtilityFunctions utilityFunctionsReference;
        private SearchFunctions searchFunctionsReference;
        /// <summary>
        /// Counts completed xmlGen calls, starting from 0.
        /// </summary>
        private int firstTime;
        public Hashtable gamObjHash;
        public Hashtable shaderHash;
        public Hashtable gameObjectIDHash;
        /// <summary>
        /// Reset to 0 by each xmlGen; the first node with children is kept out of buildG unless it
        /// is named "Saved Views", and after that node it is 1, so later interior nodes are
        /// registered.
        /// </summary>
        private int componentSkipper;
        private UnityScript.Lang.Array initMessages;
        private int chunkCount;
        private string xmlStr;
        public int childloop;

        public virtual void Awake()
        {
            referenceManager = GameObject.Find("RefMan").GetComponent("ReferenceManager") as ReferenceManager;
            mainScriptReference = this.GetComponent("Main_VB") as Main_VB;
            loadingFunctionsReference = this.GetComponent("LoadingFunctions") as LoadingFunctions;
            utilityFunctionsReference = this.GetComponent("UtilityFunctions") as UtilityFunctions;
            searchFunctionsReference = this.GetComponent("SearchFunctions") as SearchFunctions;
            initMessages = new UnityScript.Lang.Array();
            gamObjHash = new Hashtable();
            shaderHash = new Hashtable();
            gameObjectIDHash = new Hashtable();
        }

        /// <summary>
        /// Returns only the root's direct children, sorted by name; a null root gives an empty
        /// array.
        /// </summary>
        public virtual UnityScript.Lang.Array loopTransforms(GameObject rootObject)
        {
            UnityScript.Lang.Array array = new UnityScript.Lang.Array();

            if (rootObject != null)
            {
                ArrayList list = new ArrayList();
                foreach (Transform t in rootObject.transform)
                {
                    list.Add(t);
                }

                list.Sort(new NameComparer());

                array = new UnityScript.Lang.Array(list);
            }

            return array;
        }

        /// <summary>
        /// Depth-first walk; childloop counts every visited node across all calls and is never
        /// reset.
        /// </summary>
        public virtual void buildChildren(Transform node, int firstTime, int closeGroup)
        {
            childloop++;
            if (node.childCount > 0)
            {
                if (this.componentSkipper != 0 || node.name == "Saved Views")
                {
                    this.buildG(node);
                }
                else
                {
                    this.componentSkipper = 1;
                }
                foreach (Transform child in node)
                {
                    this.buildChildren(child, firstTime, 1);
                }
            }
            // childCount does not change during the loop, so each node takes exactly one of the
            // two branches.
            if (node.childCount < 1)
            {
                this.buildM(node, firstTime);
            }
        }

        public virtual void xmlGen(GameObject rootObject)
        {
            mainScriptReference.loadingObject = rootObject;
            this.componentSkipper = 0;
            this.addToGamObjHash(rootObject.transform);
            this.buildChildren(rootObject.transform, this.firstTime, 0);
            // Collects renderers under this component's own GameObject, not under rootObject.
            mainScriptReference.allRenderers = gameObject.GetComponentsInChildren(typeof(Renderer));
            this.firstTime = this.firstTime + 1;
        }

        public virtual void buildG(Transform buildNow)
        {
            this.addToGamObjHash(buildNow);
        }

        /// <summary>
        /// Leaf nodes get the "xmlObject" tag so they can be found by tag later.
        /// </summary>
        public virtual void buildM(Transform buildNow, int firstTime)
        {
            this.addToGamObjHash(buildNow);
            buildNow.gameObject.tag = "xmlObject";
            loadingFunctionsReference.initIndividualColor(buildNow.gameObject);
        }

        /// <summary>
        /// Climbs the parent chain: it returns false on reaching "Body", "Anatomy" or "component",
        /// and true on reaching the skeleton dummy node.
        /// </summary>
        public virtual bool objectBelongsToSkeleton(Transform obj)
        {
            if (obj.name == "Body" || obj.name == "Anatomy" || obj.name == "component")
                return false;
            return (obj.name != "Skeletal System#dummy~000755") ? objectBelongsToSkeleton(obj.parent) : true;
        }

        public virtual void addNormalMapToMaterial(Material mat)
        {
            // Drops the " (Instance)" suffix that Unity adds to instanced material names, e.g.
            // "Femur_alt (Instance)" becomes "Femur_alt", which the next step cuts to "Femur".
            string matName = mat.name.Substring(0, mat.name.IndexOf( " (Instance)" ) );

            // This one material skips suffix stripping and normal-map loading; only its shader is
            // recorded below.
            if( matName != "Ligaments_of_the_Neck_Spine_and_Pelvis_alt" )
            {
                int altIndex = matName.IndexOf("_alt");
                if (altIndex >= 0)
                    matName = matName.Substring(0, altIndex);

                int thinIndex = matName.IndexOf("-Thin");
                if (thinIndex >= 0)
                    matName = matName.Substring(0, thinIndex);
                
                int blueCIndex = matName.IndexOf(" Cyan");
                if (blueCIndex >= 0)
                    matName = matName.Substring(0, blueCIndex);

                int blueDIndex = matName.IndexOf(" Dark Blue");
                if (blueDIndex >= 0)
                    matName = matName.Substring(0, blueDIndex);

                int blueSIndex = matName.IndexOf(" Silver");
                if (blueSIndex >= 0)
                    matName = matName.Substring(0, blueSIndex);

                // The three Resources folders are tried in order, and the first texture found is
                // used.
                Texture2D bumpTex = Resources.Load("normal_maps/" + matName + "_NM") as Texture2D;
                if (bumpTex == null)
                    bumpTex = Resources.Load("normal_maps/skeletal/" + matName + "_NM") as Texture2D;
                if (bumpTex == null)
                    bumpTex = Resources.Load("normal_maps/cross-section/" + matName + "_NM") as Texture2D;

                if (bumpTex != null)
                {
                    mat.shader = mainScriptReference.bumpSecretShader;
                    mat.SetTexture("_BumpMap", bumpTex);
                }

                // Scales the specular colour by 0.288, so (1, 1, 1) becomes (0.288, 0.288, 0.288);
                // this applies to any material already on this shader, not only those given a
                // normal map above.
                if ((mat.shader).name == "Secret-Mobile-Bumped Specular (1 Directional Light)")
                    mat.SetColor("_SpecColor", new Color(mat.GetColor("_SpecColor").r * .288f, mat.GetColor("_SpecColor").g * .288f, mat.GetColor("_SpecColor").b * .288f));
            }

            // apparently mat.shader only returns the shader at index 0, so I need
            //  to store the shaders in a hashtable or something similar
            shaderHash[mat.name] = mat.shader;
        }

        public virtual void addToGamObjHash(Transform objectTransform)
        {
            // The root (no parent) and direct children of "Body" are skipped entirely.
            if (objectTransform.parent != null && objectTransform.parent.name != "Body")
            {
                gamObjHash[objectTransform.GetInstanceID()] = objectTransform.gameObject;

                // Search entries are added only when neither the node nor its parent has "@" in
                // its name and the node sits under the skeleton dummy node.
                if (
                    (objectTransform.name.IndexOf("@") == -1)
                        && (objectTransform.parent.name.IndexOf("@") == -1)
                        && objectBelongsToSkeleton(objectTransform))
                    searchFunctionsReference.addEntry(objectTransform.name, objectTransform.GetInstanceID(), objectTransform.gameObject.layer);

                string tempStr = objectTransform.gameObject.name;
                int splitIndex = tempStr.IndexOf("~");
                if (splitIndex != -1)
                {
                    // the mesh ids on from NIH look like the following:
                    //   Left Ankle Surface~000755
                    //   Left Fibula Surface~000731
                    // what we use for searching are the numbers;
                    // this block gets them and puts them in a hashtable on gameObjectIDHash
                    string key = tempStr.Substring(splitIndex + 1, tempStr.Length - (splitIndex + 1));
                    // Under an "@" parent the first digit becomes 9, e.g. "Left Ankle
                    // Surface~000755" gives key "900755" instead of "000755".
                    if (objectTransform.parent.gameObject.name.IndexOf("@") >= 0)
                        key = "9" + key.Substring(1);
                    gameObjectIDHash[key] = objectTransform.gameObject;
                }


                // Each material's shader is stored by material name, overwriting any earlier entry
                // with that name; the texture swapper is consulted only when the reference manager
                // provides one.
                if (objectTransform.renderer != null)
                    foreach (Material mat in objectTransform.renderer.materials) {
                        shaderHash[mat.name] = mat.shader;
                        if (referenceManager && referenceManager.textureSwapper())
                            referenceManager.textureSwapper().checkIfAssociationNeeded(objectTransform.gameObject.name, mat);
                    }
            }
        }
    }
