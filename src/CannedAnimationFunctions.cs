using UnityEngine;
using System;
using System.Collections;
using UnityScript.Lang;

// Plays the canned 3D animation (LoadingFunctions.cannedAnimation) in step with the timeline.
// Without a canned animation its length is 0 and it does nothing.
[Serializable]
public class CannedAnimationFunctions : MonoBehaviour {
	public float myAnimationLength = 0;
	private LoadingFunctions loadingFunctionsReference;

	public virtual void Awake() {
		loadingFunctionsReference = (LoadingFunctions)GetComponent("LoadingFunctions");
	}

	private Animation cannedAnimation() {
		Animation anim = loadingFunctionsReference.cannedAnimation;
		myAnimationLength = (anim != null) ? anim.clip.length : 0;
		return anim;
	}

	public virtual IEnumerator gotoAndPlay(string inValue) {
		Animation anim = cannedAnimation();
		if (anim != null) {
			anim[anim.clip.name].time = UnityBuiltins.parseFloat(inValue);
			anim.Play();
		}
		yield return null;
	}

	public virtual void gotoAndStop(string inValue) {
		Animation anim = cannedAnimation();
		if (anim != null) {
			anim.Stop();
			anim[anim.clip.name].time = UnityBuiltins.parseFloat(inValue);
		}
	}

	public virtual IEnumerator playAnimation(string inValue) {
		return gotoAndPlay(inValue);
	}

	public virtual void stopAnimation(string inValue) {
		Animation anim = cannedAnimation();
		if (anim != null) anim.Stop();
	}
}
