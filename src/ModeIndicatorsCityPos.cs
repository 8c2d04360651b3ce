/*
 * Places this object at the inspector-set position for the current city, once in Awake. It uses
 * the same division of the defeated count by the per-city constant as ModeCities.
 */
using UnityEngine;

public class ModeIndicatorsCityPos : MonoBehaviour {

	public Vector3 NewyorkPos = Vector3.zero;
	public Vector3 LondonPos = Vector3.zero;
	public Vector3 TokyoPos = Vector3.zero;

	private Singleton singletonObj;

	void Awake()
	{
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		// Counts of nine or more keep the last city, Tokyo.
		if(singletonObj.GetNumberOfOpponentsDefeated() / Constants.NumberOfOponentsPerCity == 0)
		{
			transform.position = NewyorkPos;
		}
		if(singletonObj.GetNumberOfOpponentsDefeated() / Constants.NumberOfOponentsPerCity == 1)
		{
			transform.position = LondonPos;
		}
		if(singletonObj.GetNumberOfOpponentsDefeated() / Constants.NumberOfOponentsPerCity >= 2)
		{
			transform.position = TokyoPos;
		}
	}
}
