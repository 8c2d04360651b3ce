/*
 * Keeps a single Unity Ads manager alive across scene loads and wraps the readiness checks and
 * display of plain and rewarded ads. The service is initialized only by the instance that survives
 * Awake.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsManager : MonoBehaviour {

	public static bool isShowAdRequired;

	public static UnityAdsManager UnityAdsManagerRef = null;

	// Use this for initialization
	
	void Awake()
	{
		 DontDestroyOnLoad(transform.gameObject);
		
		
		// The first instance to wake keeps the static reference; later copies are destroyed.
		if(UnityAdsManagerRef == null)
		UnityAdsManagerRef = this;
		else {
		Destroy(transform.gameObject);
		return;
		}
		
		       Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID", false);
	}
	
	void Start () {
	
	}
	
	public void ShowIntertialAds()
	{
		ShowAdWhenReady();
	}
	
	
	void ShowAdWhenReady() {
	        if (Advertisement.IsReady()) {
		    Advertisement.Show();
	        }
	 }

	public bool isAdsShowing()
	{
		return Advertisement.isShowing;
	}
	public void ShowRewardedVideos(System.Action<ShowResult> resultCallback)
	{

	        // If the rewarded zone is not ready, the method returns without calling
	        // resultCallback, so a caller waiting on it gets no result.
	        if (Advertisement.IsReady("rewardedVideoZone")) {
		    Advertisement.Show("rewardedVideoZone", new ShowOptions { resultCallback = resultCallback });
	        }
		
		
	}
	
	
	public bool isRewardedVideoAvailable()
	{
	
		 if (Advertisement.IsReady("rewardedVideoZone")) {
			return true;
	        } 
	
	return false;
	}
}
