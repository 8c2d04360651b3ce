using UnityEngine;


/// <summary>
/// Offers an AdColony rewarded video through an on-screen button and grants level-scaled money when
/// AdColony reports success.
/// </summary>
public class MyV4VC : MonoBehaviour{
	
	public string AppID;
	public string ZoneID;
	bool isPlayed;
	
	public GUITexture WatchVideoButton;
	public GameObject MoneyText;
	
	TopHudManager TopHudManagerObj;
	// Use this for initialization
	void Start () {
	
		TopHudManagerObj = GameObject.Find("TopHudManager").GetComponent<TopHudManager> ();

		Initialize();
		WatchVideoButton.enabled = false;
		
	}
	
	
	
	
	/// <summary>
	/// Initialize this instance.
	/// </summary>
	  public void Initialize ()
	{
		// Callbacks are assigned before Configure so no result raised during setup is missed.
		AdColony.OnVideoFinished = OnVideoFinished;
		AdColony.OnV4VCResult = OnV4VCResult;

		AdColony.Configure (
			"version:1.0,store:google",
			AppID,
			ZoneID
			);
	}
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update ()
	{

		// The button is only ever switched on here, once AdColony reports a video ready for this
		// zone.
		if (AdColony.IsV4VCAvailable(ZoneID) && !WatchVideoButton.enabled)
		{
			WatchVideoButton.enabled = true;
		}

		
		if(Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				// The enabled check keeps a touch on a hidden button from starting a video;
				// disabling it afterwards blocks a second play until the next availability check.
				if (WatchVideoButton.HitTest(Input.GetTouch(0).position) && WatchVideoButton.enabled) {
					FlurryManager.FlurryManagerObj.LogCustomEvent("Video Watched");
					PlayV4VCAd (ZoneID, false, false);
					WatchVideoButton.enabled = false;
				}
			}
		}
	}


/// <summary>
/// Plays the V4VC ad.
/// </summary>
/// <param name="zoneID">Zone ID.</param>
/// <param name="prePopup">If set to <c>true</c> pre popup.</param>
/// <param name="postPopup">If set to <c>true</c> post popup.</param>
   public void PlayV4VCAd (string zoneID, bool prePopup, bool postPopup)	
	{
		if (AdColony.IsV4VCAvailable(zoneID))
		{
			Debug.Log("Play AdColony V4VC Ad");
			if (prePopup)
			{
				AdColony.OfferV4VC (postPopup, zoneID);
			}
			else
			{
				AdColony.ShowV4VC (postPopup, zoneID);
			}
		}
		else
		{
			Debug.Log("V4VC Ad Not Available");
		}
	}

	/// <summary>
	/// Raises the video finished event.
	/// </summary>
	/// <param name="ad_was_shown">If set to <c>true</c> ad_was_shown.</param>
	void OnVideoFinished(bool ad_was_shown)
	{
		Debug.Log ("On Video Finished");
	}
	
	   
	/// <summary>
	/// On v4vc result.
	/// </summary>
	/// <param name="success">If set to <c>true</c> success.</param>
	/// <param name="name">Name.</param>
	/// <param name="amount">Amount.</param>
	void OnV4VCResult (bool success, string name, int amount)
	{
		if(success)
		{
		 // The amount passed in by AdColony is replaced by the level-based amount.
		 amount = GetAdCurrency();	
		 MoneyText.GetComponent<GUIText>().guiText.text = "+"+amount;	
		 MoneyText.GetComponent<Animation>().animation.Play();	
		
		Debug.Log ("V4VC SUCCESS: name = " + name + ", amount = " + amount);
		
		// Money is granted only on this success path; a failed or skipped view pays nothing.
		TopHudManagerObj.SetDollarValue(amount,false,true);
		}
		else
		{
		Debug.LogWarning ("V4VC FAILED!");
		}				
	}
	
	public int GetAdCurrency()
	{
	
	// Tiers by player level: below 10 gives 75, 10 to 14 gives 100, 15 to 24 gives 150, 25 to 34
	// gives 200, 35 and above gives 300; level 12 yields 100.
	if(TopHudManagerObj.GetCurrentPlayerLevel()<10) {

			return 75;
		  }
		  else if(TopHudManagerObj.GetCurrentPlayerLevel()<15) {

			return 100;
		  }
		 else if(TopHudManagerObj.GetCurrentPlayerLevel()<25) {

			return 150;
		  }
		  else if(TopHudManagerObj.GetCurrentPlayerLevel()<35) {

			return 200;
		  }
		  else {
		  	return 300;
		  }
		

	}
}
