/*
 * Turns this object to face Y 180 once, at start.
 */
using UnityEngine;
#pragma warning disable 0219
#pragma warning disable 0618
#pragma warning disable 0168
#pragma warning disable 0414
#pragma warning disable 0649

public class NewBehaviourScript : MonoBehaviour {
	public GameObject BikerModelTransform;
	
	// Use this for initialization
	void Start () {
		
		SetBikerFaceAtShowRoom();

	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	public void SetBikerFaceAtShowRoom()
	{
		
		// Vector3 is a struct, so the angles are copied, edited and assigned back, keeping X and
		// Z.
		Vector3 temp = transform.localEulerAngles;
		temp.y = 180;
		transform.localEulerAngles = temp;
		

	}
}
