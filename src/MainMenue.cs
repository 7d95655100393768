/*
 * Runs the main menu. It draws a full-screen background with start, music, sound, rate and
 * more-games buttons, and stores the music and sound choices in PlayerPrefs as ON or OFF under
 * MusicStatus and SoundStatus. Start reads those keys back, so the choices carry over between
 * launches. The Escape key and OnEnable hand off to AdsManager calls.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MainMenue : MonoBehaviour {



	private float SW;

	private float SH;

	public GUISkin guiSkin;

	public GUIStyle startBtnTexture;
	public GUIStyle rateBtnTexture;
	public GUIStyle moreBtnTexture;

	public GUIStyle soundOnBtnTexture;
	public GUIStyle soundOffBtnTexture;
	public GUIStyle musicOnBtnTexture;
	public GUIStyle musicOffBtnTexture;

	public Texture textureBG;
	public Texture textureTitle;

	/// <summary>
	/// Static, so its value is shared and readable without a reference. Here only this flag and the
	/// stored preference change; no audio is touched.
	/// </summary>
	public static bool isSound = true;

	private bool isMusic;
	public GameObject backgroundMusic;



	/// <summary>
	/// Screen size is cached in Start, as the engine refuses it at construction. All menu layout
	/// uses these values.
	/// </summary>
	public MainMenue () {

		isMusic = true;

	}
	public virtual void Start () {
		SW = Screen.width;
		SH = Screen.height;
		// A key that was never saved returns an empty string, which is not OFF, so music and sound
		// both start on at first launch.
		string music_status = PlayerPrefs.GetString("MusicStatus");
		
		if(music_status == "OFF") {
			isMusic = false;
	
			// GameObject.Find returns only active objects, so this null check covers a music
			// object that is already inactive.
			if (GameObject.Find("BackgroundSound") != null)
				GameObject.Find("BackgroundSound").SetActive(false);
				
		} else {
			isMusic = true;
			// Music is switched back on through the backgroundMusic reference, because an inactive
			// object can no longer be found by name.
			backgroundMusic.SetActive(true);
		}

		string sound_status = PlayerPrefs.GetString("SoundStatus");
		
		if(sound_status == "OFF")
			isSound = false;
		else
			isSound = true;
		
	}
	public virtual void Update () {



		if (Input.GetKeyDown(KeyCode.Escape)) {

			AdsManager.ShowExitAd();

			}


	}
	
	public virtual void OnGUI () {

		GUI.skin = guiSkin;
		
		



		GUI.DrawTexture (new Rect(0,0, SW, SH),textureBG);
		
		if (isMusic) {
				// These buttons are square and sized from SW. With SW = 1280 each one is 140.8 px
				// wide: music sits at x 742.4, sound at 921.6, rate at 1100.8, and more games
				// below rate at y 217.6.
				if (GUI.Button (new Rect(SW - SW * 0.42f, SW * 0.03f, SW * 0.11f, SW * 0.11f),"",musicOnBtnTexture)) {
					isMusic = false;
					
					GameObject.Find("BackgroundSound").SetActive(false);
					
					PlayerPrefs.SetString("MusicStatus","OFF");
					PlayerPrefs.Save();
					}
			} else {
				if (GUI.Button (new Rect(SW - SW * 0.42f, SW * 0.03f, SW * 0.11f, SW * 0.11f),"",musicOffBtnTexture)) {
					isMusic = true;	
					backgroundMusic.SetActive(true);
					PlayerPrefs.SetString("MusicStatus","ON");
					PlayerPrefs.Save();
					
					}
				
				}
	
			//Sound
			if (isSound == true) {
				if (GUI.Button (new Rect(SW - SW * 0.28f, SW * 0.03f, SW * 0.11f, SW * 0.11f),"",soundOnBtnTexture)) {
					isSound = false;
					
					PlayerPrefs.SetString("SoundStatus","OFF");
					PlayerPrefs.Save();
					
					}
				} else {
					if (GUI.Button (new Rect(SW - SW * 0.28f, SW * 0.03f, SW * 0.11f, SW * 0.11f),"",soundOffBtnTexture)) {
						isSound = true;	
						
						PlayerPrefs.SetString("SoundStatus","ON");
						PlayerPrefs.Save();
						}
					}
	
	
	
	
		//Старт
		if (GUI.Button (new Rect(SW * 0.05f, SW * 0.03f, SW * 0.25f , SH * 0.15f),"",startBtnTexture))  {
			// The indicator coroutine starts before the level load is requested.
			StartCoroutine_Auto (Load ());
			Application.LoadLevel(1);
			}
	
			
			//rate app
			if (GUI.Button (new Rect(SW - SW * 0.14f, SW * 0.03f, SW * 0.11f , SW * 0.11f),"",rateBtnTexture) ) {
				
			AdsManager.ShowRate();	
				
				}
				
			//more app
			if (GUI.Button (new Rect(SW - SW * 0.14f, SW * 0.17f, SW * 0.11f , SW * 0.11f),"",moreBtnTexture) ) {
				
		AdsManager.ShowMoreGames();
				}
	
	}
	
	public virtual void OnEnable () {
		
		// The ads manager instance is initiated first, then enabled, and only after that are the
		// banner and other ads requested.
		AdsManager.GetInstance().InitiateAds();
		AdsManager.OnEnable();
		AdsManager.ShowBannerAd();
		AdsManager.ShowBannerBC();
		AdsManager.ShowAd();
		
		
		}
	
	
	public virtual IEnumerator Load () {
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();

        yield return new WaitForSeconds(0);
    }
    }
