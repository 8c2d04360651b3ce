using UnityEngine;

/// <summary>
/// Career panel showing the selected gang's story, CPI, distance and reward; its race button loads
/// scene 4.
/// </summary>
public class ModeCareerBottomPanel : MonoBehaviour
{
		public GUIText StoryText;											// Reference to spawned game-object StoryText
		public GUIText CPIText;												// Reference to spawned game-object CPIText
		public GUIText DistanceText;										// Reference to spawned game-object DistanceText
		public GUIText RewardAmountText;									// Reference to spawned game-object RewardAmountText
		public GUITexture Pointer;											// Reference to spawned game-object Pointer
		public GUITexture RaceButton;										// Reference to spawned game-object RaceButton
		
		public int NumberOfCityOpponentDefeated 			= 0;			// How many Gangs a player had already defeated
	
		private Singleton singletonObj = null;								// Reference to Singleton gameobject
		private GangDetails GangDetailsObj = null;							// Reference to Details of selected gang
		private Color SelectedColor 		= new Color(0.6171875f , 0.62109375f, 0.26953125f, 1);	// Changin color when touch press
		
		private void Start()
		{
				singletonObj = GameObject.Find("Singleton").GetComponent(typeof(Singleton)) as Singleton;
				NumberOfCityOpponentDefeated = singletonObj.GetNumberOfOpponentsDefeated();
				
				GangDetailsObj = transform.GetComponent(typeof(GangDetails)) as GangDetails;
				
				StoryText.text = "" + GangDetailsObj.GetDialogue();									// Set Dialogue
				// Stored in the singleton so the race scene can read it after loading.
				singletonObj.DefeatGangDialogue = GangDetailsObj.GetDefeatDialogue();				// Setting defeat dialogue - old one to be replaced by the New one
				CPIText.text = "" + GangDetailsObj.GetCPI();										// Set CPI
				// Set DistanceText 1/4 Miles - 1  || otherwise 1/2 miles - 0
				if(GangDetailsObj.GetDistanceType() == 1)	
				{ DistanceText.text = "1/4 Mile";	}
				else
				{ DistanceText.text = "1/2 Mile";	}
				
				RewardAmountText.text = "" + GangDetailsObj.GetRewardAmount();						// Set RewardAmountText
				SetPointer();																		// Set Pointer Location
		}
		
		private void Update ()
		{
				
				if (Input.touchCount > 0)
				{
						// Only the Began phase counts, so one press triggers the load once.
						if(Input.GetTouch(0).phase == TouchPhase.Began)
						{
								if(RaceButton.HitTest (Input.GetTouch(0).position) == true && RaceButton.enabled == true)
								{
										singletonObj.MuteBackgroundMusic();
										transform.GetComponent(typeof(AudioSource)).audio.Play();
					
										RaceButton.color = SelectedColor;
										
										// Load Scene 4
										Application.LoadLevel(Constants.SceneNum_LoadLevel);
								}
						}
				}
		}
		
		public void SetPointer()
		{
				Vector3 viewPort = Pointer.transform.position;
				// The pointer sits over one of three slots chosen by defeats mod 3, e.g. 4
				// defeated gives 1, so x = 0.47.
				if(NumberOfCityOpponentDefeated % Constants.NumberOfOponentsPerCity == 0)
				{
					viewPort.x = 0.17f;
				}
				else if(NumberOfCityOpponentDefeated % Constants.NumberOfOponentsPerCity == 1)
				{
					viewPort.x = 0.47f;
				}
				else if(NumberOfCityOpponentDefeated % Constants.NumberOfOponentsPerCity == 2)
				{
					viewPort.x = 0.77f;
				}
				Pointer.transform.position = viewPort;
		}
}
