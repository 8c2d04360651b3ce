/*
 * Holds a camera move's start and end points, speed and final field of view.
 */
using UnityEngine;

public class CutSceneCamera : MonoBehaviour {

	public Transform StartPosition;
	public Transform EndPosition;
	public float TravelSpeed;
	public int EndFieldView;

}
