using UnityEngine;

/// <summary>
/// Slides the chosen race-mode panel up, and when its race button is hit, stores that panel's
/// settings in the singleton and loads the race scene.
/// </summary>
public class ModeBottomManager : MonoBehaviour
{
		public GameObject MapManagerObj						= null;				// Reference to spawned game-object MapManagerObj 
		public GameObject ModeCitiesObj						= null;				// Reference to spawned game-object ModeCitiesObj 
		
		public GameObject[] BottomPanels 					= new GameObject[3];	// Refernce to spawned game-object BottomPanels
		
		private MapManager MapManagerRef 					= null;					// Refernce to MapManager.cs 
		private ModeCities ModeCitiesRef					= null;					// Refernce to ModeCities.cs
		private int previousShownPanelID					= -1;					// Hold previous pannel selection's ID
		public	int currentShowingPanelID					= -1;					// Hold current selected Constant panel's ID 
		
		private Vector3 DefaultHidePos 						= Vector3.zero;			// Used for hiding bottom pannels
		
		public bool isStartTranslation 						= false;				
		private Singleton singletonObj ;											// Reference to spawned game-object Singleton 
		private TopHudManager TopHudObj;											// Reference to spawned game-object TopHudManager 
		
		private AudioSource[] AudioBuffer;	// 0 --> Select Button
		
		/**	PanelID
		* 	0 ==> Mode_GangBattle
		*	1 ==> Mode_StreetRace
		* 	2 ==> Mode_BeatTime
		*/
		
		#region Initialize_References && Return To Scene1 when starting the game.
		private void Awake()
		{
				// Set in Awake so it is already in place before any Start in this scene runs.
				Singleton.CurrentScene = Constants.SceneNum_ModeSelection;
		}
		
		private void Start()
		{
				// Singleton
				singletonObj = GameObject.Find("Singleton").GetComponent(typeof(Singleton)) as Singleton;
				
				// TopHudManager
				TopHudObj = GameObject.FindGameObjectWithTag("TopHudManager").GetComponent(typeof(TopHudManager)) as TopHudManager;
				
				// Resetting Singleton variables - MAGIC NUMBER RULE
				singletonObj.QuickRaceCarID = -1;
				// -1 means no quick-race car has been picked yet, so SaveRaceConfiguration rolls a
				// random opponent only while it stays -1.
				singletonObj.QuickRaceCarColor = -1;
				
				// MapManager
				MapManagerRef 	= MapManagerObj.gameObject.GetComponent(typeof(MapManager)) as MapManager;
				
				// ModeCities
				ModeCitiesRef 	= ModeCitiesObj.gameObject.GetComponent(typeof(ModeCities)) as ModeCities;
				
				AudioBuffer = new AudioSource[1];
				// This replaces the array made just above; index 0 is the first AudioSource on
				// this object.
				AudioBuffer = transform.GetComponents<AudioSource>();
				
				// Panel 0's start position is used as the hidden position for every panel.
				DefaultHidePos = BottomPanels[0].transform.position;
				
				if(Singleton.isGamePlayTutorialShown)												// i.e. already played - hence show Back Button
				{
						TopHudObj.EnableBackButton();
				}
				else																				// First Time, hence, hide back button
				{
						TopHudObj.DisableBackButton();
				}
		}
		#endregion // Initialize_References
		
		private void Update ()
		{
				if(isStartTranslation)
				{
						// Runs every frame until the panel reaches rest and ShowBottomPanel clears
						// the flag.
						ShowBottomPanel(currentShowingPanelID);										// Get panel selection - Gang Battle or Street Race or Beat Time
				}

				// GangBattle
				if(MapManagerRef.IsGangBattleSelected()) 											// If IsGangBattleSelected returns true, then check whether the selected city is the one currently staying
				{
						// A mode's panel opens only for the city the player is currently in;
						// otherwise the open panel is hidden.
						if(ModeCitiesRef.isThisMyCurrentCity() == true)															// is ?	===> Animate sliding up and show--> 
						{
								isStartTranslation = true;
								currentShowingPanelID = 0;										// Saving it as global variable
						}
						else																							// : ===>  Just hide the current bottom pannel
						{
								HideCurrentBottomPanel();
						}
				}
				
				// StreetRace
				if(Singleton.isTutorialShown){
				// Street race and beat time react only after the tutorial has been shown.
				if(MapManagerRef.IsStreetRaceSelected())	
				{
						if(ModeCitiesRef.isThisMyCurrentCity() == true)						// If IsStreetRaceSelected returns true, then check whether the selected city is the one currently staying
						{
								isStartTranslation = true;
								currentShowingPanelID = 1;
						}
						else
						{
								HideCurrentBottomPanel();
						}
				}
				
				// BeatTime
				if(MapManagerRef.IsBeatTimeSelected())	
				{
						if(ModeCitiesRef.isThisMyCurrentCity() == true)
						{
								isStartTranslation = true;
								currentShowingPanelID = 2;
						}
						else
						{
								HideCurrentBottomPanel();
						}
				}
		}
				// Update raceMode if the Race button inside the currently opened Bottom pannel is hit.
				if((BottomPanels[0].GetComponent(typeof(ModeGangBattle)) as ModeGangBattle).isRaceButtonHit() == true)	// GangBattle
				{
						// Gang battle launching is not gated by the tutorial flag, unlike street
						// race below.
						AudioBuffer[0].Play();
						
							if(TutorialManager.TutObj != null)
								TutorialManager.TutObj.HideNormalDialogueBox();
						

						// Settings must be stored before LoadLevel, because the singleton is what
						// carries them into the race scene.
						SaveRaceConfiguration();	// Save necessary configuration to start the selected race
						
						// Switch to Scene-3 - GangBattle
						Application.LoadLevel(Constants.SceneNum_GangScreen);
				}
				
				// Street race and beat time launching and the back action work only after the
				// tutorial has been shown.
				if(Singleton.isTutorialShown)
				{
				if((BottomPanels[1].GetComponent(typeof(ModeStreetRace)) as ModeStreetRace).isRaceButtonHit() == true || (BottomPanels[2].GetComponent(typeof(ModeBeatTime)) as ModeBeatTime).isRaceButtonHit() == true)	//  StreetRace or BeatTime		
				{
						singletonObj.MuteBackgroundMusic();
						AudioBuffer[0].Play();
						
						SaveRaceConfiguration();	// Save necessary configuration to start the selected race
						
						// Switch to Scene-4 - StreetRace or BeatTime
						Application.LoadLevel(Constants.SceneNum_LoadLevel);
				}

				// When Back Button is pressed, load Scene 1, GUI
				if(TopHudObj.isBackButtonPressed() || Input.GetKeyDown(KeyCode.Escape))
				{
						Application.LoadLevel(Constants.SceneNum_Garage);
				}
				}
		}
		
		private void SaveRaceConfiguration()
		{
				// The stored mode id equals the panel id: 0 gang battle, 1 street race, 2 beat
				// time.
				singletonObj.SetUserSelectedMode(currentShowingPanelID);
				
				// Gang Battle - Attributes & Coins to earn ==> Car Exchange
				if(currentShowingPanelID == 0)
				{
						// Saving to singleton
						singletonObj.SetAiCarSpwanId((BottomPanels[0].GetComponent(typeof(ModeGangBattle)) as ModeGangBattle).GetAiCarSpwanID());
						singletonObj.SetModeRaceDistance((BottomPanels[0].GetComponent(typeof(ModeGangBattle)) as ModeGangBattle).GetSelectedDistance());
						singletonObj.SetRewardAmount((BottomPanels[0].GetComponent(typeof(ModeGangBattle)) as ModeGangBattle).GetRewardAmount());
						// The lost amount is read from the street race panel's reward at argument
						// 0, even in gang battle.
						singletonObj.SetLostAmount((BottomPanels[1].GetComponent(typeof(ModeStreetRace)) as ModeStreetRace).GetRewardAmount(0));
				}
				
				if(currentShowingPanelID == 1)
				{
						// Finding the start and end ID for RaceCar selection
						int startID = singletonObj.GetUserSelectedCar() - 1;
						// Opponent range around the player's car: car 4 gives 3 to 6, and the
						// upper bound is capped at 9.
						int endID = singletonObj.GetUserSelectedCar() + 2;
						
						if(startID <= 0)
						{
							startID = 0;
						}
						
						if(endID > 9)
						{
							endID = 9;
						}
						
						if(singletonObj.QuickRaceCarID == -1)
						{
							// Random.Range with ints excludes the upper bound; a car already
							// picked is kept for retries.
							singletonObj.QuickRaceCarID = Random.Range(startID, endID);
						}
						
						singletonObj.SetAiCarSpwanId(singletonObj.QuickRaceCarID);
						
						singletonObj.SetModeRaceDistance((BottomPanels[1].GetComponent(typeof(ModeStreetRace)) as ModeStreetRace).GetSelectedDistance());
						singletonObj.SetRewardAmount((BottomPanels[1].GetComponent(typeof(ModeStreetRace)) as ModeStreetRace).GetRewardAmount());
						singletonObj.SetModeDifficultyLevel((BottomPanels[1].GetComponent(typeof(ModeStreetRace)) as ModeStreetRace).GetSelectedDifficulty());
				}
				
				if(currentShowingPanelID == 2)
				{
						singletonObj.SetModeRaceDistance((BottomPanels[2].GetComponent(typeof(ModeBeatTime)) as ModeBeatTime).GetSelectedDistance());
						singletonObj.SetRewardAmount((BottomPanels[2].GetComponent(typeof(ModeBeatTime)) as ModeBeatTime).GetRewardAmount());
						singletonObj.SetBeatTime((BottomPanels[2].GetComponent(typeof(ModeBeatTime)) as ModeBeatTime).GetTimeToBeat());
				}
		}
		
		#region BOTTOM PANEL MOTION
		
		private void ShowBottomPanel (int PannelId_)
		{
				
				// When the bottom panel rolled down for the first time, move the city2 to top !
				if(previousShownPanelID == -1)
				{
						// City2's Movement
						MapManagerObj.transform.position = Vector3.Lerp(MapManagerObj.transform.position, new Vector3(0.0f,0.0f,0.0f), Time.deltaTime * 4.0f);
						// Lerp only approaches its target, so the map snaps to the origin once it
						// is close.
						if(MapManagerObj.transform.position.y >= -0.008f)
						{
								MapManagerObj.transform.position = new Vector3(0.0f,0.0f,0.0f);
						}
			
				}
				
				// Hide already opened bottom menu and Slide somewhare else/ hide
				if(previousShownPanelID != PannelId_ && previousShownPanelID >= 0)
				{
					// When switching modes, the previous panel jumps straight to the hidden
					// position.
					BottomPanels[previousShownPanelID].transform.position = DefaultHidePos;
				}
				
				// Remember the panel now being shown
				if(previousShownPanelID != PannelId_)
				{
					previousShownPanelID = PannelId_;							
				}
			
				// Step 1st - Pop-out the bottom bar
				BottomPanels[PannelId_].transform.position = Vector3.Lerp(BottomPanels[PannelId_].transform.position, new Vector3(0.0f,0.0f,0.0f), Time.deltaTime * 5.0f);
				
				// Within 0.02 of the origin the panel snaps into place and the animation stops.
				if(Mathf.Abs(BottomPanels[PannelId_].transform.position.y) < 0.020)
				{
						isStartTranslation = false;
						MapManagerObj.transform.position = new Vector3(0.0f,0.0f,0.0f);
						BottomPanels[PannelId_].transform.position = new Vector3(0.0f,0.0f,0.0f);
				}
		}
		
		public void HideCurrentBottomPanel()
		{
					
				if(currentShowingPanelID >= 0)
				{
						BottomPanels[currentShowingPanelID].transform.position = DefaultHidePos;
				}
		}
		
		public void ShowCurrentBottomPanel()
		{
				if(currentShowingPanelID >= 0)
				{
						isStartTranslation = true;																						// Execute animation
				}
		}
		
		#endregion // BOTTOM PANEL MOTION
		
}
