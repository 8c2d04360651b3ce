using UnityEngine;

/// <summary>
/// Lerps toward x = 10 only once, at start, by a fraction set by that frame's deltaTime.
/// </summary>
public class Demo : MonoBehaviour {

	public static int TestValue = 100;
    Vector3 Temp2 = Vector3.zero;
	// Use this for initialization
	void Start () {
        Temp2.x = 10f;
        transform.position = Vector3.Lerp(transform.position, Temp2 , Time.deltaTime*2);
	}
	// Update is called once per frame
	void Update () 
	{
            
	}
}
