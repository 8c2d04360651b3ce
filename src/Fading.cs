using UnityEngine;

/// <summary>
/// Beside CinematicsManager: fades a full-screen black texture in (to black) or out (back to the
/// scene).
/// </summary>
public class Fading : MonoBehaviour {

	public GUITexture FadeTexture;
	public float FadeSpeed = 2.0f;		// Share of full black per second

	private float Alpha = 0f;
	private int FadeDirection = -1;

	void Update () {
		Alpha = Mathf.Clamp01(Alpha + FadeDirection * FadeSpeed * Time.deltaTime);
		Color color = FadeTexture.color;
		color.a = Alpha;
		FadeTexture.color = color;
	}

	/// <summary>
	/// 1 fades to black, -1 back to the scene. Returns how many seconds the fade takes.
	/// </summary>
	public float BeginFade(int Direction_) {
		FadeDirection = Direction_;
		return 1f / FadeSpeed;
	}
}
