/*
 * Shows the splash screen, then moves on once a go-ahead flag is set. Start finds the persistent
 * Singleton object, plays its music if the tutorial has already been seen, and starts a coroutine
 * that sets the flag after seven seconds, or at once if an ad is showing. Update then hides any
 * tutorial dialogues, requests an interstitial ad and loads the SceneNum_LoadLevel scene if the
 * tutorial is unseen, otherwise the garage at full volume.
 */
using UnityEngine;
using System.Collections;

public class SplashScreen : MonoBehaviour {

    public GameObject Text;
    private Singleton singletoneObj;


    public bool isTouchAllowed;


	public GameObject TutorialManagerObj;
	
	// Use this for initialization
	void Start () {
	
        // Requires a GameObject named Singleton to exist in the scene.
        singletoneObj = GameObject.Find("Singleton").GetComponent<Singleton>();
	
        if (Singleton.isTutorialShown)
		{
            singletoneObj.PlayBackgroundMusic();
        }
		
		StartCoroutine(Delay(7.0f));
    }

	

	private bool isGoAheadReceived;

	
	
	
	private IEnumerator Delay(float time_)
    {
		
		if (UnityAdsManager.UnityAdsManagerRef.isAdsShowing())
		{
			isGoAheadReceived = true;
		}





		yield return new WaitForSeconds(time_);
		isGoAheadReceived = true;
		
    }
	
	
	
	// Update is called once per frame
	void Update () {
	
	
		
		if (isGoAheadReceived == true)
		{
			if (Singleton.isTutorialShown == false )
			{
				


				if ( TutorialManager.TutObj != null )
				{
					TutorialManager.TutObj.HideNormalDialogueBox();
					TutorialManager.TutObj.HideGuideDialogueBox();
				}


				Advertisment.AdvertismentManagerRef.ShowInterstitialAd();
				Application.LoadLevel(Constants.SceneNum_LoadLevel);

				



				
			}
			else
			{
				if ( TutorialManager.TutObj != null )
				{
					TutorialManager.TutObj.HideNormalDialogueBox();
					TutorialManager.TutObj.HideGuideDialogueBox();
				}


				singletoneObj.GetComponent<AudioSource>().volume = 1.0f;
				Advertisment.AdvertismentManagerRef.ShowInterstitialAd();
				Application.LoadLevel(Constants.SceneNum_Garage);
			}
		}
	}
}
