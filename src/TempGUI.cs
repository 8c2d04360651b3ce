using UnityEngine;

public class TempGUI : MonoBehaviour
{
	private GUITexture GearBox;
	
	// Use this for initialization
	void Start ()
	{
		// Needs a GUITexture on this object. Update hit-tests it on each new touch.
		GearBox = transform.gameObject.GetComponent<GUITexture>();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.touchCount > 0)
		{	
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				if(GearBox.HitTest(Input.GetTouch(0).position))
				{
				}
			}
		}
	}
}
