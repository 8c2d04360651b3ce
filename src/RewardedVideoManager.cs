/*
 * Shows a watch-video button once the ads manager reports a rewarded video ready, plays the video
 * when a touch begins inside the button, and pays currency scaled by player level when the video
 * finishes. Start looks up the TopHudManager and hides the button. Update turns the button back on
 * whenever a video is available. HandleShowResult is the callback passed with the show request.
 */
using UnityEngine;
using UnityEngine.Advertisements;


public class RewardedVideoManager : MonoBehaviour {

	bool isPlayed;
	
	public GUITexture WatchVideoButton;
	public GameObject MoneyText;
	
	TopHudManager TopHudManagerObj;
	
	// Use this for initialization
	void Start () {
	
	
		TopHudManagerObj = GameObject.Find("TopHudManager").GetComponent<TopHudManager> ();

		WatchVideoButton.enabled = false;
		
	}
	
	// Update is called once per frame
	void Update () {


	    if (UnityAdsManager.UnityAdsManagerRef.isRewardedVideoAvailable() && !WatchVideoButton.enabled)
		{
			WatchVideoButton.enabled = true;
		}

		
				if(Input.touchCount > 0)
				{
					if(Input.GetTouch(0).phase == TouchPhase.Began)
					{
						// Only the first touch counts, and the button is disabled at once so one
						// tap starts one video.
						if (WatchVideoButton.HitTest(Input.GetTouch(0).position) && WatchVideoButton.enabled) {
							FlurryManager.FlurryManagerObj.LogCustomEvent("Video Watched");
    							UnityAdsManager.UnityAdsManagerRef.ShowRewardedVideos(HandleShowResult);
    							WatchVideoButton.enabled = false;
						}
					}
				}
	}
	
	// The reward is paid only for a video watched to the end.
	void HandleShowResult(ShowResult result){
		if(result == ShowResult.Finished)
			RewardCurrency();
	}
	
	public void RewardCurrency(){
		
		int amount = GetAdCurrency();
		MoneyText.GetComponent<GUIText>().guiText.text = "+"+amount;	
		MoneyText.GetComponent<Animation>().animation.Play();	
		TopHudManagerObj.SetDollarValue(amount,false,true);
	}
	
	public int GetAdCurrency()
	{
	
	// Tiers are checked from lowest up: level 12 fails the first test but is below 15, giving 100;
	// level 35 or more gets 300.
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
