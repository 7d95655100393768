/*
 * Draws the in-game touch controls with immediate-mode GUI and turns screen touches into flags on
 * the player's InputControl component. Update polls every touch and routes it by phase to OnDown,
 * OnMove or OnUp, which set each gui_item's isPressed and the matching hold or press flag; OnGUI
 * then draws each item with its pressed or normal texture. The static isPause, isOver, isFinish
 * and isLoading flags choose between the control overlay and a dialog with restart and home
 * buttons. Pausing sets Time.timeScale to 0, and resume, restart and home set it back to 1.
 */
using UnityEngine;

public class ui_buttonsInGame : MonoBehaviour {		
	public Transform player;
	
	public GameObject levelLoadFadeObj;
	public GameObject FinishedInstance;
	public GameObject OverInstance;
							
	#region TEXTURE_VARIABLES

	//public variables
		public Texture2D tx_fireBtn;
		public Texture2D tx_aimBtn;
		public Texture2D tx_pickBtn;
		public Texture2D tx_pauseBtn;
		public Texture2D tx_reloadBtn;
		public Texture2D tx_resumeBtn;
		public Texture2D tx_restartBtn;
		public Texture2D tx_homeBtn;		
		
		public Texture2D tx_fireBtn_p;
		public Texture2D tx_aimBtn_p;
		public Texture2D tx_pickBtn_p;
		public Texture2D tx_pauseBtn_p;
		public Texture2D tx_reloadBtn_p;
		public Texture2D tx_resumeBtn_p;
		public Texture2D tx_restartBtn_p;
		public Texture2D tx_homeBtn_p;

		public Texture2D tx_pauseBG;
		public Texture2D tx_OverBG;
		public Texture2D tx_finishBG;
	
		public Texture2D tx_weapon;
		public Texture2D tx_weapon_p;
		Rect weapon_rect = new Rect(590,100,150,66);
		
		gui_item weapon;
		
		public Texture2D tx_jump;
		public Texture2D tx_jump_p;
		Rect jump_rect = new Rect(665,250,100,100);
	
		gui_item jump;
	
	///////////////////////
		
		public static bool isOver = false;
		public static bool isFinish = false;
		public static bool isLoading = false;
		
		public Texture2D tx_left;
		public Texture2D tx_up;
		public Texture2D tx_right;
		public Texture2D tx_down;
		
		public Texture2D tx_left_p;
		public Texture2D tx_up_p;
		public Texture2D tx_right_p;
		public Texture2D tx_down_p;

	///////////////////////

	//private variables	
		gui_item left;
		gui_item up;
		gui_item right;
		gui_item down;
		
		int width = 800;
		int height = 480;
	
		
		//buttons region
		gui_item fireBtn;
		Rect fireBtn_rect = new Rect(665, 355, 100, 100);
		
		gui_item pickBtn;
		Rect pickBtn_rect = new Rect(10, 267.5f, 65, 65);
		
		gui_item aimBtn;
		Rect aimBtn_rect = new Rect(598, 390, 65, 65);
		
		gui_item pauseBtn;
		Rect pauseBtn_rect = new Rect(0, 0, 78, 78);
		
		gui_item reloadBtn;
		Rect reloadBtn_rect = new Rect(598, 267.5f, 65, 65);
		
		gui_item resumeBtn;
		Rect resumeBtn_rect = new Rect(474, 294, 253, 94);
		
		gui_item restartBtn;
		Rect restartBtn_rect = new Rect(347, 404, 101, 106);

		gui_item homeBtn;
		Rect homeBtn_rect = new Rect(775, 404, 101, 106);
		
		Rect left_rect = new Rect(10, 400, 27, 50);
		Rect up_rect = new Rect(37, 373, 50, 27);
		Rect right_rect = new Rect(87, 400, 27, 50);
		Rect down_rect = new Rect(37, 450, 50, 27);
	
		Rect dialogBG_rect = new Rect(159, 155, 883, 411);
		
		Vector3 downPos = Vector3.zero;
		

	#endregion
		
	#region INPUT_VARIABLES
		/// <summary>
		/// Found on the player in Start; every input handler below writes its flags here.
		/// </summary>
		InputControl InputComponent;
		
	#endregion		
	
	#region UPDATE_METHODS

	public static bool isPause = false;
		 /// <summary>
		 /// Any stored SoundStatus other than "OFF", including a missing key, leaves the volume at
		 /// full.
		 /// </summary>
		 void Start () {
				/////////////Check sound settings/////////////////////////
			if(PlayerPrefs.GetString("SoundStatus") == "OFF")
			AudioListener.volume = 0.0f;	
			else
			AudioListener.volume = 1.0f;
			
			InputComponent = player.GetComponent<InputControl>();
			
			Init_gui_items();
			
			// The flags are static, so they keep their values across scene loads; for example,
			// restart leaves isLoading true when it reloads the level, and without this reset
			// OnGUI would draw nothing in the new scene.
			isPause = isOver = isFinish = isLoading = false;
			AdsManager.HideBannerAd ();
			
		 }
		 void Update () {
		 // Escape pauses as soon as the key goes down, while the on-screen pause button only acts
		 // on release in OnUp. Update and OnGUI keep running at timeScale 0, so the dialog stays
		 // usable.
		 if( Input.GetKeyDown(KeyCode.Escape)){
			
			isPause = true;
			Time.timeScale = 0;
			AdsManager.ShowBannerAd();
			AdsManager.ShowBannerBC ();
			AdsManager.ShowAd();
			
			}
			checkInputTouches();
		 }

		
	#endregion
	
		 
	#region INPUT_CHECK_METHODS
	
		private bool printMsgs = false;
		private bool mIsmouseDown = false;
		void checkInputTouches () //check for touches only, called from update
		{
						// A Stationary touch is handled like Began, so OnDown runs again every
						// frame a finger rests. Touches in the Canceled phase reach no handler.
						for (int i = 0; i < Input.touchCount; i++){
								if (printMsgs)
										print ("Touch " + i + Input.GetTouch (i).phase.ToString ());// see when the touch is recognised for debugging
								if (Input.GetTouch (i).phase == TouchPhase.Began || Input.GetTouch (i).phase == TouchPhase.Stationary) {
					
										mIsmouseDown = true; 
										OnDown (CommonMethods.ConvertToMousePoints (Input.GetTouch (i).position));
				
								}
				
								else if (Input.GetTouch (i).phase == TouchPhase.Moved) {
										OnMove (CommonMethods.ConvertToMousePoints (Input.GetTouch (i).position));
                       
								}
				
                
								else if (Input.GetTouch (i).phase == TouchPhase.Ended) {
										mIsmouseDown = false;
										OnUp (CommonMethods.ConvertToMousePoints (Input.GetTouch (i).position));
                        
								}
						}
	   
		}	
	
		/// <summary>
		/// Each call first clears the use hold and the flags of the buttons but fire and aim. When
		/// several fingers are down, the last touch handled in a frame decides which of those stay
		/// set. Fire and aim stay pressed until a finger lifts.
		/// </summary>
		void OnDown (Vector3 pos)
	{
		
		pickBtn.isPressed =	pauseBtn.isPressed =resumeBtn.isPressed =restartBtn.isPressed =homeBtn.isPressed =reloadBtn.isPressed =false;
			InputComponent.useHold = InputComponent.pausePress =false;
			downPos = pos;
		
		// While any dialog is up, only the dialog buttons are hit-tested. The game controls keep
		// whatever flags they had until OnUp clears them.
		if(isOver || isPause||isFinish){
			if(resumeBtn.mRect.Contains(pos)){
					resumeBtn.isPressed = true;
			}
			if(restartBtn.mRect.Contains(pos)){
					restartBtn.isPressed = true;
			}
			if(homeBtn.mRect.Contains(pos)){
					homeBtn.isPressed = true;
			}
		}
		else{
			// Fire, reload, weapon, jump and direction flags are only ever set here, never
			// cleared; they stay true while the finger is down until OnUp resets them.
			if(fireBtn.mRect.Contains(pos)){
				fireBtn.isPressed = true;
				InputComponent.fireHold = true;
			}
			
			if(aimBtn.mRect.Contains(pos) && !aimBtn.isPressed){
				aimBtn.isPressed = true;
				// This flips the zoom state instead of setting it, once per press: a resting finger
				// keeps aimBtn pressed until OnUp.
				InputComponent.zoomHold = !InputComponent.zoomHold ;
			}
			
			if(pickBtn.mRect.Contains(pos)){
				pickBtn.isPressed = true;
				InputComponent.useHold = true;
			}	
			
			
			if(pauseBtn.mRect.Contains(pos)){
				pauseBtn.isPressed = true;
			}
			
			if(reloadBtn.mRect.Contains(pos)){
				reloadBtn.isPressed = true;
				InputComponent.reloadPress = true;
			}
	
			
			if(weapon.mRect.Contains(pos))
			{
				weapon.isPressed = true;
				InputComponent.selectNextPress = true;
			}
			
			if(jump.mRect.Contains(pos))
			{
				jump.isPressed = true;
				InputComponent.jumpPress = true;
			}
			
			// In the unscaled layout the pad forms a cross: left covers x 10–37, right x 87–114,
			// up y 373–400 and down y 450–477. A touch in the centre square (x 37–87, y 400–450)
			// hits no arrow.
			if(left.mRect.Contains(pos))
			{
				left.isPressed = true;
				InputComponent.leftHold = true;
			}
			if(right.mRect.Contains(pos))
			{
				right.isPressed = true;
				InputComponent.rightHold = true;
			}
			if(down.mRect.Contains(pos))
			{
				down.isPressed = true;
				InputComponent.backHold = true;
			}
			if(up.mRect.Contains(pos))
			{
				up.isPressed = true;
				InputComponent.forwardHold = true;
			}

				
		}	
		
	}

	void OnMove (Vector3 pos)
	{
		// Sliding onto an arrow clears the other three, so only one direction is held at a time.
		// Sliding into the centre square or off the pad changes nothing, and the last direction
		// stays held.
		if(left.mRect.Contains(pos))
			{
				right.isPressed = up.isPressed = down.isPressed = false;
				InputComponent.rightHold = InputComponent.backHold = InputComponent.forwardHold =  false;
				
				left.isPressed = true;
				InputComponent.leftHold = true;
				print("leftHold");
			}
			
			if(right.mRect.Contains(pos))
			{
				left.isPressed = up.isPressed = down.isPressed = false;
				InputComponent.leftHold = InputComponent.backHold = InputComponent.forwardHold =  false;
				
				right.isPressed = true;
				InputComponent.rightHold = true;
				print ("rightHold"); 
			}
			
			if(down.mRect.Contains(pos))
			{
				left.isPressed = right.isPressed = up.isPressed = false;
				InputComponent.leftHold = InputComponent.rightHold  = InputComponent.forwardHold =  false;
				
				down.isPressed = true;
				InputComponent.backHold = true;
				print ("backHold");
			}
			
			if(up.mRect.Contains(pos))
			{
				left.isPressed = right.isPressed = down.isPressed = false;
				InputComponent.leftHold = InputComponent.rightHold = InputComponent.backHold = false;
				
				up.isPressed = true;
				InputComponent.forwardHold = true;
				print ("forwardHold");
			}
		
	}
	
	/// <summary>
	/// Any finger lifting clears every game-control flag, even if another finger is still on fire
	/// or a direction arrow.
	/// </summary>
	void OnUp (Vector3 pos)
	{
		fireBtn.isPressed = aimBtn.isPressed = pickBtn.isPressed = reloadBtn.isPressed = false;
		InputComponent.fireHold = false;
		InputComponent.useHold = false;
		InputComponent.reloadPress = false;
		
		
		weapon.isPressed = false;
		InputComponent.selectNextPress = false;
		
		jump.isPressed = false;
		InputComponent.jumpPress = false;
		
		InputComponent.leftHold = InputComponent.rightHold = InputComponent.backHold = InputComponent.forwardHold = false;
		
		up.isPressed = false;
		down.isPressed = false;
		left.isPressed = false;
		right.isPressed = false;
		
		
		// Dialog actions need both the isPressed flag from OnDown and a release inside the same
		// rect. Pressing restart, sliding off and releasing therefore does nothing.
		if(resumeBtn.mRect.Contains(pos) && resumeBtn.isPressed){
					resumeBtn.isPressed = false;
					isPause = false;
			
					Time.timeScale = 1;
					FinishedInstance.SetActive(false);
					OverInstance.SetActive(false);
				  AdsManager.HideBannerAd();
					
		}
		
		// isLoading makes OnGUI draw nothing while the fade runs. Time.timeScale goes back to 1
		// first, because the pause left it at 0.
		if(restartBtn.mRect.Contains(pos) && restartBtn.isPressed){
					restartBtn.isPressed = false;
					isOver = false;
					isPause = false;
					isLoading = true;
					isFinish = false;
			
					Time.timeScale = 1;	
					GameObject go  = (GameObject)Instantiate(levelLoadFadeObj);
					go.GetComponent<LevelLoadFade>().FadeAndLoadLevel(Color.black,2.0f,false);
					AdsManager.HideBannerAd();
		}
		// Scene 0 is the first scene in the build list. The static flags are left as they are here
		// and are reset by Start in the next scene that contains this component.
		if(homeBtn.mRect.Contains(pos) && homeBtn.isPressed){
					homeBtn.isPressed = false;
					FinishedInstance.SetActive(false);
					OverInstance.SetActive(false);
					Time.timeScale = 1;
					Application.LoadLevel(0);
		}
		// After isPause is set, OnDown takes the dialog branch, so the next touches reach only
		// resume, restart and home.
		if(pauseBtn.isPressed && pauseBtn.mRect.Contains(pos)){
				pauseBtn.isPressed = false;
				isPause = true;
				Time.timeScale = 0;
				AdsManager.ShowBannerAd();
				AdsManager.ShowBannerBC ();
	            AdsManager.ShowAd();
			}

		
		// Clears any press that was released outside its button, so it cannot fire on a later
		// release.
		resumeBtn.isPressed = restartBtn.isPressed = pauseBtn.isPressed = homeBtn.isPressed  = false;
	}
	
	/// <summary>
	/// Only one state is drawn, in priority order: pause, then over, then finish. While a restart
	/// is loading, nothing is drawn.
	/// </summary>
	void OnGUI () {
			
			//draw gui buttons depending the state and reflect boolean values
			
			if(isPause){ //draw game paused and dimmed background dialog
				GamePaused();
			}
			else if (isOver){
				GameOver();
			}
			else if (isFinish){
				GameFinished();
			}
			else if(!isLoading){

				DrawTexture(fireBtn);
			
				DrawTexture(aimBtn);
			
				DrawTexture(pickBtn);
				
				DrawTexture(pauseBtn);
				
				DrawTexture(reloadBtn);
				
				DrawTexture(weapon);	

				DrawTexture(jump);
				
				
				DrawTexture(left);
				
				DrawTexture(up);
				
				DrawTexture(right);
				
				DrawTexture(down);
				
			}
			
		}
	
	void DrawTexture(gui_item item){
		// The pressed texture is used whenever isPressed is set.
		GUI.DrawTexture(item.mRect,item.isPressed == true?item.mTexturePressed:item.mTexture);
	}
	void Init_gui_items(){
				 fireBtn = new gui_item(	tx_fireBtn,tx_fireBtn_p,fireBtn_rect);
				 aimBtn = new gui_item(	tx_aimBtn,tx_aimBtn_p,aimBtn_rect);
				 pickBtn = new gui_item(	tx_pickBtn,tx_pickBtn_p,pickBtn_rect);
				 pauseBtn = new gui_item(	tx_pauseBtn,tx_pauseBtn_p,pauseBtn_rect);
				 reloadBtn = new gui_item(	tx_reloadBtn,tx_reloadBtn_p,reloadBtn_rect);
				 
				 // The dialog buttons use the four-argument constructor, which passes isDialog to
				 // scaleRect.
				 resumeBtn = new gui_item(tx_resumeBtn,tx_resumeBtn_p,resumeBtn_rect,true);
				 restartBtn = new gui_item(tx_restartBtn,tx_restartBtn_p,restartBtn_rect,true);
				 homeBtn = new gui_item(tx_homeBtn,tx_homeBtn_p,homeBtn_rect,true);
				 
				left = new gui_item(tx_left,tx_left_p,left_rect);
				up = new gui_item(tx_up,tx_up_p,up_rect);
				right = new gui_item(tx_right,tx_right_p,right_rect);
				down = new gui_item(tx_down,tx_down_p,down_rect);
				
				weapon = new gui_item(tx_weapon,tx_weapon_p,weapon_rect);
				jump = new gui_item(tx_jump,tx_jump_p,jump_rect);
				 
	}
	
	void GamePaused()
				{
					// A new item is built on every draw, so scaleRect runs on dialogBG_rect each
					// time. The background is drawn first so the buttons appear on top of it.
					DrawTexture(new gui_item(tx_pauseBG,tx_pauseBG,dialogBG_rect,true));
					DrawTexture(resumeBtn);
					DrawTexture(restartBtn);
					DrawTexture(homeBtn);
				}
	void GameFinished()
	{
		// The finished and game-over dialogs draw only restart and home, with no resume button.
		DrawTexture(new gui_item(tx_finishBG,tx_finishBG,dialogBG_rect,true));
		DrawTexture(restartBtn);
		DrawTexture(homeBtn);
	}
	void GameOver()
	{
		DrawTexture(new gui_item(tx_OverBG,tx_OverBG,dialogBG_rect,true));
		DrawTexture(restartBtn);
		DrawTexture(homeBtn);
	}

	#endregion
}

/// <summary>
/// Pairs a normal and a pressed texture with a rect and a pressed flag. Rect is a struct, so
/// scaleRect changes only this item's copy; the caller's layout rect is left untouched. mRect is
/// the rect that OnDown and OnUp test against the converted touch points.
/// </summary>
public class gui_item {
	public Texture2D mTexture;
	public Texture2D mTexturePressed;
	public Rect mRect;
	public bool isPressed;
	
	public gui_item(Texture2D texture,Texture2D texturePressed, Rect rec){
		mTexture = texture;
		mTexturePressed = texturePressed;
		mRect = rec;	
		isPressed = false;
		CommonMethods.scaleRect(ref mRect);
	}
	
	public gui_item(Texture2D texture,Texture2D texturePressed, Rect rec, bool isDialog){
		mTexture = texture;
		mTexturePressed = texturePressed;
		mRect = rec;	
		isPressed = false;
		CommonMethods.scaleRect(ref mRect,isDialog);
	}
}
