/*
 * Shows frame timing in a hidden GUIText. It counts frames, and once more than updateInterval
 * seconds of real time pass it writes milliseconds per frame and frames per second, then starts a
 * new interval.
 */
using UnityEngine;

[System.Serializable]
[ExecuteInEditMode]
public class ShowFps : MonoBehaviour {
	
	private GUIText gui;
	private float updateInterval = 1.0f;
	private double lastInterval;
	private int frames;
	
	public  virtual void Start (){
		lastInterval = Time.realtimeSinceStartup;
		frames = 0;
	}
	
	public  virtual void OnDisable (){
		
		if (gui)
			Object.DestroyImmediate(gui.gameObject);
	}
	
	public  virtual void Update (){
		
		++frames;
		float timeNow = Time.realtimeSinceStartup;
		if (timeNow > lastInterval + updateInterval) {
			if (!gui) {
				GameObject go = new GameObject("FPS Display", new System.Type[]{typeof(GUIText)});
				// HideAndDontSave keeps this object out of the hierarchy and out of saved scenes,
				// so OnDisable destroys it explicitly.
				go.hideFlags = HideFlags.HideAndDontSave;
				go.transform.position = Vector3.zero;
				gui = go.guiText;
				gui.pixelOffset = new Vector2(5.0f, 55.0f);
			}
			// Example: 45 frames over 1.5 s gives 30 FPS and 33.3 ms.
			float fps = (float)(frames / (timeNow - lastInterval));
			float ms = 1000.0f / Mathf.Max(fps, 0.00001f);
			
			gui.text = ms.ToString("f1") + "ms " + fps.ToString("f2") + "FPS";
			frames = 0;
			lastInterval = timeNow;
		}
	}
}
