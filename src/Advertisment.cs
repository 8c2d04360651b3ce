using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;
using System;

public class Advertisment : MonoBehaviour {

	private BannerView bannerView;
	private BannerView shownBannerView;	// the banner on screen, destroyed when the next one is shown
	private InterstitialAd interstitial;	
	
	public static Advertisment AdvertismentManagerRef;
	
	bool isGarageAdShown;
	bool isModeSelectionAdShown;
	bool isBannerShown;
	bool isFirstScreenAdShown;
	
	string FullScreen_adUnitId;
	bool isShownad;

	public static int NextAdShownScreenID = 2;

	AdRequest request;
	int TokenNumber =1;
	
	void Awake()
	{
		 DontDestroyOnLoad(transform.gameObject);
		
		
		if(AdvertismentManagerRef == null)
		AdvertismentManagerRef = this;
		else {
		Destroy(transform.gameObject);
		return;
		}
		
		
		FullScreen_adUnitId ="YOUR_ADMOB_INTERSTITIAL_AD_UNIT_ID";
		
		MobileAds.Initialize("YOUR_ADMOB_APP_ID");	// the app id, not the interstitial unit id
		RequestInterstitial ();
		 
		
	}
	

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void RequestBanner()
    {
        #if UNITY_ANDROID
        string adUnitId = "YOUR_ADMOB_BANNER_AD_UNIT_ID"; 
        #elif UNITY_IPHONE
        string adUnitId = "Added Banner ad id";
        #else
        string adUnitId = "unexpected_platform";
        #endif

        // Create a 320x50 banner at the bottom of the screen.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        // Load a banner ad.
        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
	HideBanner();

    }
	
	public bool ShowBannerAd()
	{
	
		if(bannerView!=null){
		
		if(shownBannerView!=null)
		shownBannerView.Destroy();
		shownBannerView = bannerView;
		bannerView.Show();
		RequestBanner();
		return true;
		}
		return false;
	}
	
	public void HideBanner()
	{
	
	    bannerView.Hide();
	}
	
	public void RequestInterstitial()
   {

	// Initialize an InterstitialAd.
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }

        this.interstitial = new InterstitialAd(FullScreen_adUnitId);
        this.request =    new AdRequest.Builder().Build(); 

        this.interstitial.LoadAd(this.request);

        this.interstitial.OnAdFailedToLoad += InterstitialDelegate;
        this.interstitial.OnAdLoaded += InterstitialisLoaded;
	
	}
	
	public bool ShowInterstitialAd()
	{

	        Debug.Log ("Show Ad Called");


		  if (this.interstitial.IsLoaded())
		{
		
	        this.interstitial.Show();
		this.interstitial = null;	// the shown ad is left up: RequestInterstitial destroys only one not shown
		RequestInterstitial();
	        return true;
		}
		return false;
		
	}
	public bool isInterstitialsLoaded()
	{
		
	
	    if (this.interstitial.IsLoaded())
		return true;
		
		return false;
	}


	 public void InterstitialDelegate(object sender, EventArgs args)
     {
         /*Handle the FailedToReceive event here.*/

            RequestInterstitial();



     }

	 public void InterstitialisLoaded(object sender, EventArgs args)
     {
             Debug.Log("InterstitialLoaded  to serve");
		
	 }
}
