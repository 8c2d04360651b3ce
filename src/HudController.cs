using UnityEngine;

/// <summary>
/// The race HUD.
/// </summary>
public class HudController : MonoBehaviour {

	public static float GetCurrentRaceTime(bool isMarkTime_) {
		return 0f;
	}
}
