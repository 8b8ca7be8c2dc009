using UnityEngine;
using System;
using System.Collections;
using System.Xml;

// One action view of the catalogue (Resources/actionanimations): the animation it loads and the view it opens.
[Serializable]
public class ActionAnimationObject {
	public string id;
	public string name;
	public string uID;
	public string info;
	public string timeline;
}

// Loads, plays and unloads the action animations (joints, exploding skeleton): the animated placeholder
// model (Resources/animations/<uID>) is brought in as object "Animation" with its Animation clock.
[Serializable]
public class ActionAnimationManager : MonoBehaviour {
	public Hashtable colorsHash = new Hashtable();		// secret colour key -> animated part (picking)
	public Hashtable objectsHash = new Hashtable();		// instance id -> animated part (selection)
	public Hashtable shadersHash = new Hashtable();		// material name -> its shader (showing)

	private Hashtable actions = new Hashtable();
	private ActionAnimationObject currentAction;
	private GameObject animationObject;
	private Animation currentAnimation;
	private AnimationState currentState;		// where its clip stands
	private bool loopMode = false;

	public virtual void Awake() {
		TextAsset catalogue = (TextAsset)Resources.Load("actionanimations");
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(catalogue.text);
		foreach (XmlElement node in doc.GetElementsByTagName("action")) {
			ActionAnimationObject action = new ActionAnimationObject();
			action.id = node.GetAttribute("id");
			action.name = node.GetAttribute("name");
			action.uID = node.GetAttribute("uID");
			action.timeline = node.GetAttribute("timeline");
			action.info = node.InnerText.Trim();
			actions[action.id] = action;
		}
	}

	public virtual ActionAnimationObject getActionAnimationObject(string id) {
		return actions[id] as ActionAnimationObject;
	}

	public virtual ActionAnimationObject getCurrentActionAnimationObject() {
		return currentAction;
	}

	public virtual string getCurrentInfo() {
		return (currentAction != null) ? currentAction.info : string.Empty;
	}

	public virtual bool animationModeIsOn() {
		return animationObject != null;
	}

	public virtual void loadAnimation(string uID) {
		unloadAnimation();
		foreach (DictionaryEntry entry in actions) {
			if (((ActionAnimationObject)entry.Value).uID == uID) currentAction = (ActionAnimationObject)entry.Value;
		}
		GameObject prefab = Resources.Load("animations/" + uID) as GameObject;
		if (prefab == null) {
			Debug.Log("Animation " + uID + " does not exist.");
			return;
		}
		animationObject = (GameObject)Instantiate(prefab);
		animationObject.name = "Animation";
		animationObject.transform.parent = GameObject.Find("Anatomy").transform;	// the breadcrumb walks up to "Anatomy", as the model's
		currentAnimation = animationObject.animation;
		currentState = currentAnimation[currentAnimation.clip.name];
		currentAnimation.wrapMode = loopMode ? WrapMode.Loop : WrapMode.Once;
		int colorCount = 0;
		foreach (Renderer part in animationObject.GetComponentsInChildren(typeof(Renderer))) {
			colorCount++;
			Vector3 key = new Vector3((15 * colorCount) % 255, 15 * Mathf.Floor(colorCount / 17) % 255, 15 * Mathf.Floor(colorCount / 289) % 255);
			foreach (Material mat in part.materials) {
				mat.SetColor("_SecretColor", new Color(key.x / 255, key.y / 255, key.z / 255));
				mat.SetColor("_OrigColor", mat.color);
				shadersHash[mat.name] = mat.shader;
			}
			colorsHash[key] = part.gameObject;
			objectsHash[part.transform.GetInstanceID()] = part.gameObject;
		}
	}

	public virtual void unloadAnimation() {
		if (animationObject != null) Destroy(animationObject);
		animationObject = null;
		currentAnimation = null;
		currentState = null;
		currentAction = null;
		colorsHash = new Hashtable();
		objectsHash = new Hashtable();
		shadersHash = new Hashtable();
	}

	public virtual void playAnimation() {
		if (currentAnimation == null) return;
		if (currentState.time >= currentState.length) currentState.time = 0;
		currentAnimation.Play();
	}

	public virtual void pauseAnimation() {
		if (currentAnimation != null) currentAnimation.Stop();
	}

	// "PLAY" while the animation runs, "PAUSE" while it is loaded and stopped.
	public virtual string getPlayState() {
		if (currentAnimation == null) return string.Empty;
		return currentAnimation.isPlaying ? "PLAY" : "PAUSE";
	}

	public virtual bool isLoopModeOn() {
		return loopMode;
	}

	public virtual void enableLoopMode(bool on) {
		loopMode = on;
		if (currentAnimation != null) currentAnimation.wrapMode = on ? WrapMode.Loop : WrapMode.Once;
	}

	// The time slider of the animation bar: shows the animation's time and moves it.
	public virtual void presentTimeSlider(Rect area) {
		if (currentAnimation == null) return;
		float time = GUI.HorizontalSlider(area, currentState.time, 0, currentState.length, "horizontalslider", "horizontalsliderthumb");
		if (time != currentState.time) currentState.time = time;
	}
}
