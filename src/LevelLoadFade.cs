using UnityEngine;
using System.Collections;

/// <summary>
/// Covers the screen with a colour whose alpha rises over fadeLength seconds, then reloads the
/// current level. With fadeIn the alpha falls instead.
/// </summary>
public class LevelLoadFade : MonoBehaviour {

	private Color fadeColor;

	public virtual void FadeAndLoadLevel (Color color, float fadeLength, bool fadeIn) {
		fadeColor = color;
		StartCoroutine_Auto(DoFade(fadeLength, fadeIn));
	}

	public virtual IEnumerator DoFade (float fadeLength, bool fadeIn) {
		float t = 0;
		while (t < fadeLength) {
			t += Time.deltaTime;
			fadeColor.a = fadeIn ? 1 - t / fadeLength : t / fadeLength;
			yield return null;
		}
		Application.LoadLevel(Application.loadedLevel);
	}

	public virtual void OnGUI () {
		if (fadeColor.a <= 0)
			return;
		GUI.color = fadeColor;
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), Texture2D.whiteTexture);
	}
}
