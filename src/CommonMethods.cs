using UnityEngine;

/// <summary>
/// Screen helpers of the in-game GUI. Touches have their origin at the bottom left, GUI rects at the
/// top left.
/// </summary>
public class CommonMethods {

	// The game buttons are laid out for 800x480, the dialogs for 1200x720.
	const float gameWidth = 800, gameHeight = 480;
	const float dialogWidth = 1200, dialogHeight = 720;

	public static Vector3 ConvertToMousePoints (Vector2 touchPosition) {
		return new Vector3(touchPosition.x, Screen.height - touchPosition.y, 0);
	}

	public static void scaleRect (ref Rect rect) {
		scaleRect(ref rect, gameWidth, gameHeight);
	}

	public static void scaleRect (ref Rect rect, bool isDialog) {
		if (isDialog)
			scaleRect(ref rect, dialogWidth, dialogHeight);
		else
			scaleRect(ref rect);
	}

	static void scaleRect (ref Rect rect, float layoutWidth, float layoutHeight) {
		float scaleX = Screen.width / layoutWidth;
		float scaleY = Screen.height / layoutHeight;
		rect.x *= scaleX;
		rect.width *= scaleX;
		rect.y *= scaleY;
		rect.height *= scaleY;
	}
}
