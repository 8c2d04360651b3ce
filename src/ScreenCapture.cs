using UnityEngine;
using System.Collections;

/// <summary>
/// On the screenshot camera: reads a rectangle of the screen into a texture once the frame is drawn.
/// </summary>
public class ScreenCapture : MonoBehaviour {

	private Texture2D CapturedTexture;
	private bool isCaptured;

	public void TakeScreenshot(int x, int y, int width, int height) {
		StartCoroutine(ReadScreen(new Rect(x, y, width, height)));
	}

	IEnumerator ReadScreen(Rect area_) {
		// The screen holds the finished frame only at its end.
		yield return new WaitForEndOfFrame();
		CapturedTexture = new Texture2D((int)area_.width, (int)area_.height);
		CapturedTexture.ReadPixels(area_, 0, 0);
		CapturedTexture.Apply();
		isCaptured = true;
	}

	public bool isPictureCaptured() {
		return isCaptured;
	}

	public void SetPictureCaptured(bool Status_) {
		isCaptured = Status_;
	}

	public Texture2D GetCatpuredTexture() {
		return CapturedTexture;
	}
}
