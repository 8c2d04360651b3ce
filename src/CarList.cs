using UnityEngine;

/// <summary>
/// The vehicle prefabs, indexed by car ID: the player's bikes 0 to 9 and the rivals' up to 13. Lives
/// on an object tagged "CarList".
/// </summary>
public class CarList : MonoBehaviour {

	public GameObject[] Cars;

	public GameObject GetCar(int CarID_) {
		return Cars[CarID_];
	}
}
