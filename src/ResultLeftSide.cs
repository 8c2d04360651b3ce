using UnityEngine;

/// <summary>
/// The results' left side.
/// </summary>
public class ResultLeftSide : MonoBehaviour {

	public static bool AreStagesCompleted;
}
