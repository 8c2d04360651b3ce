/*
 * Garage menu state machine. The static GameState changes in response to
 * ButtonListManager.ButtonPressedID and to top-HUD buttons. Positive IDs open a screen, -1 means
 * back, -2 means purchase, and -100 means nothing to act on. Update either animates one bottom-HUD
 * button list sliding out while another slides in, or runs the state machine, never both in one
 * frame. Buy and Drive events from GarageBuyButtons are handled by subscribing in Start and
 * unsubscribing just before the mode-selection scene loads.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour
{
    private Singleton singletoneObj;
    /// <summary>
    /// The values matter: Purchase and Back equal the button IDs -2 and -1, and Upgrades through
    /// NextScreen (1 to 5) equal the positive button IDs cast in Home.
    /// </summary>
    public enum States
    {
        Purchase = -2,
        Back = -1,
        Home = 0,
        Upgrades,
        Dealers,
        OwnedCars,
        Customize,
        NextScreen,
    }

    /// <summary>
    /// Static, so it outlives the scene; NextScreen sets it back to Home before leaving.
    /// </summary>
    public static States GameState = States.Home;
    public static States PrevGameState;
    public static int ButtonID = 0;


    private TopHudManager TopHudObj;
    private ShowRoomManager ShowRoomManagerObj;
    public GameObject GarageScene;
    public GameObject ShopScene;
    public GameObject BottomHudManager;
    private ButtonListManager ButtonListManagerObj;
    private int StarStageLevelsObjPressID = 10;
    private int UseButtonPressID = 11;
    public GameObject Selector;    
    public GameObject PurchaseScreen;
    public GameObject OwnedCarScreen;
    public GUIText ScreenNameText;
    public GameObject ThumbUp;
    /// <summary>
    /// Indexed by list ID, so it needs an entry for each ID from 0 to 4. Entries 0 and 1 also give
    /// the show and hide positions.
    /// </summary>
    public GameObject[] BottomHudCatergories = new GameObject[2];

    public float Speed = 10f;
    /// <summary>
    /// A list is snapped to its target once it is within this distance below the target's y.
    /// </summary>
    public float SnappingGap = 0.2f;

    private AudioSource[] AudioBuffer;
    public GUITexture RateUsIcon;
    public GameObject WatchVideoIcon; 



    void Awake()
    {
        Singleton.CurrentScene = Constants.SceneNum_Garage; 
    }
    private bool isSwapping = false;
    private Vector3 ListShowPosition;
    private Vector3 ListHidePosition;

    private int CurrentShowingListID = 0;

    private Vector3 CurrentShowListPos;
    private Vector3 CurrentHideListPos;

    private int NewListID = 0;

    void Start()
    {
        // Static events keep these handlers across frames; they are removed only in the NextScreen
        // case.
        GarageBuyButtons.OnDollarBuyButtonClicked += new GarageBuyButtons.ClickAction(BuyButtonPressed);
        GarageBuyButtons.OnGoldBuyButtonClicked += new GarageBuyButtons.ClickAction(BuyButtonPressed);
        GarageBuyButtons.OnDriveButtonClicked += new GarageBuyButtons.ClickAction(DriveButtonPressed);

        singletoneObj = GameObject.Find("Singleton").GetComponent<Singleton>();
        TopHudObj = GameObject.FindGameObjectWithTag("TopHudManager").GetComponent<TopHudManager>();
        AudioBuffer = new AudioSource[3];
        // Three AudioSources are used: 0 for clicks, 1 for colour changes and 2 for purchases.
        AudioBuffer = transform.GetComponents<AudioSource>();

        // Taken from the lists' starting positions, before any list has moved.
        ListShowPosition = BottomHudCatergories[0].transform.position;
        ListHidePosition = BottomHudCatergories[1].transform.position;

        ShowRoomManagerObj = GarageScene.GetComponent<ShowRoomManager>();

        ShowRoomManagerObj.DisplayTempValue();
        ScreenNameText.text = "GARAGE";

        ShowIfMoneyAvailForCarBuy();
        TopHudObj.ShowSettingsIcon();


        if (UnityAdsManager.isShowAdRequired)
        {
            UnityAdsManager.isShowAdRequired = false;
        }
    }

    /// <summary>
    /// -1 matches no list index, so on entering a screen the first manager call always refreshes
    /// the display.
    /// </summary>
    private int SelectedUpgradeListItem = -1;
    

    // Update is called once per frame
    void Update()
    {
        // While lists are sliding, the state machine does not run, so presses wait until the swap
        // finishes.
        if (isSwapping)
        {
            SwapingLists(NewListID);
        }
        else
        {
            MenuManagerStates();

        }
    }

    void MenuManagerStates() // Garage
    {
        if (GameState != States.Purchase)
        {
            if (TopHudObj.isPurchaseButtonPressed())
            {
                // -2 casts to Purchase; the ID is then set to -100 so the same value is not read
                // next frame as a screen choice or as back.
                ButtonListManager.ButtonPressedID = -2;
                PrevGameState = GameState;
                GameState = (States)ButtonListManager.ButtonPressedID;
                ShowPurchaseScreen();
                ButtonListManager.ButtonPressedID = -100;
            }
        }

        if (ButtonListManager.ButtonPressedID != -1)
        {
            if (TopHudObj.isBackButtonPressed())
            {
                // The back button becomes -1, which each non-Home state below turns into its exit
                // path.
                ButtonListManager.ButtonPressedID = -1;
            }
        }
        switch (GameState)
        {

            case States.Home:

                Selector.SetActive(false);

                if (!TopHudObj.isSettingsPopShowing())
                {
                    TopHudObj.DisableBackButton();
                }

                if (ButtonListManager.ButtonPressedID > 0)
                {
                    GameState = (States)ButtonListManager.ButtonPressedID;
                    NewListID = ButtonListManager.ButtonPressedID; ;

                    // NextScreen skips the list swap; its own case loads the next scene on the
                    // following frame.
                    if (GameState != States.NextScreen)
                    {
                        TopHudObj.HideSettingsIcon();
                        RateUsIcon.enabled = false;

                        ShowIfMoneyAvailForCarBuy();
                        AudioBuffer[0].Play();
                        ButtonListManagerObj = BottomHudCatergories[NewListID].GetComponent<ButtonListManager>();
                        SetGameTitleName(NewListID);
                        ButtonListManagerObj.ArrangeTheList();
                        Selector.SetActive(true);
                        TopHudObj.EnableBackButton();
                        isSwapping = true;
                    }
                    // Owned Cars hides the selector and opens its own screen, but the list swap
                    // above still runs.
                    if (GameState == States.OwnedCars)
                    {
                        Selector.SetActive(false);
                        ShowOwnedCarsScreen();
                    }

                    if (GameState == States.Dealers)
                    {
                        GarageScene.SetActive(false);
                        ShowRoomManagerObj.SetCarSpawnPosition(1);
                        ShopScene.SetActive(true);
                    }
                     if (GameState == States.Upgrades)
                    {
                        WatchVideoIcon.SetActive(false);
                    }

                }

                if (TutorialManager.TutObj != null)
                {
                    if (!singletoneObj.isUpgradeTutorialShown)
                    {
                        // Runs the garage tutorial only the first time: it shows the dialogue and
                        // saves the shown flag once.
                        if (!Singleton.isTutorialShown)
                        {
                            ShowRoomManagerObj.ClearTheBlackScreenImmediately();
                            singletoneObj.isUpgradeTutorialShown = true;
                            TutorialManager.TutObj.ShowGuidDialogue(Constants.Tut_Garage);
                            singletoneObj.SetTutorialShown(1);
                            Singleton.isTutorialShown = true;

                        }
                    }
                }

                break;

            case States.Upgrades:

                if (ButtonListManager.ButtonPressedID == -1)
                {
                    GameState = States.Back;
                    
                }
                UpgradeManager();
                break;

            case States.Dealers:

                if (ButtonListManager.ButtonPressedID == -1)
                {
                    GarageScene.SetActive(true);
                    ShowRoomManagerObj.SetCarSpawnPosition(0);
                    ShowRoomManagerObj.DisplayUsingCarOnDisplay(true);
                    ShopScene.SetActive(false);
                    GameState = States.Back;
                    
                }

                DealersManager();
                break;

            case States.OwnedCars:
                if (ButtonListManager.ButtonPressedID == -1)
                {
                    CloseOwnedCarsScreen();
                    GameState = States.Back;
                }
                OwnedCarManager();
                break;

            case States.Customize:
                if (ButtonListManager.ButtonPressedID == -1)
                {
                    GameState = States.Back;
                }
                CustomizationManager();
                break;

            case States.Purchase:
                if (ButtonListManager.ButtonPressedID == -1)
                {
                    // Returns to the state that was active before Purchase; -100 keeps that state
                    // from reading the back press as its own.
                    GameState = PrevGameState;
                    OwnedCarScreen.GetComponent<MyCarsManager>().ArrangeTheList();
                    ButtonListManager.ButtonPressedID = -100;
                    ClosePurchaseScreen();
                }
                PurchaseManager();
                break;

            case States.NextScreen:
                // GameState is static, so it is reset to Home before leaving; otherwise the next
                // garage visit would start in NextScreen.
                GameState = States.Home;
                ButtonListManager.ButtonPressedID = -1;
                // Unsubscribing before the load stops the static events from calling handlers on
                // this component after the scene changes.
                GarageBuyButtons.OnDollarBuyButtonClicked -= new GarageBuyButtons.ClickAction(BuyButtonPressed);
                GarageBuyButtons.OnGoldBuyButtonClicked -= new GarageBuyButtons.ClickAction(BuyButtonPressed);
                GarageBuyButtons.OnDriveButtonClicked -= new GarageBuyButtons.ClickAction(DriveButtonPressed);

                Application.LoadLevel(Constants.SceneNum_ModeSelection);

                break;

            case States.Back:

                RateUsIcon.enabled = true;
                WatchVideoIcon.SetActive(true);

                Selector.SetActive(false);
                // Starts sliding list 0 back in; SnappingIndex and SelectedUpgradeListItem are
                // reset so the next screen starts from its first item.
                isSwapping = true;
                ButtonListManager.ButtonPressedID = -1;
                ButtonListManager.SnappingIndex = 0;
                SelectedUpgradeListItem = -1;
                SetGameTitleName(0);
                AudioBuffer[0].Play();
                TopHudObj.ShowSettingsIcon();
                GameState = States.Home;
                NewListID = 0;
                ShowIfMoneyAvailForCarBuy();
                // Saves the car that is on display as the player's selected car when leaving any
                // screen.
                singletoneObj.SetUserSelectedCar(ShowRoomManagerObj.GetUsingCarIndex());
                ShowRoomManagerObj.DisplayUsingCarOnDisplay(false);

                
                break;
        }

    }



    void UpgradeManager()
    {      
        ShowRoomManagerObj.DisplayCarAttributeStats(true, true, SelectedUpgradeListItem);

        // Refreshes the attributes only when the snapped item changes, not every frame.
        if (SelectedUpgradeListItem != ButtonListManager.SnappingIndex)
        {
            SelectedUpgradeListItem = ButtonListManager.SnappingIndex;
            ShowRoomManagerObj.ShowRelativeAttributes(SelectedUpgradeListItem);
        }

    }

    void DealersManager()
    {
        ShowRoomManagerObj.DisplayCarAttributeStats(true, false, -1);
        if (SelectedUpgradeListItem != ButtonListManager.SnappingIndex)
        {
            SelectedUpgradeListItem = ButtonListManager.SnappingIndex;
            ShowRoomManagerObj.GetCarAndProperties(SelectedUpgradeListItem);
        }
    }

    void CustomizationManager()
    {
        ShowRoomManagerObj.DisplayCarAttributeStats(false,false, -1);
        // Colour indices are one above the list index: list item 0 applies colour 1. Each change
        // plays a sound and saves the colour for the car in use.
        if (SelectedUpgradeListItem != ButtonListManager.SnappingIndex + 1)
        {
            AudioBuffer[1].Play();
            SelectedUpgradeListItem = ButtonListManager.SnappingIndex + 1;
            ShowRoomManagerObj.SetCarColor(SelectedUpgradeListItem, false);
            singletoneObj.Color_MemorySave(ShowRoomManagerObj.GetUsingCarIndex(), SelectedUpgradeListItem);
            
        }
    }

    void OwnedCarManager()
    {
        
        int TempVal = OwnedCarScreen.GetComponent<MyCarsManager>().GetSelectedCardIndex();
        // An index above -1 means a card was picked. The index is reset so the pick is handled
        // once, and the -1 ID makes the next frame leave the screen.
        if (TempVal > -1)
        {
            int SelectedCarID = OwnedCarScreen.GetComponent<MyCarsManager>().GetSelectedCarID();
            ShowRoomManagerObj.ShowSelectedOwnedCar(SelectedCarID);
            ButtonListManager.ButtonPressedID = -1;
            OwnedCarScreen.GetComponent<MyCarsManager>().ResetSelectedCardIndex();
        }
    }

    


    /// <summary>
    /// IDs 1 to 4 match the screen states; 0 and any other value show the garage title.
    /// </summary>
    void SetGameTitleName(int ScreenID_)
    {
        switch (ScreenID_)
        {
            case 0:
                ScreenNameText.text = "GARAGE";
                break;

            case 1:
                ScreenNameText.text = "UPGRADES";
                break;

            case 2:
                ScreenNameText.text = "DEALERS";
                break;

            case 3:
                ScreenNameText.text = "MY BIKES";
                break;

            case 4:
                ScreenNameText.text = "CUSTOMIZE";
                break;
            default:
                ScreenNameText.text = "GARAGE";
                break;

        }
    }

    /// <summary>
    /// Invoked through the GarageBuyButtons events; a purchase happens only in the Upgrades or
    /// Dealers state and when ShowRoomManager allows it.
    /// </summary>
    void BuyButtonPressed()
    {
        if(GameState == States.Upgrades)
        {
            if (ShowRoomManagerObj.isUpgradeAvailable(SelectedUpgradeListItem))
            {
                AudioBuffer[2].Play();
                ShowRoomManagerObj.PurchaseSelectedUpgradeItem(SelectedUpgradeListItem);
            }
        }

        if (GameState == States.Dealers)
        {
            if (ShowRoomManagerObj.IsDislayCarOnSale())
            {
                AudioBuffer[2].Play();
                ShowRoomManagerObj.PurchaseSelectedDealearCar();
            }
        }
    }
    void DriveButtonPressed()
    {
        if (GameState == States.Dealers)
        {
            ShowRoomManagerObj.SwitchedToOtherOwnedCar();
            // Setting -1 makes the next frame's Dealers case restore the garage and return to
            // Home.
            ButtonListManager.ButtonPressedID = -1;
        }
    }

    /// <summary>
    /// Each frame, the new list eases up toward the show position and the old list toward the hide
    /// position. With Speed 10 and dt 0.02, each covers 20% of its remaining distance per frame. A
    /// list snaps once it is within SnappingGap of its target on y, and the swap ends only when
    /// both lists have arrived.
    /// </summary>
    void SwapingLists(int NewListID_)
    {
        bool isOldListOff = false;
        bool isNewListOn = false;

        Vector3 CurrentShowList = BottomHudCatergories[CurrentShowingListID].transform.position;
        Vector3 NewList = BottomHudCatergories[NewListID_].transform.position;

        // Showing the list that is already showing finishes the swap at once, without any
        // movement.
        if (CurrentShowingListID != NewListID_)
        {
            if (NewList.y < ListShowPosition.y - SnappingGap)
            {
                BottomHudCatergories[NewListID_].transform.position = Vector3.Lerp(NewList, ListShowPosition, Time.deltaTime * Speed);
            }
            else
            {
                BottomHudCatergories[NewListID_].transform.position = ListShowPosition;
                isNewListOn = true;
            }

            if (CurrentShowList.y < ListHidePosition.y - SnappingGap)
            {
                BottomHudCatergories[CurrentShowingListID].transform.position = Vector3.Lerp(CurrentShowList, ListHidePosition, Time.deltaTime * Speed);
            }
            else
            {
                isOldListOff = true;
                BottomHudCatergories[CurrentShowingListID].transform.position = ListHidePosition;
            }
            if (isOldListOff && isNewListOn)
            {
                isSwapping = false;
                CurrentShowingListID = NewListID_;
            }

        }
        else
        {
            isSwapping = false;
            CurrentShowingListID = NewListID_;
        }


    }


    /**************     Prespared for Owned Cars Screen    ************/
    void PrepareMyCarList()
    {
        // Cars whose dollar and gold costs are both zero or less count as owned. Their indices are
        // packed at the front and the rest filled with -1; for example, five cars with cars 0 and
        // 3 free give [0,3,-1,-1,-1].
        int[] TempList = new int[CarProperties.NumberOfCars];
        int HaveFromCount = 0;

        for (int i = 0; i < CarProperties.CarValues.Length; i++)
        {
            if (CarProperties.CarValues[i].CostDollar <= 0 && CarProperties.CarValues[i].CostGold <= 0)
            {
                TempList[HaveFromCount] = i;
                HaveFromCount++;
            }
        }

        for (; HaveFromCount < TempList.Length; HaveFromCount++)
        {
            TempList[HaveFromCount] = -1;
        }
        OwnedCarScreen.GetComponent<MyCarsManager>().UpdateMyCarList(TempList);
    }



    void ShowOwnedCarsScreen()
    {
        TopHudObj.DisablePurchaseButton();
        // Switching off the current list's ButtonListManager keeps it from taking touches while
        // the overlay screen is open.
        BottomHudCatergories[CurrentShowingListID].GetComponent<ButtonListManager>().enabled = false;
        TopHudObj.EnableBackButton();
        OwnedCarScreen.SetActive(true);
        PrepareMyCarList();
    }

    void CloseOwnedCarsScreen()
    {
        TopHudObj.EnablePurchaseButton();
        BottomHudCatergories[CurrentShowingListID].GetComponent<ButtonListManager>().enabled = true;
        OwnedCarScreen.SetActive(false);
    }

    void ShowPurchaseScreen()
    {
        TopHudObj.DisablePurchaseButton();
        BottomHudCatergories[CurrentShowingListID].GetComponent<ButtonListManager>().enabled = false;
        TopHudObj.EnableBackButton();
        PurchaseScreen.SetActive(true);
        PurchaseScreen.GetComponent<ShopManager>().ArrangeTheList();

    }

    void ClosePurchaseScreen()
    {
        TopHudObj.EnablePurchaseButton();
        BottomHudCatergories[CurrentShowingListID].GetComponent<ButtonListManager>().enabled = true;
        PurchaseScreen.SetActive(false);
    }

    void PurchaseManager()
    {
        int TempVal = PurchaseScreen.GetComponent<ShopManager>().GetSelectedCardIndex();

    }


    /// <summary>
    /// Shows the thumbs-up only on Home and only if some car with a positive price is affordable in
    /// dollars or in gold; free cars do not count.
    /// </summary>
    void ShowIfMoneyAvailForCarBuy()
    {
        if (GameState == States.Home)
        {
            bool enableVal = false;
            for (int i = 0; i < CarProperties.CarValues.Length; i++)
            {
                if (CarProperties.CarValues[i].CostDollar > 0 && CarProperties.CarValues[i].CostDollar <= singletoneObj.GetDollarCurrency())
                {
                    enableVal = true;
                    break;
                }

                if (CarProperties.CarValues[i].CostGold > 0 && CarProperties.CarValues[i].CostGold <= singletoneObj.GetGoldCurrency())
                {
                    enableVal = true;
                    break;
                }

            }

            if (enableVal)
            {
                ThumbUp.SetActive(true);
                // Checks isPlaying first so that repeated calls do not restart the running
                // animation.
                if (!ThumbUp.animation.isPlaying)
                {
                    ThumbUp.animation.Play();
                }

            }
            else
            {
                ThumbUp.animation.Stop();
                ThumbUp.SetActive(false);
            }
        }

        else
        {
            ThumbUp.animation.Stop();
            ThumbUp.SetActive(false);
        }
    }
    
}
