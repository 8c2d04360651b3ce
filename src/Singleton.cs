/*
 * Keeps the game's persistent state in one object that survives scene loads. Currency, progress
 * counters and tutorial flags go to PlayerPrefs, and per-car stats and upgrade levels go through
 * PlayerPrefsX as arrays indexed by car ID. Start either wipes all saved data or calls
 * InitializeVariables, which saves the defaults from CarProperties.CarValues on the first launch
 * and loads the saved arrays back into CarValues on later launches. Race setup choices and race
 * results live only in fields, so they last for the session but are not saved. The MemorySave
 * methods rewrite one entry of a saved array, and the car Get methods read one entry straight from
 * PlayerPrefs rather than from CarValues.
 */
using UnityEngine;

public class Singleton : MonoBehaviour {

    public static int CurrentScene;

    /// <summary>
    /// When ticked in the Inspector, Start deletes every saved PlayerPrefs key and skips loading
    /// saved data.
    /// </summary>
    public bool isClearDataOnStart;

    public Texture2D CarTexture;


    /// <summary>
    /// NonSerialized keeps this out of Inspector and scene data, so it starts empty each session.
    /// </summary>
    [System.NonSerialized]
    public string DefeatGangDialogue = string.Empty;


 


    /// <summary>
    /// Written to PlayerPrefs only on the first launch; later launches keep the saved count, and
    /// this field keeps its Inspector value.
    /// </summary>
    public int NumberOfOpponentsDefeated = 6;

    public int AiCarSpwanID = 3;  // Active On if Random Cars SpawnID not choosen.

    public int UserSelectedMode = 1;

    public int DifficultyLevel = 1;

    public int RaceDistance = 1;

    public int RewardAmount = 250;  // its not used , used only to Plug And Play AI Vs AI If PlayerGameMode is on.


    public int QuickRaceCarID = -1;
    public int QuickRaceCarColor = -1;


    /// <summary>
    /// The race result fields below are NonSerialized, so each session starts with their type
    /// defaults, and nothing in this class saves them.
    /// </summary>
    [System.NonSerialized]
    public bool isPlayerFirst;
    [System.NonSerialized]
    public float PlayerFinishTime;
	[System.NonSerialized]
	public int PlayerTopSpeed;
    [System.NonSerialized]
    public float PlayerCrossSpeedSixty;
    [System.NonSerialized]
    public float PlayerCrossSpeedHundered;

    [System.NonSerialized]
    public float AiFinishTime;
	[System.NonSerialized]
	public int AiTopSpeed;
    [System.NonSerialized]
    public float AiCrossSpeedSixty;
    [System.NonSerialized]
    public float AiCrossSpeedHundered;

    [System.NonSerialized]
    public int NumberOfGoodShifts;
    [System.NonSerialized]
    public int isPefectStart;
    [System.NonSerialized]
    public int NumberOfPerfectShifts;


	private float DollarCurrency;
	private float GoldCurrency;
	/// <summary>
	/// Copies of the saved balances taken in InitializeVariables; SetDollarCurrency and
	/// SetGoldCurrency do not refresh them, so they can differ from the saved values afterwards.
	/// </summary>
	public int CurrentDollarValue;
	public int CurrentGoldValue;


	/// <summary>
	/// Scratch arrays shared by the save and load code. The load, Get and MemorySave paths replace
	/// them with the arrays PlayerPrefsX returns, so after the first read their length follows the
	/// saved data.
	/// </summary>
	private int[] TempValue = new int[CarProperties.NumberOfCars];

	private float[] FloatTempValue = new float[CarProperties.NumberOfCars];



	public static int LoseCount;


	/// <summary>
	/// Read from the TutorialShown key only on later launches; on a first launch it still holds the
	/// int default 0 when InitializeVariables saves it.
	/// </summary>
	private int TutorialShown;


	/// <summary>
	/// Static so any script can read them without a reference; InitializeVariables sets both true
	/// when the saved TutorialShown value is nonzero.
	/// </summary>
	public static bool isTutorialShown;
	public static bool isGamePlayTutorialShown;

	public bool isGuideIntroShown;
	public bool isPedalTutorialShown;
	public bool isGearTutorialShown;
	public bool isResultTutorialShown;
	public bool isUpgradeTutorialShown;
    public bool isGangResultTutorialShown;

    public static int PlayerGameCount_Lose;
	public static int PlayerGameCount_Win;



    [System.NonSerialized]
    public int LostAmount;
    [System.NonSerialized]
    public int Cpi;
    [System.NonSerialized]
    public float BeatTime;


    public static bool isAudioON = true;

    /// <summary>
    /// Set true in Awake when the screen falls short of Constants.LowEndHandsetXY; nothing in this
    /// class sets it back to false.
    /// </summary>
    public static bool IsLowHansetSupport;

    public Texture2D PlayerCarTexture;
    public Texture2D AiCarTexture;



    public static bool ShowResultScreenAd;     // used only for interstial Ads

    public static int RestartCount;
    public static int NumberOfGamePlayedBeforeAds;


    /// <summary>
    /// Gear change ratings from worst to best. AiController passes its shift phase 1 to 7 straight
    /// in, and GearChangeStatusEffect shows 0 to 7.
    /// </summary>
    public enum GEAR_STATUS
    {
        FAIL_CHANGE = 0,
        WORST_CHANGE = 1,
        BAD_CHANGE = 2,
        MISSED_CHANGE = 3,
        NORMAL_CHANGE = 4,
        GOOD_CHANGE = 5,
        VERYGOOD_CHANGE = 6,
        PERFECT_CHANGE = 7,
    }



    private void Awake () {

        // Both width and height must reach the threshold; if either falls short, the device is
        // marked low-end.
        if (Screen.width >= Constants.LowEndHandsetXY && Screen.height >= Constants.LowEndHandsetXY)
        {
        }
        else
        {
            IsLowHansetSupport = true;
        }


        Application.targetFrameRate = 60;
        // Keeps this object, and so every non-static field here, alive across scene loads.
        DontDestroyOnLoad(transform.gameObject);


      
    }

    // Use this for initialization
    void Start () {

        // ClearData also removes isGameLaunchedFirstTime, so it then reads 0, and the next run
        // without this option takes the first-launch path and saves defaults again.
        if ( isClearDataOnStart )
        {
            ClearData();
           
        }
        else
        {
            CarProperties.SetInitalCarPropertyValues(0); // 0 for player's perspective.
            // InitializeVariables must run before the flag below is set to 1, because it tests the
            // same key to choose between saving defaults and loading saved arrays.
            InitializeVariables();


            // PlayerPrefs returns 0 for a missing key, so this runs once per install or after
            // ClearData.
            if (PlayerPrefs.GetInt("isGameLaunchedFirstTime") == 0)
            {
                FlurryManager.FlurryManagerObj.SetUserResolutionsAnalytics();
                PlayerPrefs.SetInt("isGameLaunchedFirstTime", 1);
            }

        }





    }





	/// <summary>
	/// Syncs CarProperties.CarValues with PlayerPrefs in a direction chosen by
	/// isGameLaunchedFirstTime. A first launch pushes the in-memory defaults to storage; later
	/// launches pull storage into memory, overwriting the defaults Start has just set.
	/// </summary>
	public void InitializeVariables()
	{
		string[] TempValue_ = new string[CarProperties.NumberOfCars];
		
		if (PlayerPrefs.GetInt("isGameLaunchedFirstTime") == 0)
		{
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				TempValue_[i] = CarProperties.CarValues[i].Name;
			}
			
			PlayerPrefsX.SetStringArray("CarName", TempValue_);
		}
		else
		{
			// The loop indexes the loaded array up to CarValues.Length, so the saved name array
			// must hold at least that many entries.
			TempValue_ = PlayerPrefsX.GetStringArray("CarName");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].Name = TempValue_[i];
			}
		}




        // If This Functions is not be executed then car Start_Characteristics will be as predefine
		if (PlayerPrefs.GetInt("isGameLaunchedFirstTime") == 0)
		{
            // Plain sets, since neither the deduction nor the addition flag is passed.
            SetDollarCurrency(1200); // 1200
            SetGoldCurrency(2); // 2

			
			CurrentDollarValue = GetDollarCurrency();
			CurrentGoldValue = GetGoldCurrency();
			
			
			SetPlayerCurrentLevel(1);
			SetNumberOfGamesPlayed(0);
			
			
			// Saves the field's current value, 0 on a first launch, so SetTutorialShown also sets
			// isTutorialShown to false.
			SetTutorialShown(TutorialShown);
			
			if ( TutorialShown == 0 )
			{
				isTutorialShown = false;
			}
			else
			{
				isTutorialShown = true;
				isGamePlayTutorialShown = true;
			}
			
			
			// Saves the Inspector value, 6 by default, as the starting count.
			SetNumberOfOpponentsDefeated(NumberOfOpponentsDefeated);
			






            // Set Car Level
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				TempValue[i] = CarProperties.CarValues[i].LevelNum;
			}
			// Each loop copies one property of every car into a scratch array and saves it under
			// its own key. The load branch reads the same keys in the same car order, so a key
			// name must match in both branches.
			PlayerPrefsX.SetIntArray("CarLevel", TempValue);
			
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				FloatTempValue[i] = CarProperties.CarValues[i].Power;
			}
			// Power, Weight and Grip are floats, so they use FloatTempValue and the float array
			// calls; the other properties use the int ones.
			PlayerPrefsX.SetFloatArray("CarPower", FloatTempValue);
			
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				FloatTempValue[i] = CarProperties.CarValues[i].Weight;
			}
			PlayerPrefsX.SetFloatArray("CarWeight", FloatTempValue);
			
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				FloatTempValue[i] = CarProperties.CarValues[i].Grip;
			}
			PlayerPrefsX.SetFloatArray("CarGrip", FloatTempValue);
			
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				TempValue[i] = CarProperties.CarValues[i].EngineLevel;
			}
			PlayerPrefsX.SetIntArray("CarEngineLevel", TempValue);
			
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				TempValue[i] = CarProperties.CarValues[i].TurboLevel;
			}
			PlayerPrefsX.SetIntArray("CarTurboLevel", TempValue);
			
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				TempValue[i] = CarProperties.CarValues[i].Int_Ex_Level;
			}
			PlayerPrefsX.SetIntArray("CarInt_Ex_Level", TempValue);
			
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				TempValue[i] = CarProperties.CarValues[i].TyreLevel;
			}
			PlayerPrefsX.SetIntArray("CarTyreLevel", TempValue);
			
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				TempValue[i] = CarProperties.CarValues[i].BodyLevel;
			}
			PlayerPrefsX.SetIntArray("CarBodyLevel", TempValue);
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				TempValue[i] = CarProperties.CarValues[i].NitroLevel;
			}
			PlayerPrefsX.SetIntArray("CarNitroLevel", TempValue);
			
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				TempValue[i] = CarProperties.CarValues[i].Decal;
			}
			PlayerPrefsX.SetIntArray("CarDecal", TempValue);
			
			
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				TempValue[i] = CarProperties.CarValues[i].Color;
			}
			PlayerPrefsX.SetIntArray("CarColor", TempValue);
			
			
			
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				TempValue[i] = CarProperties.CarValues[i].CostDollar;
			}
			// Prices are saved per car, so a price written with DollarCost_MemorySave survives
			// restarts and is loaded back into CostDollar.
			PlayerPrefsX.SetIntArray("DollarCarCost", TempValue);
			
			
			
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				TempValue[i] = CarProperties.CarValues[i].CostGold;
			}
			PlayerPrefsX.SetIntArray("GoldCarCost", TempValue);
        }
        else
        {
            
            
            // get Car Property 
            
            
            
            
            
            
            
			CurrentDollarValue = GetDollarCurrency();
			CurrentGoldValue = GetGoldCurrency();
			
			
			// The saved flag decides the static tutorial flags; a missing key reads as 0, meaning
			// not shown.
			TutorialShown = PlayerPrefs.GetInt("TutorialShown");
			
			if ( TutorialShown == 0 )
			{
				isTutorialShown = false;
			}
			else
			{
				isTutorialShown = true;
				isGamePlayTutorialShown = true;
			}
			
			
			
			// Each load replaces the scratch array with the saved one and copies it into
			// CarValues, so every saved array must have at least CarValues.Length entries.
			TempValue = PlayerPrefsX.GetIntArray("CarLevel");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].LevelNum = TempValue[i];
			}
			
			FloatTempValue = PlayerPrefsX.GetFloatArray("CarPower");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].Power = FloatTempValue[i];
			}
			
			FloatTempValue = PlayerPrefsX.GetFloatArray("CarWeight");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].Weight = FloatTempValue[i];
			}
			
			FloatTempValue = PlayerPrefsX.GetFloatArray("CarGrip");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].Grip = FloatTempValue[i];
			}
			
			TempValue = PlayerPrefsX.GetIntArray("CarEngineLevel");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].EngineLevel = TempValue[i];
			}
			TempValue = PlayerPrefsX.GetIntArray("CarTurboLevel");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].TurboLevel = TempValue[i];
			}
			TempValue = PlayerPrefsX.GetIntArray("CarInt_Ex_Level");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].Int_Ex_Level = TempValue[i];
			}
			TempValue = PlayerPrefsX.GetIntArray("CarTyreLevel");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].TyreLevel = TempValue[i];
			}
			TempValue = PlayerPrefsX.GetIntArray("CarBodyLevel");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].BodyLevel = TempValue[i];
			}
			
			TempValue = PlayerPrefsX.GetIntArray("CarNitroLevel");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].NitroLevel = TempValue[i];
			}
			
			TempValue = PlayerPrefsX.GetIntArray("CarDecal");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].Decal = TempValue[i];
			}
			
			TempValue = PlayerPrefsX.GetIntArray("CarColor");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].Color = TempValue[i];
			}
			
			
			TempValue = PlayerPrefsX.GetIntArray("DollarCarCost");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].CostDollar = TempValue[i];
			}
			
			
			TempValue = PlayerPrefsX.GetIntArray("GoldCarCost");
			for (int i = 0; i < CarProperties.CarValues.Length; i++)
			{
				CarProperties.CarValues[i].CostGold = TempValue[i];
			}
		}
	}





	/// <summary>
	/// Deletes every PlayerPrefs key, including currencies, car arrays and the first-launch flag;
	/// in-memory fields and CarValues keep their values.
	/// </summary>
	public static void ClearData()
	{
        PlayerPrefs.DeleteAll();

    }






	
	/// <summary>
	/// These methods toggle components on this same object, so it must carry an AudioListener and
	/// an AudioSource.
	/// </summary>
	public void DisableAudio()
	{
		GetComponent<AudioListener>().enabled = false;
	}
	
	public void EnableAudio()
	{
		GetComponent<AudioListener>().enabled = true;
	}
	
	
	/// <summary>
	/// A muted AudioSource keeps playing silently, so PlayBackgroundMusic resumes at the current
	/// point rather than restarting.
	/// </summary>
	public void MuteBackgroundMusic()
	{
		GetComponent<AudioSource>().mute = true;
	}
	
	
	public void PlayBackgroundMusic()
	{
		GetComponent<AudioSource>().mute = false;
	}
	
	
	
	
	/// <summary>
	/// Saved, unlike mode and difficulty, so the chosen car persists across restarts; the getter
	/// returns 0 before any car is set.
	/// </summary>
	public void SetUserSelectedCar( int CarID_ )
	{
		PlayerPrefs.SetInt("UserSelectedCarForRace", CarID_);
	}
	
	public int GetUserSelectedCar()
	{
		return(PlayerPrefs.GetInt("UserSelectedCarForRace"));
	}
	
	
	
	
	/// <summary>
	/// Without flags, Value_ becomes the new balance; isDeduction subtracts it from the saved
	/// balance and isAddition adds it. Example: with 1200 saved, SetDollarCurrency(300, true)
	/// stores 900, and SetDollarCurrency(300, false, true) stores 1500.
	/// </summary>
	public void SetDollarCurrency( int Value_, bool isDeduction = false, bool isAddition = false)
	{
		
		if ( isDeduction == true )
		{
			Value_ = GetDollarCurrency() - Value_;
		}
		
		if ( isAddition == true )
		{
			Value_ = GetDollarCurrency() + Value_;
		}
		
		
		PlayerPrefs.SetInt("DollarCurrency", Value_);
		
	}
	
	/// <summary>
	/// Returns 0 if no balance has ever been saved.
	/// </summary>
	public int GetDollarCurrency()
	{
		return(PlayerPrefs.GetInt("DollarCurrency"));
	}
	
	
	/// <summary>
	/// Works like SetDollarCurrency on the GoldCurrency key: with 2 saved, SetGoldCurrency(1, true)
	/// stores 1.
	/// </summary>
	public void SetGoldCurrency( int Value_ ,bool isDeduction = false, bool isAddition = false)
	{
		if ( isDeduction == true )
		{
			Value_ = GetGoldCurrency() - Value_;
		}
		
		if ( isAddition == true )
		{
			Value_ = GetGoldCurrency() + Value_;
		}
		
		
		PlayerPrefs.SetInt("GoldCurrency", Value_);
	}
	
	public int GetGoldCurrency()
	{
		return(PlayerPrefs.GetInt("GoldCurrency"));
	}
	
	
	
	
	
	
	public void SetNumberOfOpponentsDefeated(int Value_)
	{
		PlayerPrefs.SetInt("NumberOfOpponentsDefeated", Value_);
	}
	
	public int GetNumberOfOpponentsDefeated()
	{
		return(PlayerPrefs.GetInt("NumberOfOpponentsDefeated"));
	}
	
	
	
	
	public void SetPlayerCurrentLevel( int Level_ )
	{
		PlayerPrefs.SetInt("CurrentPlayerLevel", Level_);
	}
	
	public int GetPlayerCurrentLevel()
	{
		return(PlayerPrefs.GetInt("CurrentPlayerLevel"));
	}
	
	
	
	
	public void SetNumberOfGamesPlayed( int PlayedNumber_ )
	{
		PlayerPrefs.SetInt("NumberOfGamesPlayed", PlayedNumber_);
	}
	
	public int GetNumberOfGamesPlayed()
	{
		return(PlayerPrefs.GetInt("NumberOfGamesPlayed"));
	}
	
	
	
	
	/// <summary>
	/// Stores the status and sets isTutorialShown to whether it is nonzero; unlike
	/// InitializeVariables, it leaves isGamePlayTutorialShown unchanged.
	/// </summary>
	public void SetTutorialShown( int Status_ )
	{
		PlayerPrefs.SetInt("TutorialShown", Status_);
		
		
		if ( Status_ == 0 )
		{
			isTutorialShown = false;
		}
		else
		{
			isTutorialShown = true;
		}
		
		
	}
	
	
	
	
	
	
	
	/// <summary>
	/// The AI car, mode, difficulty, distance and reward setters only change fields, so these
	/// choices last for the session and are lost on restart.
	/// </summary>
	public void SetAiCarSpwanId( int CarID_)
	{
		
		AiCarSpwanID = CarID_;
	}
	
	public int GetAiCarSpwanId()
	{
		
		return(AiCarSpwanID);
	}
	
	
	
	
	
	public void SetUserSelectedMode( int ModeID_ )
	{
		UserSelectedMode = ModeID_;
	}
	
	public int GetUserSelectedMode()
	{
		
		return(UserSelectedMode);
	}
	
	
	
	public void SetModeDifficultyLevel( int Level_ )
	{
		DifficultyLevel = Level_;
	}
	
	public int GetModeDifficultyLevel()
	{
		return(DifficultyLevel);
	}
	
	
	
	public void SetModeRaceDistance( int Distance_ )
	{
		RaceDistance = Distance_;
	}
	
	public int GetModeRaceDistance()
	{
		return(RaceDistance);
	}
	
	public void SetRewardAmount( int Value_ )
	{
		RewardAmount = Value_;
	}
	
	public int GetRewardAmount()
	{
		return(RewardAmount);
	}
	
	
	
	
	/// <summary>
	/// LostAmount, Cpi and BeatTime are NonSerialized and held only in memory.
	/// </summary>
	public void SetLostAmount( int Value_ )
	{
		LostAmount = Value_;
	}
	
	public int GetLostAmount()
	{
		return(LostAmount);
	}
	
	
	
	
	public void SetCpi( int Value_ )
	{
		Cpi = Value_;
	}
	
	public int GetCpi()
	{
		return(Cpi);
	}
	
	
	
	
	
	
	public void SetBeatTime( float TimeValue_)
	{
		BeatTime = TimeValue_;
	}
	
	public float GetBeatTime()
	{
		return(BeatTime);
	}
	
	
	
	
	
	
	/// <summary>
	/// Each MemorySave method loads the whole saved array, replaces the entry at CarID_ and saves
	/// it back, so CarID_ must be a valid index. CarProperties.CarValues is left untouched, so the
	/// in-memory value matches only if the caller also sets it.
	/// </summary>
	public void Level_MemorySave(int CarID_, int Value_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarLevel");
		TempValue[CarID_] = Value_;
		PlayerPrefsX.SetIntArray("CarLevel", TempValue);
	}
	
	public void Power_MemorySave(int CarID_, float Value_)
	{
		
		FloatTempValue = PlayerPrefsX.GetFloatArray("CarPower");
		FloatTempValue[CarID_] = Value_;
		PlayerPrefsX.SetFloatArray("CarPower", FloatTempValue);
	}
	
	public void Weight_MemorySave(int CarID_, float Value_)
	{
		
		FloatTempValue = PlayerPrefsX.GetFloatArray("CarWeight");
		FloatTempValue[CarID_] = Value_;
		PlayerPrefsX.SetFloatArray("CarWeight", FloatTempValue);
	}
	
	
	public void Grip_MemorySave(int CarID_, float Value_)
	{
		
		FloatTempValue = PlayerPrefsX.GetFloatArray("CarGrip");
		FloatTempValue[CarID_] = Value_;
		PlayerPrefsX.SetFloatArray("CarGrip", FloatTempValue);
	}
	
	
	
	
	public void EngineLevel_MemorySave(int CarID_, int Value_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarEngineLevel");
		TempValue[CarID_] = Value_;
		PlayerPrefsX.SetIntArray("CarEngineLevel", TempValue);
	}
	
	public void TurboLevel_MemorySave(int CarID_, int Value_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarTurboLevel");
		TempValue[CarID_] = Value_;
		PlayerPrefsX.SetIntArray("CarTurboLevel", TempValue);
	}
	
	public void Int_Ex_Level_MemorySave(int CarID_, int Value_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarInt_Ex_Level");
		TempValue[CarID_] = Value_;
		PlayerPrefsX.SetIntArray("CarInt_Ex_Level", TempValue);
	}
	
	public void TyreLevel_MemorySave(int CarID_, int Value_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarTyreLevel");
		TempValue[CarID_] = Value_;
		PlayerPrefsX.SetIntArray("CarTyreLevel", TempValue);
	}
	
	public void BodyLevel_MemorySave(int CarID_, int Value_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarBodyLevel");
		TempValue[CarID_] = Value_;
		PlayerPrefsX.SetIntArray("CarBodyLevel", TempValue);
	}
	
	public void NitroLevel_MemorySave(int CarID_, int Value_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarNitroLevel");
		TempValue[CarID_] = Value_;
		PlayerPrefsX.SetIntArray("CarNitroLevel", TempValue);
	}
	
	
	public void Decal_MemorySave(int CarID_, int Value_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarDecal");
		TempValue[CarID_] = Value_;
		PlayerPrefsX.SetIntArray("CarDecal", TempValue);
	}
	
	public void Color_MemorySave(int CarID_, int Value_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarColor");
		TempValue[CarID_] = Value_;
		PlayerPrefsX.SetIntArray("CarColor", TempValue);
	}
	
	
	
	
	public void DollarCost_MemorySave(int CarID_, int Value_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("DollarCarCost");
		TempValue[CarID_] = Value_;
		PlayerPrefsX.SetIntArray("DollarCarCost", TempValue);
	}
	
	public void GoldCost_MemorySave(int CarID_, int Value_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("GoldCarCost");
		TempValue[CarID_] = Value_;
		PlayerPrefsX.SetIntArray("GoldCarCost", TempValue);
	}
	
	
	
	
	
	
	/// <summary>
	/// These getters read one entry from PlayerPrefs on every call rather than from CarValues,
	/// replacing the scratch array each time.
	/// </summary>
	public int GetCarCustomizedColor( int CarID_ )
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarColor");
		return(TempValue[CarID_]);
		
	}
	
	public int GetCarNitroLevel( int CarID_ )
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarNitroLevel");
		return(TempValue[CarID_]);
		
	}
	
	
	
	
	
	public float GetCarPower( int CarID_ )
	{
		
		FloatTempValue = PlayerPrefsX.GetFloatArray("CarPower");
		return(FloatTempValue[CarID_]);
		
	}
	
	public float GetCarWeight( int CarID_ )
	{
		
		FloatTempValue = PlayerPrefsX.GetFloatArray("CarWeight");
		return(FloatTempValue[CarID_]);
		
	}
	
	
	public float GetCarGrip( int CarID_ )
	{
		
		FloatTempValue = PlayerPrefsX.GetFloatArray("CarGrip");
		return(FloatTempValue[CarID_]);
		
	}
	
	
	
	
	
	public int GetEngineLevel( int CarID_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarEngineLevel");
		return(TempValue[CarID_]);
		
	}
	
	public int GetTurboLevel( int CarID_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarTurboLevel");
		return(TempValue[CarID_]);
		
	}
	
	public int GetInt_Ex_Level( int CarID_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarInt_Ex_Level");
		return(TempValue[CarID_]);
		
	}
	
	public int GetTyreLevel( int CarID_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarTyreLevel");
		return(TempValue[CarID_]);
		
	}
	
	public int GetBodyLevel( int CarID_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarBodyLevel");
		return(TempValue[CarID_]);
		
	}
	
	/// <summary>
	/// Reads the same CarNitroLevel key as GetCarNitroLevel, so the two return the same value.
	/// </summary>
	public int GetNitroLevel( int CarID_)
	{
		
		TempValue = PlayerPrefsX.GetIntArray("CarNitroLevel");
		return(TempValue[CarID_]);
		
	}
}
