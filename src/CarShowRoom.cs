/*
 * Shows one vehicle at a time in either the garage or the dealer showroom and runs the buy, drive
 * and upgrade panels around it. Showing a vehicle is a two-step handoff. GetCarAndProperties only
 * asks the FaderScreen to fade to black with the vehicle ID. Once the screen is black, FaderScreen
 * calls InstantiateCar with that ID on the ShowRoomManager of GarageScene. InstantiateCar here
 * spawns or reuses the model, loads its attributes, starts the fade back to clear and picks the
 * buttons. SetCarSpawnPosition chooses the mode before a showing, and currentSelectedCarIndex,
 * UsingCarIndex and PrevCarShownID carry state between these steps.
 */
using UnityEngine;

public class CarShowRoom : MonoBehaviour {

	public Transform CarSpawningPosGarage,CarSpawningPosDealer;
	Transform CarSpawningPos;
	public Transform ShopRotatingDisc;
    TopHudManager TopHudObj;

    CarList CarListObj;
	public GameObject CarAttributeObjectRef;
	protected CarAttributes AttributesRef;

    /// <summary>
    /// currentSelectedCarIndex is the vehicle on display. UsingCarIndex is the player's own
    /// vehicle, read once in Start. Comparing the two decides whether the Drive button appears.
    /// </summary>
    public int currentSelectedCarIndex;
    protected int UsingCarIndex;
    
    GameObject CurrentlyDisplayCar;
	public GameObject GarageBuyButtons;
    public GameObject StarStageLevelsObj;
    protected Singleton singletoneObj;
    FaderScreen FaderScreenObj;
	AudioSource[] AudioBuffer;
    private bool isDealerShowroom = false;
    /// <summary>
    /// InstantiateCar rebuilds the model only when the requested ID differs from this value, so
    /// resetting it to 100 forces the next showing to respawn.
    /// </summary>
    private int PrevCarShownID = 100;
    

	void Start() {

		singletoneObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		FaderScreenObj = GameObject.Find("FaderTexture").GetComponent<FaderScreen>();
		TopHudObj = GameObject.FindGameObjectWithTag("TopHudManager").GetComponent<TopHudManager>();
        CarListObj = GameObject.FindGameObjectWithTag("CarList").GetComponent<CarList>();
		AttributesRef = CarAttributeObjectRef.GetComponent<CarAttributes>();

		AudioBuffer = new AudioSource[2];
		// The two-slot array is replaced by every AudioSource on this object. InstantiateCar plays
		// slot 0 in the garage and slot 1 in the dealer, so two sources are expected.
		AudioBuffer = GetComponents<AudioSource>();


		// Start always begins in garage mode with the buy panel hidden.
		SetCarSpawnPosition();
		this.GarageBuyButtons.SetActive(false);

		UsingCarIndex = singletoneObj.GetUserSelectedCar();
		// The player's vehicle appears only later, when the fade has reached black.
		GetCarAndProperties(UsingCarIndex);
    }
    public void SetCarColor(int ColorIndex_, bool isDealerSection = false)
    {
        // Bike models have no paint, so both branches are skipped for them.
        if (!CurrentlyDisplayCar.GetComponent<CarController>().isBikeModel)
        {
            Customization tempCus = CurrentlyDisplayCar.GetComponent<Customization>();
            // In the dealer, ColorIndex_ is ignored and the per-vehicle default color is shown
            // instead.
            if (isDealerSection)
            {
                tempCus.SetDefaultCarColor(currentSelectedCarIndex);
                return;
            }

            // A negative index means keep the current paint.
            if (ColorIndex_ > -1)
            {
                tempCus.SetCarColor(ColorIndex_);
            }
        }
    }

    public void SetCarSpawnPosition(int State_ = 0) //0 -Garage, 1 - DealerShowroom
    {
        // Any State_ other than 0 or 1 leaves the mode, spawn point and PrevCarShownID unchanged.
        if (State_ == 0)
        {
            PrevCarShownID = 100; //to avoid car getting refreshing same car in the same position.
            CarSpawningPos = CarSpawningPosGarage;
            isDealerShowroom = false;
        }
        else if (State_ == 1)
        {
            PrevCarShownID = 100;
            isDealerShowroom = true;
            CarSpawningPos = CarSpawningPosDealer;
        }
    }
	public void GetCarAndProperties(int CarID_){
        FaderScreenObj.SetBlackoutScreen(true, CarID_);
	}

    public void ClearTheBlackScreenImmediately ()
    {
        FaderScreenObj.ClearTheScreenImmediately();
    }

    public void BlackOutTheScreenImmediately()
    {
        FaderScreenObj.BlackOutTheScreenImmediately();
    }

    //Instantiating the car as object...
    public void InstantiateCar(int CarID_)
    {
        currentSelectedCarIndex = CarID_;
        // Example: showing 3 and then 3 again only moves the existing model. Showing 3 and then 5
        // destroys it and builds a new one.
        bool isFreshSpawn = PrevCarShownID != CarID_;
        if (isFreshSpawn)
        {
            if (CurrentlyDisplayCar != null)
                 Object.DestroyObject(CurrentlyDisplayCar);
            
            if (isDealerShowroom)
                AudioBuffer[1].Play();
            else
			    AudioBuffer[0].Play();
			
			CurrentlyDisplayCar = Instantiate(CarListObj.GetCar(CarID_), CarSpawningPos.position, CarSpawningPos.rotation) as GameObject;
            if (!CurrentlyDisplayCar.GetComponent<CarController>().isBikeModel)
            {
                CurrentlyDisplayCar.GetComponent<Customization>().SetGlassTransperency(true);
            }

            PrevCarShownID = CarID_;
            TopHudObj.SetCarName(CarID_);
            // In the garage, every vehicle prefab needs a child named biker+crb-Y_Prefab with a
            // BikeAnimationManager.
            if (!isDealerShowroom)
            {
                (CurrentlyDisplayCar.transform.FindChild("biker+crb-Y_Prefab")).GetComponent<BikeAnimationManager>().SetBikeAnimation(Constants.BikeAnim_Mount);
            }

            
			// The 1.3 enlargement is applied only on a fresh spawn, so repeated calls with the
			// same ID never compound it. A prefab at scale 1 becomes 1.3.
			Vector3 scaleValue = CurrentlyDisplayCar.transform.localScale;
			scaleValue.x *= 1.3f;
			scaleValue.y *= 1.3f;
			scaleValue.z *= 1.3f;
			CurrentlyDisplayCar.transform.localScale = scaleValue;
        }
		// The position is reset on every call, including when the model is reused.
		CurrentlyDisplayCar.transform.position = CarSpawningPos.position;

        // In the dealer the vehicle is frozen and parented to the rotating disc so it turns with
        // it. A fresh spawn is also shown at 0.85 of its size, so 1.3 × 0.85 ≈ 1.1 of the prefab scale.
        if (isDealerShowroom)
        {
            CurrentlyDisplayCar.GetComponent<Rigidbody>().isKinematic = true;
			Vector3 scaleValue = CurrentlyDisplayCar.transform.localScale;
            scaleValue.x *= 0.85f;
            scaleValue.y *= 0.85f;
            scaleValue.z *= 0.85f;
            if (isFreshSpawn)
                CurrentlyDisplayCar.transform.localScale = scaleValue;
            CurrentlyDisplayCar.transform.parent = ShopRotatingDisc.transform;
            CurrentlyDisplayCar.GetComponent<PlayerController>().SetBikerFaceAtShowRoom();
        }        

		// The fade back to clear starts only after the model, attributes and position are in
		// place.
		ShowDefualtAttributeValues(currentSelectedCarIndex);
		FaderScreenObj.SetClearScreen(true);

        // A vehicle for sale gets a price panel. An owned vehicle gets a Drive button only when it
        // is not the one already in use.
        if (IsDislayCarOnSale())
        {
			this.GarageBuyButtons.SetActive(true);
            int CarPurchaseDollarValue = CarProperties.CarValues[currentSelectedCarIndex].CostDollar;
            int CarPurchaseGoldValue = CarProperties.CarValues[currentSelectedCarIndex].CostGold;
			this.GarageBuyButtons.GetComponent<GarageBuyButtons>().ShowPurchaseButtons(false,currentSelectedCarIndex, CarPurchaseDollarValue, CarPurchaseGoldValue);

        }else
		{
			this.GarageBuyButtons.SetActive(false);
			if(currentSelectedCarIndex != UsingCarIndex)
			{
				this.GarageBuyButtons.SetActive(true);
				this.GarageBuyButtons.GetComponent<GarageBuyButtons>().ShowDriveButton();
			}
		}

        if (isDealerShowroom)
        {
            SetCarColor(-1,true);
        }
        else
        {
            // The garage shows the player's saved paint; a value of -1 or below keeps the prefab
            // color.
            int customizedColorIndex = singletoneObj.GetCarCustomizedColor(CarID_);
            if (customizedColorIndex > -1)
            {
                SetCarColor(customizedColorIndex);
            }
        }
    }

	public void DisplayUsingCarOnDisplay(bool isMandatorySpawning_ = false){
		// The model is respawned only when another vehicle is displayed or a respawn is forced.
		// The panels are hidden at once, while the new model arrives after the fade.
		if(currentSelectedCarIndex != UsingCarIndex || isMandatorySpawning_){
			currentSelectedCarIndex = UsingCarIndex;
			GetCarAndProperties(UsingCarIndex);
		}
		CarAttributeObjectRef.SetActive(false);
        StarStageLevelsObj.SetActive(false);
        this.GarageBuyButtons.SetActive(false);
	}
	public int GetUsingCarIndex(){
		return UsingCarIndex;
	}

    public void ShowRelativeAttributes(int SelectedUpgradeListItem_)
    {
        // Upgrades always refer to UsingCarIndex, not to the vehicle currently displayed.
        StarStageLevelsObj.GetComponent<StarStageLevel>().ShowStarLevel(UsingCarIndex, SelectedUpgradeListItem_);
        if (AttributesRef.isUpgradeaAvailable(UsingCarIndex, SelectedUpgradeListItem_))
        {
            AttributesRef.DisplayRelativeChange(UsingCarIndex, SelectedUpgradeListItem_);
            this.GarageBuyButtons.SetActive(true);
            int DollarValue = this.GarageBuyButtons.GetComponent<CostManager>().GetUpgradeItemCost(UsingCarIndex, SelectedUpgradeListItem_);
            // The car ID -1 goes with the upgrade flag set, so GarageBuyButtons never looks it up
            // in RequiredLevel. Gold defaults to 0, so only a dollar button appears, and a dollar
            // cost of 0 adds no button.
            this.GarageBuyButtons.GetComponent<GarageBuyButtons>().ShowPurchaseButtons(true,-1,DollarValue);
        }
        else
        {
            this.GarageBuyButtons.SetActive(false);
            ShowDefualtAttributeValues(UsingCarIndex);
        }
    }

    public void ShowDefualtAttributeValues(int CarId_)
    {
        AttributesRef.ShowInitialCarAttributes(CarId_);
    }

    public bool IsDislayCarOnSale()
    {
        // This checks the displayed vehicle, not the one in use.
        return AttributesRef.IsCarForSale(currentSelectedCarIndex);
    }

    public void DisplayCarAttributeStats(bool isShowAttributeBox_, bool isShowStageLevel, int UpgradeTypeID_ =-1)
    {
        CarAttributeObjectRef.SetActive(isShowAttributeBox_);
        StarStageLevelsObj.SetActive(isShowStageLevel);
        StarStageLevelsObj.GetComponent<StarStageLevel>().SetUpgradeVisiblity(isShowStageLevel, UpgradeTypeID_);
    }
}
