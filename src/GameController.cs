/*
 * Draws the in-game restart and menu buttons with immediate-mode GUI, and holds static flags that
 * other scripts read: FireButton checks isPause and maxHealth before it handles input. Restart
 * reloads the current level and menu loads level 0. Either one also starts Load to show the device
 * activity indicator.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class GameController : MonoBehaviour {


	public GUISkin guiSkin;
	public Texture pauseTexture;
	public Texture gameOverTexture;

	public GUIStyle menuGameTexture;
	public GUIStyle resumeGameTexture;
	public GUIStyle restartGameTexture;
	

	/// <summary>
	/// Static, so it is shared by every instance and read without a reference; FireButton ignores
	/// touches while it is set.
	/// </summary>
	public static bool isPause;
	public static float reduceHealth = 0.21f;
	public static bool isHealthFall;
	public static int maxHealth = 1;
	
	public GameObject moveController;
	public GameObject rotateController;
	public GameObject fireButton;
	
	public GameController () {
	}
	
	public virtual void Start () {
	}
	public virtual void OnGUI () {
		//reset button
		if (GUI.Button (new Rect(Screen.width*0.43f,Screen.height*0.42f,Screen.width*0.08f,Screen.height*0.13f),"",restartGameTexture)) {
			Application.LoadLevel (Application.loadedLevel);
			StartCoroutine_Auto (Load ());
			
		}
		//menu button
		if (GUI.Button (new Rect(Screen.width*0.57f,Screen.height*0.42f,Screen.width*0.08f,Screen.height*0.13f),"",menuGameTexture)) {
			Application.LoadLevel(0);
			StartCoroutine_Auto (Load ());
		}


		//покажем кнопки если пауза
			if (isPause) {
				//restart button
				if (GUI.Button (new Rect(Screen.width*0.47f,Screen.height*0.42f,Screen.width*0.08f,Screen.height*0.13f),"",restartGameTexture)) {
					Application.LoadLevel(Application.loadedLevel);
					StartCoroutine_Auto (Load ());
					
				}
				//menu button
				if (GUI.Button (new Rect(Screen.width*0.57f,Screen.height*0.42f,Screen.width*0.08f,Screen.height*0.13f),"",menuGameTexture)) {
					Application.LoadLevel(0);
					StartCoroutine_Auto (Load ());
				}
			}
		}


	/// <summary>
	/// Sets the large Android indicator style, starts the handheld activity indicator and then
	/// yields once on a zero-second wait.
	/// </summary>
	public virtual IEnumerator Load () {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.Large);
        Handheld.StartActivityIndicator();

        yield return new WaitForSeconds(0);
    }

  }
