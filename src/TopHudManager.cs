using UnityEngine;

/// <summary>
/// Top bar for level, car name, money and sound. Other scripts poll isBackButtonPressed and
/// isPurchaseButtonPressed rather than getting callbacks. Only the first touch's Began phase is
/// read.
/// </summary>
public class TopHudManager : MonoBehaviour {
	public GUITexture BackKey; 								// Var: To keep ref to the Back Key Texture
	public GUITexture PurchaseButton; 						// Var: To keep ref to the Buying Money Texture
	public GUITexture SoundSwitch; 							// Var: To keep ref to the Sound On Off Switch Texture
	public GUITexture SettingsIcon;
	public Texture2D SoundOn; 								// Texture: To show Sound On Icon / Alpharized
	public Texture2D SoundOFF; 								// Texture: To show Sound Off Icon
	public GameObject SettingsManager;

	public GUITexture LevelBar; 							// Var: To keep ref to the Level Count Bar Texture
	public GUIText LevelText; 								// Var: To store the current level count of gamer
	private bool isBackButtonHit = false; 					// Var: To save BackButton Press Status
	private bool isPurchaseButtonHit= false; 				// Var: To save PurchaseButton Press Status
	private bool isSoundOn = true;
	private Singleton singletonObj; 						// Var: To store reference to the singleton object
	private bool isSettingShowing = false;

	private int CurrentPlayerLevel = 0; 					// Var: To store Gamer Level
	private int NumberOfGamesPlayed = 0; 					// Var: To store the total number of games player
	public int RequiredNumberOfGames = 5; 		  			// Var: To store the number of games required to change the level
	public GUIText MiddelCarName; // Var: To Keep Ref To The Bike Name In The Middle
	private Color SelectedColor = new Color (0.6171875f, 0.62109375f, 0.26953125f, 1f);
	//----------------------------------------------------------------------------------
	void Start () { 
		// The scene must contain a GameObject named "Singleton" carrying a Singleton component, or
		// this line throws.
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		// Is garage, show the settings icon
		if (Singleton.CurrentScene == Constants.SceneNum_Garage) {
			if(Singleton.isTutorialShown)
				SettingsIcon.enabled = true;
		} else {
			SettingsIcon.enabled = false;
		}
		ShowPlayerLevel();
		// AudioListener.pause is global, so the saved flag mutes or unmutes every sound in the
		// scene.
		isSoundOn = Singleton.isAudioON;
		if(isSoundOn) {
			AudioListener.pause = false;
			SoundSwitch.texture = SoundOn;
		}else {
			AudioListener.pause = true;
			SoundSwitch.texture = SoundOFF;
		}
		SetCarName(singletonObj.GetUserSelectedCar());
	}
	//----------------------------------------------------------------------------------
	public void SetDollarValue(int Amount_, bool isDeduction, bool isAddition) {
		transform.GetComponent<CurrencyManager>().SetDollarValue(Amount_, isDeduction, isAddition);
	}
	public void SetGoldValue(int Amount_, bool isDeduction, bool isAddition) {
		transform.GetComponent<CurrencyManager>().SetGoldValue(Amount_, isDeduction, isAddition);
	}
	//----------------------------------------------------------------------------------
	void Update() {
		if(Input.touchCount>0) {
			if(Input.GetTouch(0).phase == TouchPhase.Began) {
				// Both press flags clear on every new touch, so callers must read them before the
				// next touch begins.
				isBackButtonHit = false;
				isPurchaseButtonHit = false;
				
				// Only the back key's tint is reset here; the purchase button keeps SelectedColor
				// once pressed.
				BackKey.color = Color.grey;
				// While the settings pop is open, back closes it and hides the back key instead of
				// reporting a press.
				if(BackKey.HitTest(Input.GetTouch(0).position) && BackKey.enabled) {					
					// Check For Reseting The Settings Pop				 
					if(isSettingShowing) {
						// Hide The Setting Pop										
						SettingsManager.GetComponent<SettingsManager>().HideSettings();
						DisableBackButton();
						isSettingShowing = false;
					}else {
						isBackButtonHit = true;
						BackKey.color = SelectedColor;
					}
				}
				if(PurchaseButton.HitTest(Input.GetTouch(0).position) && PurchaseButton.enabled) {
					isPurchaseButtonHit = true;
					PurchaseButton.color = SelectedColor;
				}
				if(SoundSwitch.HitTest(Input.GetTouch(0).position) && SoundSwitch.enabled) {
					if(isSoundOn) {
						Singleton.isAudioON = false;
						AudioListener.pause = true;
						SoundSwitch.texture = SoundOFF;
						SoundSwitch.color = Color.red;
						isSoundOn = !isSoundOn;
					}else {
						Singleton.isAudioON = true;
						AudioListener.pause = false;
						SoundSwitch.texture = SoundOn;
						SoundSwitch.color = Color.grey;
						isSoundOn = !isSoundOn;
					}
				}
				// Show The Settings Pop Up Only
				if(!isSettingShowing) {
					if(SettingsIcon.HitTest(Input.GetTouch(0).position) && SettingsIcon.enabled) {
						// Show The Setting Pop
						EnableBackButton();
						isSettingShowing = true;
						SettingsManager.GetComponent<SettingsManager>().ShowSettings();
					}
				}
			}
		}
		// The middle mouse button toggles sound like a tap does, but the muted tint is magenta
		// instead of red.
		if(Input.GetMouseButtonDown(2) && SoundSwitch.enabled) {
			if(isSoundOn) {
				Singleton.isAudioON = false;
				AudioListener.pause = true;
				SoundSwitch.texture = SoundOFF;
				SoundSwitch.color = Color.magenta;
				isSoundOn = !isSoundOn;
			}else {
				Singleton.isAudioON = true;
				AudioListener.pause = false;
				SoundSwitch.texture = SoundOn;
				SoundSwitch.color = Color.grey;
				isSoundOn = !isSoundOn;
			}
		}
		// Escape (the Android back key) sets the flag without checking the settings pop. The flag
		// stays set until the next touch begins.
		if(Input.GetKeyDown(KeyCode.Escape) && BackKey.enabled) {
			isBackButtonHit = true;
			BackKey.color = SelectedColor;
		}
	}
	//----------------------------------------------------------------------------------
	public void UpdatePlayerLevel() {
		// Get Current Player Level
		CurrentPlayerLevel = singletonObj.GetPlayerCurrentLevel();
		// Get Number Of Race Games Playes
		NumberOfGamesPlayed = singletonObj.GetNumberOfGamesPlayed();
		// Check If the Limit Has Been Crossed To The Next Level
		if(NumberOfGamesPlayed>=RequiredGamesForLevel(CurrentPlayerLevel)) {
			CurrentPlayerLevel+=1;
			NumberOfGamesPlayed = 0;
			singletonObj.SetPlayerCurrentLevel(CurrentPlayerLevel);
			// Update The Level Count
			singletonObj.SetNumberOfGamesPlayed(NumberOfGamesPlayed);
		}
	}

	public int GetCurrentPlayerLevel() {
		return singletonObj.GetPlayerCurrentLevel();
	}

	public void ShowPlayerLevel() {
		UpdatePlayerLevel();
		LevelText.text = ""+CurrentPlayerLevel;
		// Have Frame Size Same As the Level Bar Size Of the Spirit
		float pixelWidth = ((Constants.TotalLevelBarValue/RequiredGamesForLevel(CurrentPlayerLevel))*NumberOfGamesPlayed);
		Rect tempRect = LevelBar.pixelInset;
		tempRect.width = pixelWidth;
		LevelBar.pixelInset = tempRect;
	}
		
	/// <summary>
	/// Level 2 or below needs 2 games, 3 to 10 need 3, and 11 and up need 4. Any Inspector value of
	/// RequiredNumberOfGames is overwritten on every call.
	/// </summary>
	public int RequiredGamesForLevel(int Level_) {
		if(Level_<=2)
			RequiredNumberOfGames = 2;
		else if(Level_>=3 && Level_<=5)
			RequiredNumberOfGames = 3;
		else if(Level_>=6 && Level_<=10)
			RequiredNumberOfGames = 3;
		else if(Level_>=11 && Level_<=20)
			RequiredNumberOfGames = 4;
		else if(Level_>=21)
			RequiredNumberOfGames = 4;
		
		return RequiredNumberOfGames;
	}
	
	public bool isBackButtonPressed() {
		return isBackButtonHit;
	}
	
	public bool isBackButtonEnabled() {
		return BackKey.enabled;
	}
	
	public void DisableBackButton() {
		BackKey.enabled = false;
	}
	public void EnableBackButton() {
		BackKey.enabled = true;
	}
	public bool isSettingsPopShowing() {
		return isSettingShowing;
	}
	public void ShowSettingsIcon() {
		SettingsIcon.enabled = true;
	}
	public void HideSettingsIcon() {
		SettingsIcon.enabled = false;
	}
	public bool isPurchaseButtonPressed() {
		return isPurchaseButtonHit;
	}
	
	public bool isPurchaseButtonEnabled() {
		return PurchaseButton.enabled;
	}
	
	public void DisablePurchaseButton() {
		PurchaseButton.enabled = false;
	}
	
	public void EnablePurchaseButton() {
		PurchaseButton.enabled = true;
	}
	//----------------------------------------------------------------------------
	public void SetCarName(int CarID_) {
		MiddelCarName.text = ""+GetCarName(CarID_);
	}
	/// <summary>
	/// IDs 0 to 9 have names; any other ID gives an empty name. "\n" splits a name over two lines
	/// of the label.
	/// </summary>
	public string GetCarName(int CarID_) {
		switch(CarID_) {
			case 0:
			return "PANZER";
			case 1:
			return "ROYALE";
			case 2:
			return "MINI GT";
			case 3:
			return "ZOOMER";
			case 4:
			return "TORQUE";
			case 5:
			return "COBRA\nXT";
			case 6:
			return "BLADE\nZ9";
			case 7:
			return "DUSTER\nX6";
			case 8:
			return "HURICANE";
			case 9:
			return "THE\nBEAST";
			case 10:
			return "";
		}
		return "";
	}
}
