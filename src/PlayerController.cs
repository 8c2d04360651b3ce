using UnityEngine;

/// <summary>
/// The player's vehicle controller, twin of AiController.
/// </summary>
public class PlayerController : CarController {

	public delegate void ClickAction();
	public static ClickAction OnGearChange;
}
