/*
 * Runs one drag race scene from spawn to result. Awake resets the shared race statistics on the
 * Singleton object, then waits one second in a coroutine before spawning the AI car, the player
 * car and the camera rig. Update polls the player controller on each unpaused frame. When the
 * player crosses the finish, it copies both cars' times and speeds into the Singleton, decides the
 * winner and plays the matching sound and animations. Timed coroutines then show the win or lose
 * message, maybe a lose-guide hint, and photograph each car in turn, after which ads may be shown
 * and the result scene is loaded.
 */
using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour {

	private Singleton 		singletonObj;
	public int 				SelectedCar;
	private int				SelectedTrackLength		=	1;
	private CarList		 	CarListObj;
	/// <summary>
	/// Shared scratch position: the finish background is placed at its starting zero value, then
	/// its z becomes 50 for the finish message, and that change stays in the field.
	/// </summary>
	private Vector3			TempPosition			=	Vector3.zero; 

	public Transform 		PlayerCarSpwanPos;	
	public Transform 		AiCarSpwanPos;
	public Transform 		FinishLine_1_4_mile;
	public Transform 		FinishLine_1_2_mile;

	public Transform 		FinishStatusTriggerLine_1_4_mile;
	public Transform 		FinishStatusTriggerLine_1_2_mile;

	public GameObject 		FinishLineMark_1_4_Mile;
	public GameObject 		FinishLineMark_1_2_Mile;

	[HideInInspector]
	public GameObject 		PlayerCarObject;
	private GameObject 		AiCarObject;

	private PlayerController 	playerControllerRef;
	private AiController 		AiControllerRef;
	private CameraManager 		CameraManagerRef;

	public GameObject 		CameraManagerObj;
	public GameObject 		HudObj;
	
	/// <summary>
	/// Static, so any script can read it without a reference; Update sets it to false once the
	/// player reaches the finish.
	/// </summary>
	public static bool 		isRaceStarted;
	/// <summary>
	/// Holds back the HUD: Awake sets it to true, and Update creates the HUD only after it reads
	/// false, which nothing in this class sets after Awake.
	/// </summary>
	public static bool		isCinematicsRunning = false;

	private bool			isHudActivated;
	public Transform 		CarPictureSpwanPos;			// To Display picture in victory screen
	public GameObject 		ScreenshotCamera; 			// Camera to capture car screenshot

	/// <summary>
	/// Zero means no estimate was made; PrepareResultScreen then falls back to the AI controller's
	/// own finish time.
	/// </summary>
	private float 			EstimatedAiFinishTime;
	
	/// <summary>
	/// Position of the finish line picked by SetupFinishLines; Update uses its z to measure how far
	/// the AI car got.
	/// </summary>
	private Vector3 		FinishLine;					// Player Finish line

	private AudioSource[] 	AudioBuffer;
	private int 			AiCarIDSpawn;

	private bool 			isIntroTutorialShown;
	private bool 			iFinishCameraActivated;		// For Camera Shake effect when the car reached finish line.
	private bool			isResultSoundPlayed;
	private bool			isResultPlayerAnimplayed;
	private bool			isFinishMessageShown;

	public GameObject 		FinishMessgae;
	public GameObject 		FinishBackground;
	private Animator 		AnimatorObj;
	private bool			isLoseGuideShown;

	/// <summary>
	/// Progress flags for the two-step photo sequence in CaptureCarScreenshots: the player car is
	/// shot first, then the AI car, and isScreenCapturing marks a request still waiting for its
	/// texture.
	/// </summary>
	private bool			isPlayerCarPictureCaptured;
	private bool			isAiCarPictureCaptured;
	private bool			isScreenCapturing;

	private void Awake(){

		GuiPorting.OnPortingDone	+=	DisableAfterPorting; // Switches off result screen when porting is done

		singletonObj = GameObject.Find ("Singleton").GetComponent<Singleton>();
		CarListObj = GameObject.FindGameObjectWithTag("CarList").GetComponent<CarList>();
		
		Singleton.CurrentScene = Constants.SceneNum_Gameplay;
		singletonObj.MuteBackgroundMusic();
		singletonObj.DisableAudio();

		AnimatorObj = FinishMessgae.GetComponent<Animator>();

		// Resets the winner flag and the start and shift counters on the Singleton before the race
		// begins.
		singletonObj.isPlayerFirst				= false;
		singletonObj.isPefectStart				= 0;
		singletonObj.NumberOfGoodShifts 			= 0;
		singletonObj.NumberOfPerfectShifts 			= 0;

		// Until the gameplay tutorial has been shown, the player always races car 1 and the stored
		// selection is ignored.
		if(!Singleton.isGamePlayTutorialShown){
			SelectedCar = 1;
		}else{
			SelectedCar = singletonObj.GetUserSelectedCar();
		}

		isCinematicsRunning = true;

		// Spawning waits one second; until then the controller references stay null and Update
		// skips the race checks.
		StartCoroutine(SpwanCars(1f));
	}

	/// <summary>
	/// Hides the finish text and background, then unsubscribes itself from the static event, so it
	/// runs once per subscription.
	/// </summary>
	private void DisableAfterPorting(){

		FinishMessgae.SetActive(false);
		FinishBackground.SetActive(false);

		GuiPorting.OnPortingDone -= DisableAfterPorting;
	}

	private void OnDestroy(){

		// The static event would keep this destroyed manager if the scene went before porting.
		GuiPorting.OnPortingDone -= DisableAfterPorting;
	}

	private void Start () {

		AudioBuffer	=	new AudioSource[1];
		AudioBuffer	=	transform.GetComponents<AudioSource>();
		
		SetupFinishLines();

		// Counts races toward the ad cycle: for example a count of 3 becomes 4 here, raises
		// UnityAdsManager.isShowAdRequired and drops back to 0.
		Singleton.NumberOfGamePlayedBeforeAds++;

		if(Singleton.NumberOfGamePlayedBeforeAds >= 4){
			UnityAdsManager.isShowAdRequired = true;
			Singleton.NumberOfGamePlayedBeforeAds = 0;
		}
	}
	
	private void Update () {

		// Skips all race checks while the game is paused with a time scale of zero.
		if(Time.timeScale != 0){
			if(playerControllerRef != null){
				if(playerControllerRef.isFinishLineReached){
				
					CameraManagerRef.DeregisterCameraEvents();
					
					// If the AI has not finished when the player does, the player counts as first
					// and the AI time may have to be estimated.
					if(AiControllerRef.isFinishLineReached == false){
						
						singletonObj.isPlayerFirst	=	true;
						
						// dist is the AI car's z over the span from the player spawn to the finish
						// line. For example, with the finish 400 units ahead of a spawn at z 0, an
						// AI car at z 200 gives 0.5, and a player time of 10 s gives an estimate
						// of 10 × 1.5 = 15 s. At 0.85 or more, no estimate is made and the AI's
						// own time is used.
						float dist	=	this.GetAiCarObject().transform.position.z/(FinishLine.z-PlayerCarSpwanPos.position.z);
						
						if (dist < 0.85f) {
							EstimatedAiFinishTime	=	playerControllerRef.GetFinishTime()*(2f-dist);
						}
					}
	
					// This block runs again on each later frame while isFinishLineReached stays
					// true, so PrepareResultScreen guards its sound and animations with flags.
					isRaceStarted	=	false;
					
					PrepareResultScreen();
				}

				// Switches to the finish camera the first time the status trigger line is reported
				// reached.
				if(playerControllerRef.isStatusLineReached && !iFinishCameraActivated){
					iFinishCameraActivated = true;

					CameraManagerRef.ActivateCamera(CameraManager.Index.Finisline_Forth);
				}
			}

			if(isCinematicsRunning == false){
				// The HUD is created once, on the first unpaused frame after the cinematics flag
				// drops; the pedal tutorial dialogue comes with it only if neither tutorial flag
				// is set.
				if(!isHudActivated){
					ActivateHUD();

					if(TutorialManager.TutObj != null){
						if(!singletonObj.isPedalTutorialShown && !Singleton.isTutorialShown){
							singletonObj.isPedalTutorialShown = true;
							TutorialManager.TutObj.ShowNormalDialogue(Constants.Tut_PedalID);
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// A race distance of 1 picks the quarter-mile line and any other value the half-mile line. The
	/// unused line's finish and status colliders are disabled so the cars cannot trigger it, and
	/// its marker is hidden.
	/// </summary>
	public void SetupFinishLines(){

		if(singletonObj.GetModeRaceDistance() == 1) {

			FinishLine_1_2_mile.transform.collider.enabled = false;
			FinishStatusTriggerLine_1_2_mile.transform.collider.enabled = false;

			FinishLineMark_1_2_Mile.SetActive(false);
			FinishLineMark_1_4_Mile.SetActive(true);

			FinishLine	=	FinishLine_1_4_mile.position;
		}else{

			FinishLine_1_4_mile.transform.collider.enabled = false;
			FinishStatusTriggerLine_1_4_mile.transform.collider.enabled = false;

			FinishLineMark_1_4_Mile.SetActive(false);
			FinishLineMark_1_2_Mile.SetActive(true);

			FinishLine	=	FinishLine_1_2_mile.position;
		}//End else
	}
	
	private void PrepareResultScreen(){

		// AUDIO : AUDIO result sound   PLAYER POSITION WINNER OR LOSER CONDITION
		singletonObj.PlayerFinishTime	= playerControllerRef.GetFinishTime();
		singletonObj.PlayerTopSpeed		= playerControllerRef.GetTopSpeed();
		singletonObj.PlayerCrossSpeedSixty		= playerControllerRef.GetCrossSixtySpeed();
		singletonObj.PlayerCrossSpeedHundered	= playerControllerRef.GetCrossHunderedSpeed();
	
		if(EstimatedAiFinishTime <= 0){
			singletonObj.AiFinishTime	= AiControllerRef.GetFinishTime();
		}else{
			singletonObj.AiFinishTime	= EstimatedAiFinishTime;
		}

		// Ties are judged on times rounded to three decimals and go to the player: 12.3454 and
		// 12.3449 both format as 12.345, so the player is marked first and the AI time becomes
		// 12.3459, which keeps the stored times apart.
		string playerFinishTime 	= "" + (singletonObj.PlayerFinishTime).ToString("F3"); 
		string aiFinishTime			= "" + (singletonObj.AiFinishTime).ToString("F3");

		if(playerFinishTime == aiFinishTime){
			singletonObj.isPlayerFirst	= true;
			singletonObj.AiFinishTime += 0.001f;
		}

		// The flags let repeated calls from Update play the result sound and animations only once.
		if(!singletonObj.isPlayerFirst){
			if(!isResultSoundPlayed){
				isResultSoundPlayed = true;

				AudioBuffer[1].Play(); // LOSE AUDIO Sound
			}

			if(!isResultPlayerAnimplayed){
				isResultPlayerAnimplayed = true;
				playerControllerRef.PlayerLoseAnim();
				AiControllerRef.PlayPlayerWinningAniamtion();
			}	 
		}else{
			if(!isResultPlayerAnimplayed){
				isResultPlayerAnimplayed = true;
				playerControllerRef.PlayPlayerWinningAniamtion();
				AiControllerRef.PlayerLoseAnim();
			}
		}

		singletonObj.AiTopSpeed			= AiControllerRef.GetTopSpeed();
		singletonObj.AiCrossSpeedSixty			= AiControllerRef.GetCrossSixtySpeed();
		singletonObj.AiCrossSpeedHundered		= AiControllerRef.GetCrossHunderedSpeed();
		
		// Silences the player car's engine audio, which SetupPlayerCar started.
		PlayerCarObject.transform.GetComponent<AudioSource>().audio.Stop();

		// The finish message follows five seconds later.
		StartCoroutine(Delay(5f)); 
	}
	
	private IEnumerator Delay (float time_) {
		
		yield return new WaitForSeconds(time_);

		// Shows the message at most once, then starts the 1.5 s timer that leads to the
		// screenshots.
		if(isFinishMessageShown == false){
			isFinishMessageShown = true;
			ShowFinishMessage();
		}

		StartCoroutine(MessageDisplayTime(1.5f));
	}
	
	private void ShowFinishMessage(){

		// Restores normal time before the message appears.
		Time.timeScale = 1f;

		FinishBackground.transform.position = TempPosition;
		FinishBackground.SetActive(true);

		TempPosition.z = 50f;

		GUIText txt = FinishMessgae.GetComponent<GUIText>();

		if(singletonObj.isPlayerFirst){ 
			txt.text = "YOU WIN!";
			txt.color = Color.green;
		}else{ 

			// Each loss raises the static lose counter; once it reaches 3, MessageDisplayTime can
			// show the lose guide and reset the counter to 0.
			Singleton.LoseCount ++;

			txt.text = "YOU LOSE!";
			txt.color = Color.red;
		}//End else

		FinishMessgae.transform.position = TempPosition;
		FinishMessgae.SetActive(true);

		// The Animator's ShowMessage bool starts the animation on the finish text.
		AnimatorObj.SetBool("ShowMessage",true);
	}

	private IEnumerator MessageDisplayTime(float time_){
			
		yield return new WaitForSeconds(time_);

		// The lose guide appears at most once per race, only when the tutorial is done, the player
		// lost and the count has reached 3; the screenshots start either way.
		if(Singleton.isTutorialShown){
			if(TutorialManager.TutObj != null){

				if(!isLoseGuideShown && !singletonObj.isPlayerFirst && Singleton.LoseCount >= 3){
					isLoseGuideShown	=	true;
					TutorialManager.TutObj.ShowGuidDialogue(Constants.Tut_LoseGuide);
					Singleton.LoseCount	=	0;
				}
			}
		}

		CaptureCarScreenshots();
	}

	private IEnumerator SpwanCars(float time_){
		yield return new WaitForSeconds(time_);
		GetCarsReadyForRace();
	}

	/// <summary>
	/// The AI car is set up before the player car, and the camera rig is spawned last at the
	/// player's start pose.
	/// </summary>
	private void GetCarsReadyForRace(){
		SetupAiCar();
		SetupPlayerCar();

		GameObject cameraGo				= Instantiate(CameraManagerObj,PlayerCarSpwanPos.position,PlayerCarSpwanPos.rotation) as GameObject;	
		CameraManagerRef 				= cameraGo.GetComponent<CameraManager>();
	}
	
	private void ActivateHUD(){

		isHudActivated = true;
		
		GameObject HudObjGO		=	Instantiate(HudObj,new Vector3(0f,0f,0f),PlayerCarSpwanPos.rotation) as GameObject;	
	}

	/// <summary>
	/// Spawns the chosen car at the player start, names it, forces unit scale, starts its engine
	/// audio and enables its PlayerController; bike models also get the mount animation.
	/// </summary>
	private void SetupPlayerCar(){
		PlayerCarObject 				= Instantiate(CarListObj.GetCar(SelectedCar),PlayerCarSpwanPos.position,PlayerCarSpwanPos.rotation) as GameObject;
		PlayerCarObject.name  			= "VehiclePlayer";
		PlayerCarObject.transform.localScale = new Vector3(1f,1f,1f);

		PlayerCarObject.transform.GetComponent<AudioSource>().audio.Play();

		playerControllerRef				= PlayerCarObject.GetComponent<PlayerController>();
		playerControllerRef.enabled		= true;

		if(PlayerCarObject.GetComponent<CarController>().isBikeModel){
		
			PlayerCarObject.GetComponent<CarController>().BikeModelObj.GetComponent<BikeAnimationManager>().SetBikeAnimation(Constants.BikeAnim_Mount);
		}
	}
	
	/// <summary>
	/// Does the same as SetupPlayerCar for the opponent, whose car ID comes from the Singleton; no
	/// engine audio is started here.
	/// </summary>
	private void SetupAiCar(){

		AiCarObject 				= Instantiate(CarListObj.GetCar(singletonObj.GetAiCarSpwanId()),AiCarSpwanPos.position,AiCarSpwanPos.rotation) as GameObject;
		AiCarObject.name 			= "VehicleAi";	
		AiCarObject.transform.localScale = new Vector3(1f,1f,1f);
		
		AiControllerRef				= AiCarObject.GetComponent<AiController>();
		AiControllerRef.enabled		= true;

		if(AiCarObject.GetComponent<CarController>().isBikeModel){
			AiCarObject.GetComponent<CarController>().BikeModelObj.GetComponent<BikeAnimationManager>().SetBikeAnimation(Constants.BikeAnim_Mount);
		}
	}

	public GameObject GetPlayerCarObject(){
		return PlayerCarObject;
	}

	public GameObject GetAiCarObject(){
		return AiCarObject;
	}

// SCREEN SHOT SECTION ////////////////////////////////////////////////////////////
	
	// This section captures the screen shot of player car and ai car with nice background.
	// It then sets these captured images in respected place holder
	// This image will be disaplyed on result screen
	private void CaptureCarScreenshots(){
	
		// Making both rigidbodies kinematic stops physics from moving the cars while they are
		// posed for the photo.
		ScreenshotCamera.SetActive(true);

		if(AiCarObject != null){
			AiCarObject.rigidbody.isKinematic = true;
		}

		if(PlayerCarObject != null){
			PlayerCarObject.rigidbody.isKinematic = true;
		}

		/// If player is not capturerd- capture it - once it captures , switch on Ai car and wait for soemtime. 
		/// Then if it is captured - just exit from this method. Results are captured. 
		if(PlayerCarObject != null && !isPlayerCarPictureCaptured){

			// Each call either starts a capture or checks for its result, so the sequence needs
			// more calls until isPictureCaptured reports true.
			if(!isScreenCapturing){

				if(PlayerCarObject.GetComponent<CarController>().isBikeModel){
					PlayerCarObject.GetComponent<CarController>().BikeModelObj.GetComponent<BikeAnimationManager>().SetBikeAnimation(Constants.BikeAnim_Drive);
				}

				PlayerCarObject.transform.position = CarPictureSpwanPos.position;

				ScreenshotCamera.GetComponent<ScreenCapture>().TakeScreenshot(0, 0, Screen.width, Screen.height);			
				isScreenCapturing = true;
			}

			if(ScreenshotCamera.GetComponent<ScreenCapture>().isPictureCaptured()){

				singletonObj.PlayerCarTexture 	= ScreenshotCamera.GetComponent<ScreenCapture>().GetCatpuredTexture();
				PlayerCarObject.SetActive(false);

				isPlayerCarPictureCaptured 		= true;
				isScreenCapturing				= false;
			}//End if
		}//End if

		if(isPlayerCarPictureCaptured && AiCarObject != null && !isAiCarPictureCaptured){

			if(!isScreenCapturing){

				if(AiCarObject.GetComponent<CarController>().isBikeModel){
					AiCarObject.GetComponent<CarController>().BikeModelObj.GetComponent<BikeAnimationManager>().SetBikeAnimation(Constants.BikeAnim_Drive);

					// Bike type 2 moves the photo spot 2 units along negative x; the shared
					// Transform itself is moved, so the offset stays for later use.
					if(AiCarObject.GetComponent<CarController>().BikeType == 2){
						Vector3 temppos	=	 CarPictureSpwanPos.position;
						temppos.x -= 2f;
						CarPictureSpwanPos.position = temppos;

						Debug.Log("Points added for gang in result screen");
					}
				}

				AiCarObject.transform.position = CarPictureSpwanPos.position;

				// Clears the completed flag left by the player shot; without this, the next check
				// would read it and take the texture before the AI photo exists.
				ScreenshotCamera.GetComponent<ScreenCapture>().SetPictureCaptured(false);
				ScreenshotCamera.GetComponent<ScreenCapture>().TakeScreenshot(0, 0, Screen.width, Screen.height);
				isScreenCapturing = true;
			}

			if(ScreenshotCamera.GetComponent<ScreenCapture>().isPictureCaptured()){

				singletonObj.AiCarTexture = ScreenshotCamera.GetComponent<ScreenCapture>().GetCatpuredTexture();
				AiCarObject.SetActive(false);

				isAiCarPictureCaptured = true;
				isScreenCapturing		= false;

				Time.timeScale = 1f;

				// This section marks the gear tutorial flag as true
				if(TutorialManager.TutObj != null){
					if(!singletonObj.isGearTutorialShown){
						singletonObj.isGearTutorialShown = true;
					}
				}
				
				// Turns audio back on, undoing the DisableAudio call in Awake.
				singletonObj.EnableAudio();

				// Shows an interstitial when the race count is 2 or more, or 1 before the tutorial
				// is done; the advertisement manager is used if its interstitial is loaded,
				// otherwise UnityAdsManager.
				if(Singleton.NumberOfGamePlayedBeforeAds >= 2 || (!Singleton.isTutorialShown && Singleton.NumberOfGamePlayedBeforeAds == 1)){

					if(Advertisment.AdvertismentManagerRef.isInterstitialsLoaded()){
						Advertisment.AdvertismentManagerRef.ShowInterstitialAd(); 
						
					}else{
						UnityAdsManager.UnityAdsManagerRef.ShowIntertialAds();
					}

					// Before the tutorial is finished, the count restarts after each ad.
					if(!Singleton.isTutorialShown){
						Singleton.NumberOfGamePlayedBeforeAds = 0;
					}
				}

				// Loads the result scene; the captured textures and times reach it through the
				// Singleton.
				Application.LoadLevel(Constants.SceneNum_ResultScreen);
			}//End if
		}//End if
	}
///////////////////////////////////////////////////////////////////////////////////
}
