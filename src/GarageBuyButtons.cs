/*
 * Runs the touch-driven purchase panel in the garage. ShowPurchaseButtons stores the costs, the
 * vehicle ID and a level gate, then shows one or two price buttons. ShowDriveButton shows the
 * Owned view instead. Update hit-tests the first touch against the enabled buttons. A purchase
 * deducts currency through TopHudManager and raises a static event. Setup waits for
 * GuiPorting.OnPortingDone, so references exist only after porting has run.
 */
using UnityEngine;

public class GarageBuyButtons : MonoBehaviour {

	public GUITexture Background;
	public GUITexture DollarBuyButton;
	public GUITexture DollarSign;
    public GUITexture GoldBuyButton;
    public GUITexture GoldSign;
	public GUITexture DriveButton;
	public GUIText DollarValue;
    public GUIText GoldValue;
    public GUIText DriveText;
    public GUIText Title;
    public GUIText OrText;
	Singleton singletonObj;
	TopHudManager TopHudManagerObj;

    bool isButtonVisible = false;
    Touch touch;
	CurrencyManager CurrencyManagerRef;
	PopupManager PopUpRef;
	Rect OriginalbackgroundPixelInset;
	bool isCurrentlyInUpgrade;
	Vector3 BufferGoldBuyButtonPos = Vector3.zero;
    int CurrentDollarCost = 0;
	int CurrentGoldCost = 0;
	int CarInPurchaseID = -1;
	public delegate void ClickAction();
	public static event ClickAction OnDollarBuyButtonClicked;
    public static event ClickAction OnGoldBuyButtonClicked;
    public static event ClickAction OnDriveButtonClicked;

	public GUIText ReqLevelText;
	public int[] RequiredLevel = new int[CarProperties.NumberOfCars];
	bool isRequiredLevelAvailable = true;
	void Awake () {
		// The handler unsubscribes itself on its first run, so this setup happens once.
		GuiPorting.OnPortingDone += GetDetailsAfterPorting;
	}
	void GetDetailsAfterPorting(){
		OriginalbackgroundPixelInset = Background.pixelInset;
		isCurrentlyInUpgrade = false;
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		TopHudManagerObj = GameObject.Find ("TopHudManager").GetComponent<TopHudManager> ();
		PopUpRef = GetComponent<PopupManager>();
		// The gold button's position after porting is recorded here and restored each time both
		// buttons are shown.
		BufferGoldBuyButtonPos = GoldBuyButton.transform.position;

		GuiPorting.OnPortingDone -= GetDetailsAfterPorting;
	}

	void Start () {

	}

	// Update is called once per frame
	void Update () {
	   // Only the first touch counts, and only in its Began phase, so a held finger buys once.
	   if (Input.touchCount > 0) {
           touch = Input.GetTouch(0);

            // The enabled check makes hidden buttons ignore touches that still fall on their area.
            if (DollarBuyButton.HitTest(Input.GetTouch(0).position) && DollarBuyButton.enabled == true && touch.phase == TouchPhase.Began) 
            {
				if(isRequiredLevelAvailable){
					GetComponent<AudioSource>().audio.Play();
					// A cost equal to the balance is allowed.
					if(CurrentDollarCost > singletonObj.GetDollarCurrency())
						PopUpRef.ActivatePopUp(0); //Enough cash required popup. 
					else{
						TopHudManagerObj.SetDollarValue(CurrentDollarCost, true, false);
						isCurrentlyInUpgrade = false;
						// The costs and ID are cleared before the event fires, so a second tap
						// buys nothing until the panel is set again.
						CurrentDollarCost = 0;
						CurrentGoldCost = 0;
						CarInPurchaseID = -1;

						// The events are static and shared by all instances; the null check covers
						// the case of no subscribers.
						if(OnDollarBuyButtonClicked != null){ 
							OnDollarBuyButtonClicked();
						}
					}
				}else{
					PopUpRef.ActivatePopUp(1); //Level don't meet popup.	
				}

            }

            if (GoldBuyButton.HitTest(Input.GetTouch(0).position) && GoldBuyButton.enabled == true && touch.phase == TouchPhase.Began) 
            {
				if(isRequiredLevelAvailable){
					GetComponent<AudioSource>().audio.Play();
					if(CurrentGoldCost > singletonObj.GetGoldCurrency())
						PopUpRef.ActivatePopUp(0);
					else{
						TopHudManagerObj.SetGoldValue(CurrentGoldCost, true, false);
						isCurrentlyInUpgrade = false;
						CurrentDollarCost = 0;
						CurrentGoldCost = 0;
						CarInPurchaseID = -1;

						if(OnGoldBuyButtonClicked != null){ 
							OnGoldBuyButtonClicked();
						}
					}
				}else{
					PopUpRef.ActivatePopUp(1);
				}
            }
			
			
            // Drive has no level or cost check.
            if (DriveButton.HitTest(Input.GetTouch(0).position) && DriveButton.enabled == true && touch.phase == TouchPhase.Began) 
            {

				GetComponent<AudioSource>().audio.Play();
				if(OnDriveButtonClicked != null){ 
					OnDriveButtonClicked();
				}
			}
		}
	}

	void DisableEverything()
	{
		// Every panel view starts from this blank state.
		Background.enabled = false;
		DollarBuyButton.enabled = false;
		DollarSign.enabled = false;
        GoldBuyButton.enabled = false;
        GoldSign.enabled = false;
		DriveButton.enabled = false;
		DollarValue.enabled = false;
        GoldValue.enabled = false;
        DriveText.enabled = false;
		Title.enabled = false;
		OrText.enabled = false;
	}

	public  void ShowPurchaseButtons(bool isCurrentlyInUpgrade_ ,int CarID_, int DollarValue = 0,  int GoldValue = 0)
    {
		isCurrentlyInUpgrade = isCurrentlyInUpgrade_;
		CurrentDollarCost = DollarValue;
		CurrentGoldCost = GoldValue;
		CarInPurchaseID = CarID_;
		// Upgrades skip the level gate. For vehicles, RequiredLevel[CarID_] must be a valid index,
		// and a player level equal to the requirement passes (level 5 against a required 5).
		if(isCurrentlyInUpgrade_){
			isRequiredLevelAvailable = true;
		}else{
			if(singletonObj.GetPlayerCurrentLevel() >= RequiredLevel[CarInPurchaseID]){
				isRequiredLevelAvailable = true;
			}else{
				isRequiredLevelAvailable = false;
			}
		}
        // If neither cost is positive, the costs are still stored but the panel already on screen
        // is left as it was.
        if (DollarValue > 0 && GoldValue > 0)
        {
            ShowBothButtons(DollarValue, GoldValue);
        }
        else if (DollarValue > 0 || GoldValue > 0)
        {
            ShowSingleCurrencyButton(DollarValue, GoldValue); 
        }
    }

    public void ShowBothButtons(int DollarValue_, int GoldValue_)
    {
        DisableEverything();
		ShowRequiredLevelText();
        Background.enabled = true;
        Title.enabled = true;
        Title.text = "BUY";
        DollarBuyButton.enabled = true;
        DollarSign.enabled = true;
        DollarValue.enabled = true;
        DollarValue.text = string.Empty + DollarValue_;
        OrText.enabled = true;
        OrText.text = "OR";
        GoldBuyButton.enabled = true;
		// This puts the gold button back where it sat after porting.
		GoldBuyButton.transform.position = BufferGoldBuyButtonPos;
        GoldSign.enabled = true;
        GoldValue.enabled = true;
        GoldValue.text = string.Empty + GoldValue_;
    }

    public void ShowSingleCurrencyButton(int DollarValue_, int GoldValue_)
    {
        DisableEverything();
        Background.enabled = true;
		ShowRequiredLevelText();
        // The dollar button wins when its cost is positive. A gold-only offer uses OrText as its
        // BUY title.
        if (DollarValue_ > 0)
        {
            Title.enabled = true;
            Title.text = "BUY";
            DollarBuyButton.enabled = true;
            DollarSign.enabled = true;
            DollarValue.enabled = true;
            DollarValue.text = string.Empty + DollarValue_;
        }
        else
        {
            OrText.enabled = true;
            OrText.text = "BUY";
            GoldBuyButton.enabled = true;
            GoldSign.enabled = true;
            GoldValue.enabled = true;
            GoldValue.text = string.Empty + GoldValue_;
        }
    }
    
    public void ShowDriveButton()
    {
        DisableEverything();
		// Owned vehicles never show a level requirement.
		ReqLevelText.text = string.Empty;
        Background.enabled = true;
        Title.enabled = true;
        Title.text = "O W N E D";
        DriveButton.enabled = true;
        DriveText.enabled = true;
	}
	public void ShowRequiredLevelText(){
		// This relies on ShowPurchaseButtons having set isCurrentlyInUpgrade and CarInPurchaseID
		// first.
		if(!isCurrentlyInUpgrade){
			if(singletonObj.GetPlayerCurrentLevel() < RequiredLevel[CarInPurchaseID]){
				ReqLevelText.text = "Required Level : " + RequiredLevel[CarInPurchaseID];
			}else{
				ReqLevelText.text = string.Empty;
			}
		}else{
			ReqLevelText.text = string.Empty;
		}
	}
}
