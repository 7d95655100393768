using UnityEngine;

/// <summary>
/// The player's input state: ui_buttonsInGame sets these flags from the on-screen buttons, and the
/// player's controls read them.
/// </summary>
public class InputControl : MonoBehaviour {
	public bool fireHold;
	public bool zoomHold;
	public bool useHold;
	public bool reloadPress;
	public bool selectNextPress;
	public bool jumpPress;
	public bool pausePress;

	public bool forwardHold;
	public bool backHold;
	public bool leftHold;
	public bool rightHold;
}
