using UnityEngine;

/// <summary>
/// Stretches sizes made for the 1280x480 reference screen to the current screen.
/// </summary>
public class ScaleController {
	const float referenceWidth = 1280f;
	const float referenceHeight = 480f;

	public static Rect scaledRect(float x, float y, float width, float height) {
		float sx = Screen.width / referenceWidth;
		float sy = Screen.height / referenceHeight;
		return new Rect(x * sx, y * sy, width * sx, height * sy);
	}

	/// <summary>
	/// Widens the x scale by the screen's aspect over the reference aspect, so a plane made for the
	/// reference screen fills the width.
	/// </summary>
	public static void setGameObjectScale(Transform transform) {
		Vector3 scale = transform.localScale;
		scale.x *= ((float)Screen.width / Screen.height) / (referenceWidth / referenceHeight);
		transform.localScale = scale;
	}
}
