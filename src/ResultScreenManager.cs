/*
 * Runs the result screen scene. Awake records the current scene and resets the restart and ad
 * counters after a restart. Start shows or hides the Next, Restart and Back buttons depending on
 * mode, tutorial state and whether the player won. Update turns the first touch on a visible
 * button into a scene change, and it credits the reward total on any new touch.
 */
using UnityEngine;

public class ResultScreenManager : MonoBehaviour 
{
	public GameObject LeftSide;
	public GameObject RightSide;	
	public GUITexture NextButton;
	public GUITexture RestartButton;	
	public GUITexture BackButton;	
	
	private Singleton singletonObj;
	
	void Awake()
	{
		Singleton.CurrentScene = Constants.SceneNum_ResultScreen;
		
		// A restart from an earlier result screen raises this flag, which the block below consumes
		// at once to reset the restart count and the ad counters.
		if (Singleton.RestartCount >= 1)
			Singleton.ShowResultScreenAd = true;
		
		if (Singleton.ShowResultScreenAd)
		{
			Singleton.ShowResultScreenAd = false;
			Singleton.RestartCount = 0;
			UnityAdsManager.isShowAdRequired = false;
			Singleton.NumberOfGamePlayedBeforeAds = 0;
		}
	}
	
	void Start ()
	{		
		singletonObj = GameObject.Find ("Singleton").GetComponent<Singleton> ();
		
		if(singletonObj.GetUserSelectedMode() == 0)
		{
			RestartButton.guiTexture.enabled = false;			
		}
		BackButton.guiTexture.enabled = false;
		
		if(singletonObj.GetUserSelectedMode() == 1)
		{
			if(!Singleton.isTutorialShown)
			{
				if(singletonObj.isPlayerFirst)
				{
					RestartButton.guiTexture.enabled = false;
					NextButton.guiTexture.enabled = true;
				}
				else
				{
					NextButton.guiTexture.enabled = false;
					RestartButton.guiTexture.enabled = true;
				}
			}	
		}
	}
	
	void Update () 
	{
		// Taps are ignored until the reward bars give the go-ahead, unless the tutorial is already
		// done or mode 0 is active.
		if((RightSide.GetComponent<ResultRightSide>().isGoAheadSignalRecieved() || Singleton.isTutorialShown || singletonObj.GetUserSelectedMode () == 0))
		{
			if(Input.touchCount > 0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Began)
				{
					//Next Button
					if(NextButton.HitTest(Input.GetTouch(0).position) && NextButton.enabled)
					{
						Singleton.RestartCount = 0;
						if(singletonObj.GetUserSelectedMode() == 0)
							Application.LoadLevel(Constants.SceneNum_ResultGangBattle);	
						else
						{
							//First time
							if(!Singleton.isTutorialShown)
								Application.LoadLevel(Constants.SceneNum_ModeSelection);
							else
								Application.LoadLevel(Constants.SceneNum_Garage);
						}
					}
					
					if(singletonObj.GetUserSelectedMode() != 0)
					{
						//RestartButton
						if(RestartButton.HitTest(Input.GetTouch(0).position) && RestartButton.enabled)
						{						
							// Application.LoadLevel switches scenes at the end of the frame, so
							// the increment and the reward credit below still run, and the next
							// Awake sees the new count.
							Application.LoadLevel(Constants.SceneNum_Gameplay);
							Singleton.RestartCount ++;
						}
					}
					
					// Any new touch credits the reward total, so skipping the bar animation still
					// pays it once.
					RightSide.GetComponent<ResultRightSide>().SetTotalRewardValue();
				}
			}
		}
	}
}
