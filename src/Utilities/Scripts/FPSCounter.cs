using UnityEngine;
using System;

// On object "FPS": counts frames over time and shows the rate in its GUIText.
[Serializable]
public class FPSCounter : MonoBehaviour {
	public float updateInterval = 0.5f;
	private float accum = 0;
	private int frames = 0;
	private float timeleft;
	private float fps = 0;

	public virtual void Start() {
		timeleft = updateInterval;
		fps = 1 / Time.deltaTime;	// the rate of the last frame until a whole interval is counted
	}

	public virtual void Update() {
		timeleft -= Time.deltaTime;
		accum += Time.deltaTime;
		frames++;
		if (timeleft <= 0) {
			fps = frames / accum;
			if (guiText != null) guiText.text = fps.ToString("F2") + " FPS";
			timeleft = updateInterval;
			accum = 0;
			frames = 0;
		}
	}

	public virtual float GetFPS() {
		return fps;
	}
}
