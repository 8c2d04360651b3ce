using UnityEngine;

/// <summary>
/// The reward box on the results' right side.
/// </summary>
public class ResultBoxOpen : MonoBehaviour {

	public void ShowBox() {
	}

	public bool isBoxShown() {
		return true;
	}
}
