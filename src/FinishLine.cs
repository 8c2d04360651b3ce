using UnityEngine;

public class FinishLine : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	void OnTriggerEnter (Collider other ) {

		// Destroys the whole GameObject of whatever collider enters this trigger.
		Destroy( other.transform.gameObject);

	}
}
