/*
 * Turns touches inside a fixed screen square into fire input. Each frame, a touch there posts the
 * CheckFireSemi notification and plays Breath2 on the BreathAnim object, and OnGUI draws the fire
 * texture slightly larger while it is pressed. Update and OnGUI both stop early while
 * GameController.isPause is set or GameController.maxHealth is zero or less.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(GUITexture))]

public class FireButton : MonoBehaviour {


	
	private int touchCount;

	public Texture2D FireTexture;
	public Texture2D FireNot;

	/// <summary>
	/// Set to false by an OnGUI pass that finds a touch on the button; OnGUI draws the enlarged
	/// texture and then sets it back to true.
	/// </summary>
	private bool istexFire = true;
	
	private float SW;
	private float SH;
	private Rect rectFire;
	
	/// <summary>
	/// Screen size is read once, in Start, as the engine refuses it at construction. The touch
	/// rect and both drawn rects use these cached values.
	/// </summary>
	public FireButton () {

	
	}

	public virtual void Start () {	
		SW = Screen.width;
		SH = Screen.height;
		// Touch positions count y from the bottom, so a rect starting 0.1*SH up covers about the
		// area of the texture that OnGUI draws 0.7*SH from the top. With SH = 720 its side is
		// 155.52 px.
		rectFire = new Rect(SW - SH* 0.237f, SH - SH*0.9f, SH *  0.216f , SH * 0.216f);

		// pixelInset returns a struct copy, so each field is changed on a local Rect and written
		// back. The height is also taken from Screen.width, which keeps the texture square.
		Rect inset = guiTexture.pixelInset;
		inset.x =  Screen.width * 0.8f ;
		guiTexture.pixelInset = inset;

		inset = guiTexture.pixelInset;
		inset.y =  Screen.height * 0.1f;
		guiTexture.pixelInset = inset;
		
		inset = guiTexture.pixelInset;
		inset.width =  Screen.width * 0.1f;
		guiTexture.pixelInset = inset;
		
		inset = guiTexture.pixelInset;
		inset.height =  Screen.width * 0.1f;
		guiTexture.pixelInset = inset;

		}
	





	
	// Update is called once per frame
	public virtual void Update () {

		if (GameController.isPause || GameController.maxHealth <= 0)
			return;
		
		for (int i = 0; i < Input.touchCount; i++) {
			if (rectFire.Contains(Input.GetTouch (i).position) && Input.touchCount > 0) {
				istexFire = false;
				NotificationCenter.DefaultCenter().PostNotification(this, "CheckFireSemi");
				
				GameObject.Find("BreathAnim").animation.Play("Breath2");
				
				}
			
			}

		}


	public virtual void OnGUI () {
		
		
		if (GameController.isPause || GameController.maxHealth <= 0)
			return;
		
		// OnGUI checks the touches itself because it resets istexFire after every draw.
		for (int i = 0; i < Input.touchCount; i++) {
			if (rectFire.Contains(Input.GetTouch (i).position) && Input.touchCount > 0) {
				istexFire = false;
				
				GameObject.Find("BreathAnim").animation.Play("Breath2");
				}
			}

		if (!istexFire) {
			istexFire = true;
			// The pressed look is drawn 5 px up and left at 0.236*SH wide instead of 0.216*SH,
			// e.g. 169.92 px against 155.52 px at SH = 720.
			GUI.DrawTexture(new Rect(SW - SH* 0.237f -5, SH*0.7f-5, SH * 0.236f , SH * 0.236f),FireTexture);
			
			} else {
			
		GUI.DrawTexture (new Rect (SW - SH * 0.237f, SH * 0.7f, SH * 0.216f, SH * 0.216f), FireTexture);
			
			}
		}
			
	}
