using UnityEngine;

public class CarUnlockingLevel : MonoBehaviour {
	/// <summary>
	/// One required level per vehicle ID, 10 slots by default.
	/// </summary>
	public  int[] RequiredLevel = new int[CarProperties.NumberOfCars];
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
