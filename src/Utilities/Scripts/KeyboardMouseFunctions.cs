using UnityEngine;
using System;

// Mouse picking and keyboard focus for the 3D view.
[Serializable]
public class KeyboardMouseFunctions : MonoBehaviour {
	public bool keyFocus = true;			// keys belong to the 3D view (no text field has them)
	public bool mouseDownOverride = false;	// a press sent by another part of the app
	public bool mouseUpOverride = false;	// a release sent by another part of the app
	public bool firstDrag = false;			// the middle button was just pressed
	public Vector3 currentKey;				// secret colour key of the part under the pointer

	private Main_VB mainScriptReference;
	private ObjectInspectionCamera objectInspectionScript;

	public virtual void Awake() {
		mainScriptReference = (Main_VB)GetComponent("Main_VB");
	}

	public virtual void Update() {
		keyFocus = GUIUtility.keyboardControl == 0;
	}

	// Sets currentKey to the key of the part under the pointer, or to a key that no part has.
	public virtual void isMouseOverObject() {
		Camera cam = mainScriptReference.mainCamera.camera;
		RaycastHit hit = new RaycastHit();
		currentKey = new Vector3(-1, -1, -1);
		mainScriptReference.mouseDownOnBody = false;
		if (Physics.Raycast(cam.ScreenPointToRay(Input.mousePosition), out hit, cam.farClipPlane) && hit.collider.renderer.material.HasProperty("_SecretColor")) {
			Color secretColor = hit.collider.renderer.material.GetColor("_SecretColor");
			currentKey = new Vector3(Mathf.Round(secretColor.r * 255 / 15f) * 15f, Mathf.Round(secretColor.g * 255 / 15f) * 15f, Mathf.Round(secretColor.b * 255 / 15f) * 15f);
			mainScriptReference.mouseDownOnBody = true;
		}
	}

	// Pans the body so that the point grabbed at clickVector follows the pointer.
	public virtual void customMouseDrag() {
		if (objectInspectionScript == null)
			objectInspectionScript = (ObjectInspectionCamera)mainScriptReference.mainCamera.GetComponent("ObjectInspectionCamera");
		Camera cam = mainScriptReference.mainCamera.camera;
		Vector3 mouseVector = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cam.nearClipPlane));
		if (!firstDrag) {
			objectInspectionScript.pivotPosition = objectInspectionScript.pivotPosition + (mainScriptReference.clickVector - mouseVector) * (objectInspectionScript.distance / cam.nearClipPlane);
			objectInspectionScript.updateCamera();
		}
		firstDrag = false;
		mainScriptReference.clickVector = cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, cam.nearClipPlane));
	}
}
