/*
 * Opens the store page when the first touch begins on the rate-us button, after logging which
 * scene the tap came from. Other scripts turn the button off and on through the Disable and Enable
 * methods.
 */
using UnityEngine;

public class RateUsManager : MonoBehaviour {
	
	private Singleton singletonObj;
	public GUITexture RateUsButton;
	
	// Use this for initialization
	void Start () {
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.touchCount > 0)
		{
			// Only the first touch is tested, and a disabled button ignores taps.
			if(RateUsButton.HitTest(Input.GetTouch(0).position) && RateUsButton.enabled == true)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					// Any scene other than the gang battle result is logged as Garage.
					if(Singleton.CurrentScene == Constants.SceneNum_ResultGangBattle)
					{
						FlurryManager.FlurryManagerObj.LogCustomEvent("RateUs Clicked ResultGangBattle");
					}
					else
					{
						FlurryManager.FlurryManagerObj.LogCustomEvent("RateUs Clicked Garage");
					}
					
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.dragracer");
				}
			}
		}
	}
	
	
	public void DisableRateUsButton()
	{
		RateUsButton.enabled = false;
	}
	
	
	public void EnableRateUsButton()
	{
		RateUsButton.enabled = true;
	}
	
}
