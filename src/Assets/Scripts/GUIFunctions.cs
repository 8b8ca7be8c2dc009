using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
/// <summary>
/// GUI functions.
/// </summary>
[Serializable]
public class GUIFunctions : MonoBehaviour
{
	//reference manager and references
	ReferenceManager     referenceManager;
	Main_VB           mainScriptReference;
	XMLFunctions          xmlFunctionsReference;
	SelectionFunctions    selectionFunctionsReference;
	ObjectInspectionCamera objectInspectionScript;
	VisibilityFunctions visibilityFunctionsReference;
	CameraFunctions         cameraFunctionsReference;
	LoadingFunctions      loadingFunctionsReference;
	UtilityFunctions      utilityFunctionsReference;
	KeyboardMouseFunctions keyboardMouseFunctionsReference;
	TimelineManagerFunctions timelineManagerFunctionsReference;
	
	//joystick and wheel functions
	public bool joystickClicked;
	public bool wheelClicked;
	/// <summary>
	/// Screen-space mouse positions recorded when the joystick or wheel was pressed.
	/// </summary>
	public Vector3 initJoystickClick;
	public Vector3 initWheelClick;
	public float initWheelDegrees;
	
	public virtual void Awake()
	{
		GameObject mainCamera = null;
		
		mainCamera = GameObject.Find("Main Camera");
		
		referenceManager = (ReferenceManager)GameObject.Find ("RefMan").GetComponent("ReferenceManager");
		
		// The string form of GetComponent returns null when the component is missing. These
		// components are expected on the same GameObject as this script.
		mainScriptReference          = (Main_VB)                   this.GetComponent("Main_VB");
		
		xmlFunctionsReference        = (XMLFunctions)               this.GetComponent("XMLFunctions");
		
		selectionFunctionsReference  = (SelectionFunctions)        this.GetComponent("SelectionFunctions");
		
		objectInspectionScript       = (ObjectInspectionCamera)mainCamera.GetComponent("ObjectInspectionCamera");
		
		visibilityFunctionsReference = (VisibilityFunctions)      this.GetComponent("VisibilityFunctions");
		
		cameraFunctionsReference     = (CameraFunctions)            this.GetComponent("CameraFunctions");
		
		loadingFunctionsReference    = (LoadingFunctions)           this.GetComponent("LoadingFunctions");
		
		utilityFunctionsReference    = (UtilityFunctions)           this.GetComponent("UtilityFunctions");
		
		keyboardMouseFunctionsReference = (KeyboardMouseFunctions)  this.GetComponent("KeyboardMouseFunctions");

		timelineManagerFunctionsReference = (TimelineManagerFunctions) this.GetComponent ("TimelineManagerFunctions");
	
	}
	
	/// <summary>
	/// Sets the alpha of a material's color.
	/// </summary>
	static void setMaterialAlpha(Material material, float alpha)
	{
		// Color is a struct and material.color returns a copy, so the copy is changed and then
		// assigned back.
		Color materialColor = material.color;
		materialColor.a = alpha;
		material.color = materialColor;
	}
	
	/// <summary>
	/// Transparents all other objects.
	/// </summary>
	/// <param name='inValue'>
	/// in value.
	/// </param>
	public virtual void transparentOthers(string inValue)
	{
		GameObject loadedObj;
		loadedObj = null;
		GameObject exceptionObj;
		exceptionObj = null;
		
		// With an empty selection, every renderer becomes transparent.
		if(selectionFunctionsReference.selectedObjects.Count>0)
		{
			//for all renderers
			for(int i = 0; i < mainScriptReference.allRenderers.Length; i++)
			{
				//make transparent by setting shader
				//if the emissive color is off, the object belongs to other objects, so it should be saved
				Color emptyColor;
				emptyColor = new Color(0,0,0,0);
				emptyColor.a = 1;
				Color objectColor;
				// Alpha is forced to 1 on both sides, so only the rgb of the first material's
				// emission decides. Black emission means the renderer is not highlighted and is
				// treated as one of the "other" objects.
				objectColor = ((Renderer)mainScriptReference.allRenderers[i]).material.GetColor("_Emission");
				objectColor.a = 1;
				if(emptyColor == objectColor)
				{
					if(((Renderer)mainScriptReference.allRenderers[i]).enabled == true)
					{
						//update visibility hash for timeline
						timelineManagerFunctionsReference.visibilityHash[((Renderer)mainScriptReference.allRenderers[i]).gameObject.transform.GetInstanceID()] = 1;
						for(int j = 0; j < ((Renderer)mainScriptReference.allRenderers[i]).materials.Length; j++)
						{

							((Renderer)mainScriptReference.allRenderers[i]).materials[j].shader = mainScriptReference.transSecretShader;
							// Every material gets the shared transparency level, not its own
							// alpha.
							setMaterialAlpha(((Renderer)mainScriptReference.allRenderers[i]).materials[j], mainScriptReference.transLevel);
						}
						((Renderer)mainScriptReference.allRenderers[i]).transform.tag = "transObject";
					}
				}
				else
				{
					((Renderer)mainScriptReference.allRenderers[i]).enabled = true;
					
					for(int j = 0; j < ((Renderer)mainScriptReference.allRenderers[i]).materials.Length; j++)
					{
						((Renderer)mainScriptReference.allRenderers[i]).materials[j].shader = (Shader)xmlFunctionsReference.shaderHash
							[((Renderer)mainScriptReference.allRenderers[i]).materials[j].name];
						// The alpha for every material comes from the first material's _OrigColor.
						setMaterialAlpha(((Renderer)mainScriptReference.allRenderers[i]).materials[j], ((Renderer)mainScriptReference.allRenderers[i]).material.GetColor("_OrigColor").a);
					}

					timelineManagerFunctionsReference.visibilityHash[((Renderer)mainScriptReference.allRenderers[i]).gameObject.transform.GetInstanceID()] = 0;
					((Renderer)mainScriptReference.allRenderers[i]).transform.tag = "solidObject";
				}
			}
			
			//for all selected
			for(int i=0; i<selectionFunctionsReference.selectedObjects.Count; i++)
			{
				loadedObj = selectionFunctionsReference.selectedObjects[i];
				//for every exception
				for(int j=0; j<mainScriptReference.exceptionObjects.Count; j++)
				{	
					//find list element
					exceptionObj = mainScriptReference.exceptionObjects[j];
					//get its parent
					if(loadedObj.transform.parent == exceptionObj.transform)
					{
						//show children too
						visibilityFunctionsReference.showObjectByID( String.Empty + exceptionObj.transform.GetInstanceID());
					}
				}
				ExceptionList exceptionObjectList;
				exceptionObjectList = null;
				//for every exception list node
				for(int j=0; j<mainScriptReference.exceptionObjectLists.Count; j++)
				{
					//find element
					exceptionObjectList = mainScriptReference.exceptionObjectLists[j];
					//for all nodes in the list
					for(int k=0; k<exceptionObjectList.exceptions.Count; k++)
					{
						//if found, show this and all children
						if(loadedObj.transform == exceptionObjectList.exceptions[k].transform)
						{
							for(int m=0; m<exceptionObjectList.exceptions.Count; m++)
							{
								visibilityFunctionsReference.showObjectByID(String.Empty + exceptionObjectList.exceptions[m].transform.GetInstanceID());
							}
						}
					}
				}
			}
		}
		else
		{
			//make transparent by setting shader
			for(int i = 0; i < mainScriptReference.allRenderers.Length; i++)
			{
				//update visibility hash for timeline
				timelineManagerFunctionsReference.visibilityHash[((Renderer)mainScriptReference.allRenderers[i]).gameObject.transform.GetInstanceID()] = 1;

				for(int j = 0; j < ((Renderer)mainScriptReference.allRenderers[i]).materials.Length; j++)
				{
					((Renderer)mainScriptReference.allRenderers[i]).materials[j].shader = mainScriptReference.transSecretShader;
					setMaterialAlpha(((Renderer)mainScriptReference.allRenderers[i]).materials[j], mainScriptReference.transLevel);
				}
				((Renderer)mainScriptReference.allRenderers[i]).transform.tag = "transObject";
			}
		}
		
		
		
		// The count is refreshed once, after all changes, so it reflects the final state.
		referenceManager.visibilityFunctions().countVisibleObjects(false);
	}
	
	/// <summary>
	/// Hide all but selected objects.
	/// </summary>
	/// <param name='inValue'>
	/// in value.
	/// </param>
	public virtual void hideOthers(string inValue)
	{
		GameObject loadedObj;
		loadedObj = null;
		GameObject exceptionObj;
		exceptionObj = null;
		// With an empty selection nothing is hidden, but the count is still refreshed.
		if(selectionFunctionsReference.selectedObjects.Count > 0)
		{


			Color emptyColor;
			foreach(Renderer r in mainScriptReference.allRenderers)
			{
				//if the color is the original one, the object belongs to other objects, so it should be hidden
				emptyColor = r.material.GetColor("_OrigColor");
				emptyColor.a = r.material.color.a;
				// Alpha is copied from the current color first, so only rgb is compared. A
				// selected renderer whose color was changed to the highlight no longer matches
				// _OrigColor and stays visible.
				if(r.material.color == emptyColor)
				{
					// Visibility value 2 is written only for renderers that were still enabled.
					// Renderers that were already hidden keep their earlier entry.
					if(r.enabled == true)
					{
						//update visibility hash for timeline
						timelineManagerFunctionsReference.visibilityHash[r.gameObject.transform.GetInstanceID()] = 2;
					}
					r.enabled = false;
				}
			}
			
			for(int i=0; i<selectionFunctionsReference.selectedObjects.Count; i++)
			{
				loadedObj = selectionFunctionsReference.selectedObjects[i];
				// Selected objects are shown after the hide pass, so they end up visible.
				visibilityFunctionsReference.showObjectByID( String.Empty + loadedObj.transform.GetInstanceID());
			}
		}
		referenceManager.visibilityFunctions().countVisibleObjects(false);
	}
	
	/// <summary>
	/// Shows all active objects.
	/// </summary>
	/// <param name='inValue'>
	/// in value.
	/// </param>
	public virtual void showAllActive(string inValue)
	{
		GameObject loadedObj;
		loadedObj = null; 
		GameObject exceptionObj;
		exceptionObj = null;
		Color actualColor;
		actualColor = new Color();
		foreach(Renderer r in mainScriptReference.allRenderers)
		{
			// actualColor is computed but not used in this method.
			actualColor = r.material.GetColor("_OrigColor");
			actualColor.a = r.material.color.a;
			r.enabled = true;
			
			for(int j = 0; j < r.materials.Length; j++)
			{
				// Shaders are looked up by material name in the XML shader table.
				r.materials[j].shader = (Shader)xmlFunctionsReference.shaderHash[r.materials[j].name];
				setMaterialAlpha(r.materials[j], r.material.GetColor("_OrigColor").a);
				
				if(referenceManager.animationMan().animationModeIsOn() == true)
				{
					// A material counts as highlighted when its rgb exactly equals highlightColor.
					// Alpha is left out because transparency changes it.
					if(referenceManager.selectionFunctions().highlightColor.r == r.materials[j].color.r && 
					   referenceManager.selectionFunctions().highlightColor.g == r.materials[j].color.g &&
					   referenceManager.selectionFunctions().highlightColor.b == r.materials[j].color.b)
					{
						// Emission choice: with alternate textures, chopped if only one object is
						// visible and landmark otherwise; without them, the plain highlight color.
						if(referenceManager.textureSwapper().usingAltTextures == true)
						{
							if(referenceManager.visibilityFunctions().isOnlyOneObjectVisible == true)
							{
								r.materials[j].SetColor("_Emission", referenceManager.selectionFunctions().emissiveChoppedColor);
							}
							else
							{
								r.materials[j].SetColor("_Emission", referenceManager.selectionFunctions().emissiveLandmarkColor);
							}
						}
						else
						{
							r.materials[j].SetColor("_Emission", referenceManager.selectionFunctions().emissiveHighlightColor);
						}
					}
					else
					{
						//turn emission off
						r.materials[j].SetColor("_Emission", referenceManager.selectionFunctions().emissiveOffColor);
					}
				}
				else
				{
					//use proper emissive color for textures
					//blue color, if selected
					if(referenceManager.selectionFunctions().highlightColor.r == r.materials[j].color.r && 
					   referenceManager.selectionFunctions().highlightColor.g == r.materials[j].color.g &&
					   referenceManager.selectionFunctions().highlightColor.b == r.materials[j].color.b)
					{
						if(referenceManager.textureSwapper().usingAltTextures == true)
						{
							if(referenceManager.visibilityFunctions().isOnlyOneObjectVisible == true)
							{
								r.materials[j].SetColor("_Emission", referenceManager.selectionFunctions().emissiveChoppedColor);
							}
							else
							{
								r.materials[j].SetColor("_Emission", referenceManager.selectionFunctions().emissiveLandmarkColor);
							}
						}
						else
						{
							r.materials[j].SetColor("_Emission", referenceManager.selectionFunctions().emissiveHighlightColor);
						}
					}
					else
					{
						//turn emission off
						r.materials[j].SetColor("_Emission", referenceManager.selectionFunctions().emissiveOffColor);
					}
				}
			}
			//update visibility hash for timeline
			timelineManagerFunctionsReference.visibilityHash[r.gameObject.transform.GetInstanceID()] = 0;
			r.transform.tag = "solidObject";
		}
		
		//fix transparent parts

		foreach(DictionaryEntry entry in loadingFunctionsReference.transparentHash)
		{
			((Material)(loadingFunctionsReference.transparentHash[entry.Key])).shader = mainScriptReference.transSecretShader;
			// This has to run after the restore loop, which has just given every renderer its
			// solid shader. The entries are also dropped from visibilityHash, so these parts carry
			// no timeline visibility value.
			setMaterialAlpha((Material)(loadingFunctionsReference.transparentHash[entry.Key]), mainScriptReference.transLevel);
			
			//remove from visibility hash
			timelineManagerFunctionsReference.visibilityHash.Remove(entry.Key);
		}
		
		//update objects disabled by timeline
		if(timelineManagerFunctionsReference.disabledObjects.length > timelineManagerFunctionsReference.lastExecutedFrame)
		{
			// Each frame entry of disabledObjects is a Hashtable whose keys are int instance ids.
			// The length check above keeps lastExecutedFrame within range.
			Hashtable keyframedObjectsTable = (Hashtable)timelineManagerFunctionsReference.disabledObjects[timelineManagerFunctionsReference.lastExecutedFrame];
			foreach(int intKey in keyframedObjectsTable.Keys)
			{
				// Objects the timeline disabled at the current frame are hidden again after the
				// blanket show.
				visibilityFunctionsReference.hideObjectByID(String.Empty + intKey);
				timelineManagerFunctionsReference.visibilityHash.Remove(intKey);
			}
		}
		
		//for all selected
		for(int i=0; i<selectionFunctionsReference.selectedObjects.Count; i++)
		{
			loadedObj = selectionFunctionsReference.selectedObjects[i];
			//for every exception
			for(int j=0; j<mainScriptReference.exceptionObjects.Count; j++)
			{	
				//find list element
				exceptionObj = mainScriptReference.exceptionObjects[j];
				//get its parent
				if(loadedObj.transform.parent == exceptionObj.transform)
				{
					//show children too
					visibilityFunctionsReference.showObjectByID( String.Empty + exceptionObj.transform.GetInstanceID());
				}
			}
			ExceptionList exceptionObjectList;
			exceptionObjectList = null;
			//for every exception list node
			for(int j=0; j<mainScriptReference.exceptionObjectLists.Count; j++)
			{
				//find element
				exceptionObjectList = mainScriptReference.exceptionObjectLists[j];
				//for all nodes in the list
				for(int k=0; k<exceptionObjectList.exceptions.Count; k++)
				{
					//if found, show this and all children
					if(loadedObj.transform == exceptionObjectList.exceptions[k].transform)
					{
						for(int m=0; m<exceptionObjectList.exceptions.Count; m++)
						{
							visibilityFunctionsReference.showObjectByID( String.Empty + exceptionObjectList.exceptions[m].transform.GetInstanceID());
						}
					}
				}
			}
		}
		//make sure added objects are active
		foreach(DictionaryEntry entry in visibilityFunctionsReference.addedObjects)
		{
			// This runs last, so added objects stay shown even if the timeline step hid them.
			visibilityFunctionsReference.showObjectByID(entry.Key.ToString());
		}
		referenceManager.visibilityFunctions().countVisibleObjects(false);
	}
	
	/// <summary>
	/// Shows all objects.
	/// </summary>
	/// <param name='inValue'>
	/// in value.
	/// </param>
	public virtual void showAll(string inValue)
	{
		//for all renderers
		foreach(Renderer r in mainScriptReference.allRenderers)
		{
			r.enabled = true;
			
			//use shader hash to assign shaders
			for(int j = 0; j < r.materials.Length; j++)
			{
				r.materials[j].shader = (Shader)xmlFunctionsReference.shaderHash[r.materials[j].name];
				// Alpha comes from the first material's _OrigColor, the same as in
				// transparentOthers.
				setMaterialAlpha(r.materials[j], r.material.GetColor("_OrigColor").a);
			}
			//update visibility hash for timeline
			timelineManagerFunctionsReference.visibilityHash[r.gameObject.transform.GetInstanceID()] = 0;

			r.transform.tag = "solidObject";
		}
		foreach(DictionaryEntry entry in loadingFunctionsReference.transparentHash)
		{
			((Material)(loadingFunctionsReference.transparentHash[entry.Key])).shader = mainScriptReference.transSecretShader;
			setMaterialAlpha((Material)(loadingFunctionsReference.transparentHash[entry.Key]), mainScriptReference.transLevel);
			
			//remove from visibility hash
			timelineManagerFunctionsReference.visibilityHash.Remove(entry.Key);
		}
		//update objects disabled by timeline
		if(inValue != "initTimeline")
		{
			if(timelineManagerFunctionsReference.disabledObjects.length > timelineManagerFunctionsReference.lastExecutedFrame)
			{
				Hashtable keyframedObjectsTable = (Hashtable)timelineManagerFunctionsReference.disabledObjects[timelineManagerFunctionsReference.lastExecutedFrame];
				foreach(int intKey in keyframedObjectsTable.Keys)
				{
					visibilityFunctionsReference.hideObjectByID(String.Empty + intKey);
					timelineManagerFunctionsReference.visibilityHash.Remove(intKey);
				}
			}

			// The count is refreshed only for inputs other than "initTimeline".
			referenceManager.visibilityFunctions().countVisibleObjects(false);
		}
	}
	
	/// <summary>
	/// Resets all.
	/// </summary>
	/// <param name='inValue'>
	/// in value.
	/// </param>
	public virtual void resetAll(string inValue)
	{
		// The selection is cleared first, so showAll restores unhighlighted materials.
		selectionFunctionsReference.deselectAll("placeholder");
		//to avoid error message
		timelineManagerFunctionsReference.selectionHash = null;
		timelineManagerFunctionsReference.selectionHash = new Hashtable();
		// inValue is passed through, so "initTimeline" also skips the timeline re-hide in showAll.
		showAll(inValue);
		//go back to beginning of timeline
		timelineManagerFunctionsReference.StartCoroutine(timelineManagerFunctionsReference.seekTimeline(timelineManagerFunctionsReference.seekTime + "|true"));
	}
	
	/// <summary>
	/// Resets the view.
	/// </summary>
	/// <param name='inValue'>
	/// in value.
	/// </param>
	public virtual void resetView(string inValue)
	{
		//cancel rails
		timelineManagerFunctionsReference.onRails = false;
		
		//cancel transitions
		cameraFunctionsReference.animating = false;
		timelineManagerFunctionsReference.blinking = false;
		timelineManagerFunctionsReference.fading = false;

		// This stays 0 when no keyframe qualifies.
		int keyframeToLoad = 0;
		//last keyframe loaded always with this logic
		for(int i=0; i<timelineManagerFunctionsReference.keyframes.length; i++)
		{
			keyframeObject keyframeObj = (keyframeObject)timelineManagerFunctionsReference.keyframes[i];
			//request keyframe if start time is not past current
			if(!(keyframeObj.startTime>timelineManagerFunctionsReference.seekTime))
			{
				keyframeToLoad = i;
			}
		}
		
		//load keyframe
		timelineManagerFunctionsReference.executeKeyframeCamera(keyframeToLoad);
		referenceManager.visibilityFunctions().countVisibleObjects(false);
	}
	
	/// <summary>
	/// Hides the selected objects.
	/// </summary>
	public virtual void hideSelectedObjects()
	{
		//load selected
		GameObject loadedObj;
		loadedObj = null;
		GameObject exceptionObj;
		exceptionObj = null;
		
		//for all selected
		for(int i=0; i<selectionFunctionsReference.selectedObjects.Count; i++)
		{
			// Entries may be GameObjects or Transforms. A Transform is resolved to its GameObject.
			if(selectionFunctionsReference.selectedObjects[i].GetType() == typeof(GameObject))
			{
				loadedObj = selectionFunctionsReference.selectedObjects[i];
			} else if (((object)selectionFunctionsReference.selectedObjects[i] as Transform).gameObject != null)
			{
				loadedObj = ((object)selectionFunctionsReference.selectedObjects[i] as Transform).gameObject;
			}

			// Objects without a renderer still take part in the exception handling below.
			if(loadedObj.renderer != null)
			{
				loadedObj.renderer.enabled = false;
				loadedObj.tag = "solidObject";
				//update visibility hash for timeline
				timelineManagerFunctionsReference.visibilityHash[loadedObj.transform.GetInstanceID()] =  2;
			}
			
			//for every exception
			for(int j=0; j<mainScriptReference.exceptionObjects.Count; j++)
			{	
				//find list element
				exceptionObj = mainScriptReference.exceptionObjects[j];
				//get its parent
				if(loadedObj.transform.parent == exceptionObj.transform)
				{
					//hide children too
					visibilityFunctionsReference.hideObjectByID( String.Empty + exceptionObj.transform.GetInstanceID());
				}
			}
			ExceptionList exceptionObjectList;
			exceptionObjectList = null;
			//for every exception list node
			for(int j=0; j<mainScriptReference.exceptionObjectLists.Count; j++)
			{
				//find element
				exceptionObjectList = mainScriptReference.exceptionObjectLists[j];
				//for all nodes in the list
				for(int k=0; k<exceptionObjectList.exceptions.Count; k++)
				{
					//if found, hide this and all children
					if(loadedObj.transform == exceptionObjectList.exceptions[k].transform)
					{
						// The whole exception group is hidden, including the selected member
						// again.
						for(int m=0; m<exceptionObjectList.exceptions.Count; m++)
						{
							visibilityFunctionsReference.hideObjectByID( String.Empty + exceptionObjectList.exceptions[m].transform.GetInstanceID());
						}
					}
				}
			}
		}
		referenceManager.visibilityFunctions().countVisibleObjects(false);
	}
	
	/// <summary>
	/// Shows the selected objects.
	/// </summary>
	public virtual void showSelectedObjects()
	{
		//load selected
		GameObject loadedObj;
		loadedObj = null;
		GameObject exceptionObj;
		exceptionObj = null;
		
		//for all selected
		for(int i=0; i<selectionFunctionsReference.selectedObjects.Count; i++)
		{
			if(selectionFunctionsReference.selectedObjects[i].GetType() == typeof(GameObject))
			{
				loadedObj = selectionFunctionsReference.selectedObjects[i];
			} else if (((object)selectionFunctionsReference.selectedObjects[i] as Transform).gameObject != null)
			{
				loadedObj = ((object)selectionFunctionsReference.selectedObjects[i] as Transform).gameObject;
			}

			if(loadedObj.renderer != null)
			{
				loadedObj.renderer.enabled = true;
				//fix transparent
				//if part of hash, update shader and update emissive color
				if(loadingFunctionsReference.transparentHash[loadedObj.transform.GetInstanceID()] != null)
				{
					((Material)(loadingFunctionsReference.transparentHash[loadedObj.transform.GetInstanceID()])).shader = mainScriptReference.transSecretShader;
					// A transparentHash part is recorded as 0 even though it is drawn with the
					// transparent shader.
					setMaterialAlpha((Material)(loadingFunctionsReference.transparentHash[loadedObj.transform.GetInstanceID()]), mainScriptReference.transLevel);

					//update visibility hash for timeline
					timelineManagerFunctionsReference.visibilityHash[loadedObj.transform.GetInstanceID()] = 0;
				}
				//if not fully opaque
				else if(loadedObj.renderer.materials[0].color.a < 1)
				{
					//update visibility hash for timeline
					timelineManagerFunctionsReference.visibilityHash[loadedObj.transform.GetInstanceID()] = 1;
				}
				else
				{

					
					//update visibility hash for timeline
					timelineManagerFunctionsReference.visibilityHash[loadedObj.transform.GetInstanceID()] = 0;
				}
			}
			
			//for every exception
			for(int j=0; j<mainScriptReference.exceptionObjects.Count; j++)
			{	
				//find list element
				exceptionObj = mainScriptReference.exceptionObjects[j];
				//get its parent
				if(loadedObj.transform.parent == exceptionObj.transform)
				{
					//show children too
					visibilityFunctionsReference.showObjectByID( String.Empty + exceptionObj.transform.GetInstanceID());
				}
			}
			ExceptionList exceptionObjectList;
			exceptionObjectList = null;
			//for every exception list node
			for(int j=0; j<mainScriptReference.exceptionObjectLists.Count; j++)
			{
				//find element
				exceptionObjectList = mainScriptReference.exceptionObjectLists[j];
				//for all nodes in the list
				for(int k=0; k<exceptionObjectList.exceptions.Count; k++)
				{
					//if found, show this and all children
					if(loadedObj.transform == exceptionObjectList.exceptions[k].transform)
					{
						for(int m=0; m<exceptionObjectList.exceptions.Count; m++)
						{
							visibilityFunctionsReference.showObjectByID( String.Empty + exceptionObjectList.exceptions[m].transform.GetInstanceID());
						}
					}
				}
			}
		}
		referenceManager.visibilityFunctions().countVisibleObjects(false);
	}
	
	/// <summary>
	/// Transparents the selected objects.
	/// </summary>
	public virtual void transparentSelectedObjects()
	{
		//load selected
		GameObject loadedObj;
		loadedObj = null;
		GameObject exceptionObj;
		exceptionObj = null;
		
		//for all selected
		for(int i=0; i<selectionFunctionsReference.selectedObjects.Count; i++)
		{
			if(selectionFunctionsReference.selectedObjects[i].GetType() == typeof(GameObject))
			{
				loadedObj = selectionFunctionsReference.selectedObjects[i];
			}
			else if (((object)selectionFunctionsReference.selectedObjects[i] as Transform).gameObject != null)
			{
				loadedObj = ((object)selectionFunctionsReference.selectedObjects[i] as Transform).gameObject;
			}


			if(loadedObj.renderer != null)
			{
				for(int j = 0; j < loadedObj.renderer.materials.Length; j++)
				{

					// Transparent selected parts keep their highlight emission so they still read
					// as selected.
					loadedObj.renderer.materials[j].shader = mainScriptReference.transSecretShader;
					setMaterialAlpha(loadedObj.renderer.materials[j], mainScriptReference.transLevel);
					
					
					//if using alt tex, use proper highlight color
					if(referenceManager.textureSwapper().usingAltTextures == true)
					{
						if(referenceManager.visibilityFunctions().isOnlyOneObjectVisible == true)
						{
							loadedObj.renderer.materials[j].SetColor("_Emission", referenceManager.selectionFunctions().emissiveChoppedColor);
						}
						else
						{
							loadedObj.renderer.materials[j].SetColor("_Emission", referenceManager.selectionFunctions().emissiveLandmarkColor);
						}
					}
					else
					{
						loadedObj.renderer.materials[j].SetColor("_Emission", referenceManager.selectionFunctions().emissiveHighlightColor);
					}
					
				}
				// The tag and the visibility value 1 are kept in step here.
				loadedObj.tag = "transObject";
				//update visibility hash for timeline
				timelineManagerFunctionsReference.visibilityHash[loadedObj.transform.GetInstanceID()] = 1;
			}
			
			//for every exception
			for(int j=0; j<mainScriptReference.exceptionObjects.Count; j++)
			{	
				//find list element
				exceptionObj = mainScriptReference.exceptionObjects[j];
				//get its parent
				if(loadedObj.transform.parent == exceptionObj.transform)
				{
					//make children transparent too
					visibilityFunctionsReference.transparentObjectByID( String.Empty + exceptionObj.transform.GetInstanceID());
				}
			}
			ExceptionList exceptionObjectList;
			exceptionObjectList = null;
			//for every exception list node
			for(int j=0; j<mainScriptReference.exceptionObjectLists.Count; j++)
			{
				//find element
				exceptionObjectList = mainScriptReference.exceptionObjectLists[j];
				//for all nodes in the list
				for(int k=0; k<exceptionObjectList.exceptions.Count; k++)
				{
					//if found, make this and all children transparent
					if(loadedObj.transform == exceptionObjectList.exceptions[k].transform)
					{
						for(int m=0; m<exceptionObjectList.exceptions.Count; m++)
						{
							// Exception parents and groups follow the selection into transparency.
							visibilityFunctionsReference.transparentObjectByID( String.Empty + exceptionObjectList.exceptions[m].transform.GetInstanceID());
						}
					}
				}
			}
		}
		referenceManager.visibilityFunctions().countVisibleObjects(false);
	}
	
	/// <summary>
	/// Solids the selected objects.
	/// </summary>
	public virtual void solidSelectedObjects()
	{
		//load selected
		GameObject loadedObj;
		loadedObj = null;
		GameObject exceptionObj;
		exceptionObj = null;
		
		//for all selected
		for(int i=0; i<selectionFunctionsReference.selectedObjects.Count; i++)
		{
			if(selectionFunctionsReference.selectedObjects[i].GetType() == typeof(GameObject))
			{
				loadedObj = selectionFunctionsReference.selectedObjects[i];
			}
			else if (((object)selectionFunctionsReference.selectedObjects[i] as Transform).gameObject != null)
			{
				loadedObj = ((object)selectionFunctionsReference.selectedObjects[i] as Transform).gameObject;
			}

			if(loadedObj.renderer != null)
			{
				loadedObj.renderer.enabled = true;


				for(int j = 0; j < loadedObj.renderer.materials.Length; j++)
				{
					//check if it's appearance has been changed by animation
					if(referenceManager.animationMan().animationModeIsOn() == true)
					{
						// In animation mode, shaders come from the animation manager's table
						// instead of the XML one, because animation may have changed them.
						loadedObj.renderer.materials[j].shader = (Shader)referenceManager.animationMan().shadersHash[loadedObj.renderer.materials[j].name];
					}
					else
					{
						//use shader hash to assign shaders
						loadedObj.renderer.materials[j].shader = (Shader)xmlFunctionsReference.shaderHash[loadedObj.renderer.materials[j].name];
					}
					// Alpha is restored from the first material's _OrigColor for every material.
					setMaterialAlpha(loadedObj.renderer.materials[j], loadedObj.renderer.material.GetColor("_OrigColor").a);
				}
				loadedObj.tag = "solidObject";
				
				//fix transparent
				//if part of hash, update shader and update emissive color
				if(loadingFunctionsReference.transparentHash[loadedObj.transform.GetInstanceID()] != null)
				{
					((Material)(loadingFunctionsReference.transparentHash[loadedObj.transform.GetInstanceID()])).shader = mainScriptReference.transSecretShader;
					setMaterialAlpha((Material)(loadingFunctionsReference.transparentHash[loadedObj.transform.GetInstanceID()]), mainScriptReference.transLevel);
				}
				//update visibility hash for timeline
				timelineManagerFunctionsReference.visibilityHash[loadedObj.transform.GetInstanceID()] = 0;
			}
			
			//for every exception
			for(int j=0; j<mainScriptReference.exceptionObjects.Count; j++)
			{	
				//find list element
				exceptionObj = mainScriptReference.exceptionObjects[j];
				//get its parent
				if(loadedObj.transform.parent == exceptionObj.transform)
				{
					//show children too
					visibilityFunctionsReference.showObjectByID( String.Empty + exceptionObj.transform.GetInstanceID());
				}
			}
			ExceptionList exceptionObjectList;
			exceptionObjectList = null;
			//for every exception list node
			for(int j=0; j<mainScriptReference.exceptionObjectLists.Count; j++)
			{
				//find element
				exceptionObjectList = mainScriptReference.exceptionObjectLists[j];
				//for all nodes in the list
				for(int k=0; k<exceptionObjectList.exceptions.Count; k++)
				{
					//if found, show this and all children
					if(loadedObj.transform == exceptionObjectList.exceptions[k].transform)
					{
						for(int m=0; m<exceptionObjectList.exceptions.Count; m++)
						{
							visibilityFunctionsReference.showObjectByID( String.Empty + exceptionObjectList.exceptions[m].transform.GetInstanceID());
						}
					}
				}
			}
		}
		referenceManager.visibilityFunctions().countVisibleObjects(false);
	}
	
	/// <summary>
	/// Drags the body.
	/// </summary>
	/// <param name='xChange'>
	/// X change.
	/// </param>
	/// <param name='yChange'>
	/// Y change.
	/// </param>
	public virtual void dragBody(float xChange, float yChange)
	{
		//rotates camera on y axis with mouse's x, pitches with mouse y
		Vector3 worldVectorA;
		worldVectorA = new Vector3();
		
		Vector3 worldVectorB;
		worldVectorB = new Vector3();
		
		//calculate camera distance away
		//project input, mouse position screenspace
		//to that distance in world space
		//a - b = c
		worldVectorA = mainScriptReference.mainCamera.camera.ScreenToWorldPoint(new Vector3(-xChange, -yChange, mainScriptReference.mainCamera.camera.nearClipPlane));
		
		// Point B is the world position of the screen origin at the same depth, used as the
		// reference.
		worldVectorB = mainScriptReference.mainCamera.camera.ScreenToWorldPoint(new Vector3(0, 0, mainScriptReference.mainCamera.camera.nearClipPlane));
		
		//calculate vector
		worldVectorA -= worldVectorB;
		
		//add vector to middle mouse
		objectInspectionScript.pivotPosition = objectInspectionScript.pivotPosition + worldVectorA*Vector3.Distance(worldVectorA, worldVectorB)/mainScriptReference.mainCamera.camera.nearClipPlane;
		
		//update cam position
		objectInspectionScript.updateCamera();
		
		//if the timeline is recording keyframes, turn off rails
		if(timelineManagerFunctionsReference.onRails == true)
		{
			timelineManagerFunctionsReference.onRails = false;
			
			//cancel transitions
			cameraFunctionsReference.animating = false;
			timelineManagerFunctionsReference.blinking = false;
			timelineManagerFunctionsReference.fading = false;
		}
	}
	
	/// <summary>
	/// Joystick check.
	/// </summary>
	public virtual void joystickCheck()
	{
		//raycast from GUI camera to mouse, if hit GUI, turn on corresponding booleans
		Ray GUIRay = mainScriptReference.GUICamera.camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit GUIHit = new RaycastHit();
		
		// The ray reaches 10000 units and uses no layer mask, so the nearest collider of any kind
		// decides. Only an object named "Joystick" counts.
		if(Physics.Raycast(GUIRay, out GUIHit, 10000))
		{
			if(GUIHit.collider.gameObject.name == "Joystick")
			{
				//restore booleans
				joystickClicked = true;
				// This is set only on a hit and is never cleared here.
				mainScriptReference.mouseClickOverGUI = true;
				// Screen position at press time, used as the reference for later drag deltas.
				initJoystickClick = Input.mousePosition;
			}
			else
			{
				joystickClicked = false;
			}
		}
		else
		{
			joystickClicked = false;
		}
	}
	
	/// <summary>
	/// Wheel check.
	/// </summary>
	public virtual void wheelCheck()
	{
		//raycast from GUI camera to mouse, if hit GUI, turn on corresponding booleans
		Ray GUIRay = mainScriptReference.GUICamera.camera.ScreenPointToRay(Input.mousePosition);
		RaycastHit GUIHit = new RaycastHit();
		
		if(Physics.Raycast(GUIRay, out GUIHit, 10000))
		{
			// Same test as joystickCheck, against an object named "Disc".
			if(GUIHit.collider.gameObject.name == "Disc")
			{
				//restore booleans
				wheelClicked = true;
				mainScriptReference.mouseClickOverGUI = true;
				initWheelClick = Input.mousePosition;
			}
			else
			{
				wheelClicked = false;
			}
		}
		else
		{
			wheelClicked = false;
		}
	}
};
