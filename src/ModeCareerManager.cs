using UnityEngine;

/// <summary>
/// Slides in the current set of three gang members, then slides up the bottom panel; cross marks
/// and the selector are set after porting.
/// </summary>
public class ModeCareerManager : MonoBehaviour
{
		public GameObject BottomPannel;
		public GUITexture Logo;
		public GUITexture Title;
	
		public float TranslationSpeed = 2.0f;
		
		// 3 Sets of E-member Cards
		public GameObject[] MemberCards = new GameObject[3];
		
		// Three different logo
		public Texture2D[] LogoCollection = new Texture2D[3];
		public Texture2D[] TitleCollection = new Texture2D[3];
		
		private int Index;
	
		GameObject[] Characters = new GameObject[3];
		private bool isCharacterTansitionDone = false;
		private bool isBottomPanelShifted = false;
		private int NumberOfCityOpponentDefeated = 0;
		
		private Singleton singletonObj;				// Reference to singleton						
		private AudioSource[] AudioBuffer;			// 0	--> isTranslationSoundPlayed
													// 1	--> isBottomSliderSoundPlayed
		private bool isTranslationSoundPlayed = false;
		private bool isBottomSliderSoundPlayed = false;
		
		private void Awake()
		{
			 singletonObj = GameObject.Find("Singleton").GetComponent(typeof(Singleton)) as Singleton;
			 NumberOfCityOpponentDefeated = singletonObj.GetNumberOfOpponentsDefeated();
		
				Singleton.CurrentScene = Constants.SceneNum_GangScreen;
				
				//Audio
				AudioBuffer = new AudioSource[2];
				AudioBuffer = transform.GetComponents<AudioSource>();
				
				SpawnGangCharacters();
		
				// Card marks must be set after porting has repositioned the screen; the handler
				// unsubscribes itself.
				GuiPorting.OnPortingDone += SetupCharacterAfterPorting;									// Get the details of list positions after the screen setup change from 3:2 to 16:9
		}
		
		private void Start()
		{
				// Each logo covers three opponents, e.g. 5 defeated gives logo 1; nine defeated
				// keep the last set's logo.
				int LogoId = Mathf.Min(NumberOfCityOpponentDefeated / Constants.NumberOfOponentsPerCity, 2);
				Logo.texture = LogoCollection[LogoId];													// EMember Logo Updation
				Title.texture = TitleCollection[LogoId];												// EMember Title Updation
		}

		private void SpawnGangCharacters()
		{
				
				// Index of the first card of the current set, e.g. 5 defeated gives 3; nine
				// defeated keep the last set, 6.
				int index = Mathf.Min(NumberOfCityOpponentDefeated / Constants.NumberOfOponentsPerCity, 2) * Constants.NumberOfOponentsPerCity;										// Finding set of characters the player is fighting
				
				// Cards start off to the right, 0.3 apart, and TranslateCharacters slides them to
				// x 0.
				Vector3 ViewPort = new Vector3(1.2f,-0.03f,0.0f); // "Space Forward"
				Characters[Index] = Instantiate(MemberCards[index+0],ViewPort,MemberCards[index+0].transform.rotation) as GameObject;	// Spawn first Cahracter
				
				ViewPort = new Vector3(0.9f,-0.03f,0.0f); 
				Characters[Index + 1] = Instantiate(MemberCards[index+1],ViewPort,MemberCards[index+1].transform.rotation) as GameObject;// Second character
				
				ViewPort = new Vector3(0.6f,-0.03f,0.0f); 
				Characters[Index + 2] = Instantiate(MemberCards[index+2],ViewPort,MemberCards[index+2].transform.rotation) as GameObject;	// Third character
		} 
		
		private void SetupCharacterAfterPorting()
		{
				SetupCharacterStatus();
				// Hidden while the cards slide in; TranslateCharacters enables them again.
				Logo.enabled = false;	// Becaause of porting screen !
				Title.enabled = false;	// Becaause of porting screen !
				GuiPorting.OnPortingDone -= SetupCharacterAfterPorting;
		}
	
		private void Update()
		{
				// Cards slide in first and the bottom panel follows; each sound plays only once.
				if(!isCharacterTansitionDone)
				{
						if(!isTranslationSoundPlayed)
						{
								isTranslationSoundPlayed = true;
								AudioBuffer[0].Play();
						}
						TranslateCharacters();																// Scene : Translation
				}

				if(isCharacterTansitionDone && !isBottomPanelShifted)
				{
						if(!isBottomSliderSoundPlayed)
						{
								isBottomSliderSoundPlayed = true;
								AudioBuffer[1].Play();
						}
						ShowBottomPannel();																	// Scene : Slide Bottom Pannel
				}
		}
		
		private void SetupCharacterStatus()
		{
				// The cross marks follow defeats within the set shown: 0 to 2, or 3 once all nine are
				// beaten.
				int DefeatedInSet = NumberOfCityOpponentDefeated - Mathf.Min(NumberOfCityOpponentDefeated / Constants.NumberOfOponentsPerCity, 2) * Constants.NumberOfOponentsPerCity;
				if( DefeatedInSet >= 1 )
				{
						Characters[Index].GetComponent<ModeCharacterDetails>().ShowCrossMark();
				}
				else
				{
						Characters[Index].GetComponent<ModeCharacterDetails>().HideCrossMark();
				}
				
				if( DefeatedInSet >= 2 )
				{
						Characters[Index + 1].GetComponent<ModeCharacterDetails>().ShowCrossMark();
				}
				else
				{
						Characters[Index + 1].GetComponent<ModeCharacterDetails>().HideCrossMark();
				}
				
				if( DefeatedInSet >= 3 )
				{
						Characters[Index + 2].GetComponent<ModeCharacterDetails>().ShowCrossMark();
				}
				else
				{
						Characters[Index + 2].GetComponent<ModeCharacterDetails>().HideCrossMark();
				}
				
				for(int i = 0; i <= 2 ; i++)
				{
					Characters[i].GetComponent<ModeCharacterDetails>().HideSelector();
				}
				
				// The selector goes on the next rival's card in the set; none once all nine are beaten.
				if(DefeatedInSet <= 2)		// Three cards a set
				{
						Characters[DefeatedInSet].GetComponent<ModeCharacterDetails>().ShowSelector();					
				}
				
		}
		
		
		private void TranslateCharacters()
		{
				Vector3 Test = Characters[Index].transform.position;
				Test.x = Mathf.Lerp(Test.x, 0.0f, Time.deltaTime *TranslationSpeed);
				Characters[Index].transform.position = Test;
				// Only the first card's arrival ends the slide-in phase.
				if(Test.x <= 0.005)
				{
						Test.x = 0.0f;
						Characters[Index].transform.position = Test;
						isCharacterTansitionDone = true;
						// Showing back the titles and logo
						Logo.enabled = true;
						Title.enabled = true;
				}
				
				Vector3 Test2 = Characters[Index + 1].transform.position;
				Test2.x = Mathf.Lerp(Test2.x, 0.0f, Time.deltaTime * TranslationSpeed);
				Characters[Index + 1].transform.position = Test2;
				if(Test2.x <= 0.005)
				{
						Test2.x = 0.0f;
						Characters[Index + 1].transform.position = Test2;
				}
				
				Vector3 Test3 = Characters[Index + 2].transform.position;
				Test3.x = Mathf.Lerp(Test3.x, 0.0f, Time.deltaTime * TranslationSpeed);
				Characters[Index + 2].transform.position = Test3;
				if(Test3.x <= 0.005)
				{
						Test3.x = 0.0f;
						Characters[Index + 2].transform.position = Test3;
				}
		}
		
		private void ShowBottomPannel() 
		{
				Vector3 Test = BottomPannel.transform.position;
				Test.y = Mathf.Lerp(Test.y, 0.0f, Time.deltaTime * TranslationSpeed);
				BottomPannel.transform.position = Test;
				// Lerp only approaches its target, so the panel snaps once within 0.005.
				if(Mathf.Abs(Test.y) <= 0.005)
				{
						isBottomPanelShifted = true;
						Test.y = 0.0f;
						BottomPannel.transform.position = Test;
				}
		}
		
		private void HidBottomPannel()
		{
				BottomPannel.SetActive(false);
		}
}
