/*
 * Gathers references to the scene's manager scripts in one component, so other scripts can reach
 * them through a single lookup. The references are public fields, which Unity serializes and lets
 * you set in the Inspector; methods return them, some under shorter names. Only the
 * HashObjectsGenerator is created in code, in Awake.
 */
using System;
using UnityEngine;
 
[Serializable]
public class ReferenceManager : MonoBehaviour {
 
	public Main_VB mainScriptReference;
	public XMLFunctions xmlFunctionsReference;
	public SelectionFunctions selectionFunctionsReference;
	public ObjectInspectionCamera objectInspectionScript;
	public VisibilityFunctions visibilityFunctionsReference;
	public GUIFunctions guiFunctionsReference;
	public LabelFunctions labelFunctionsReference;
	public CameraFunctions cameraFunctionsReference;
	public UtilityFunctions utilityFunctionsReference;
	public KeyboardMouseFunctions keyboardMouseFunctionsReference;
	public TimelineManagerFunctions timelineManagerFunctionsReference;
	public mobileControlFunctions mobileControlFunctionsReference;
	public TextureSwapManager textureSwapManagerReference;
	public TelestraterManager telestraterManagerReference;
	public QuizManager quizManagerReference;
	public SearchFunctions searchFunctionsReference;
	public guiMenu guiMenuReference;
	public ViewSaver viewSaverReference;
	public systemLoadingBar systemLoadingBarReference;
	public QuickviewMaker quickviewMakerReference;
	public ActionAnimationManager actionAnimationManagerReference;
	public PronunciationManager pronunciationManagerReference;
	
	/// <summary>
	/// This field is private and not serialized, so hashGen returns null until Awake has run.
	/// </summary>
	private HashObjectsGenerator hashGenerator;
	
	/// <summary>
	/// Awake runs before any Start on objects loaded with the scene, so their Start methods already
	/// get a generator from hashGen.
	/// </summary>
	public virtual void Awake () { hashGenerator = new HashObjectsGenerator(); }
	public virtual HashObjectsGenerator hashGen () { return hashGenerator; }
	public virtual TextureSwapManager textureSwapper () { return textureSwapManagerReference; }
	public virtual TelestraterManager telestrater () { return telestraterManagerReference; }
	
	public virtual XMLFunctions xmlFunctions () { return xmlFunctionsReference; }
	public virtual VisibilityFunctions visibilityFunctions () { return visibilityFunctionsReference; }
	
	public virtual Main_VB main_VB () { return mainScriptReference; }
	public virtual SelectionFunctions selectionFunctions () { return selectionFunctionsReference; }
	public virtual CameraFunctions cameraFunctions () { return cameraFunctionsReference; }
	public virtual ObjectInspectionCamera objectInspectionCamera () { return objectInspectionScript; }
	public virtual QuizManager quizManager () { return quizManagerReference; }
	public virtual TimelineManagerFunctions timelineManager () { return timelineManagerFunctionsReference; }
	public virtual UtilityFunctions utilityFunctions () { return utilityFunctionsReference;}
	public virtual SearchFunctions searchFunctions () { return searchFunctionsReference; }
	public virtual GUIFunctions guiFunctions () { return guiFunctionsReference; }
	public virtual guiMenu guiMenu () { return guiMenuReference; }
 	/// <summary>
 	/// Several accessors use names that differ from their fields: quickviewSaver returns
 	/// viewSaverReference, animationMan returns actionAnimationManagerReference, and proMan returns
 	/// pronunciationManagerReference.
 	/// </summary>
 	public virtual ViewSaver quickviewSaver () { return viewSaverReference; }
	public virtual systemLoadingBar systemLoadingBar() { return systemLoadingBarReference; }
	public virtual LabelFunctions labelFunctions() { return labelFunctionsReference; }
	public virtual QuickviewMaker quickviewMaker () { return quickviewMakerReference; }
	public virtual ActionAnimationManager animationMan () { return actionAnimationManagerReference; }
	public virtual PronunciationManager proMan () { return pronunciationManagerReference; }

	// Update is called once per frame
	public virtual void Update () {
	}
}
