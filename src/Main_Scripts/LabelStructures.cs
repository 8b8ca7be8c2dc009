using UnityEngine;
using System;

// A label drawn from a point on the circle (startPoint) to its part on screen (endPoint).
[Serializable]
public class labelStructure {
	public Vector2 startPoint;
	public Vector2 endPoint;
	public string labelText;
	public int labelID;
	public Color secretColor;
	public int labelWidth;
	public int labelHeight;
	public GameObject labelObject;
	public float circleAngle;
	public bool pinLabel;

	public labelStructure(Vector2 startPoint, Vector2 endPoint, string labelText, int labelID, Color secretColor, int labelWidth, int labelHeight, GameObject labelObject, float circleAngle, bool pinLabel) {
		this.startPoint = startPoint;
		this.endPoint = endPoint;
		this.labelText = labelText;
		this.labelID = labelID;
		this.secretColor = secretColor;
		this.labelWidth = labelWidth;
		this.labelHeight = labelHeight;
		this.labelObject = labelObject;
		this.circleAngle = circleAngle;
		this.pinLabel = pinLabel;
	}
}

// A pin at the screen's edge with its label.
[Serializable]
public class pinStructure {
	public Vector2 pinPosition;
	public int pinID;
	public labelStructure pinLabel;

	public pinStructure(Vector2 pinPosition, int pinID, labelStructure pinLabel) {
		this.pinPosition = pinPosition;
		this.pinID = pinID;
		this.pinLabel = pinLabel;
	}
}
