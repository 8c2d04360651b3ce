/*
 * Drives the car-attribute panel and applies purchased upgrades. Power, weight and grip each have
 * three stacked bar textures. Each bar's width is an attribute value times a pixels-per-unit step.
 * ShowInitialCarAttributes sets all three layers to the current value. DisplayRelativeChange then
 * widens one layer to preview the selected upgrade and sets the number text and arrow beside it.
 * The steps stay zero until GuiPorting.OnPortingDone fires, so bars set earlier get zero width.
 * The Upgrade and Buy methods change the static CarProperties.CarValues table and save each change
 * through the Singleton component found in Start.
 */
using UnityEngine;


public class CarAttributes : MonoBehaviour {
	
	
	/// <summary>
	/// Indexed by BarColor as layers: power previews use Green, tyre previews use the Green grip
	/// layer, and body previews use the Blue weight and grip layers.
	/// </summary>
	public GUITexture[] PowerBars = new GUITexture[3];
	public GUITexture[] WeightBars = new GUITexture[3];
	public GUITexture[] GripBars = new GUITexture[3];
	
	
	/// <summary>
	/// Unlike the bar arrays, these and OriginalValueText are indexed by attribute, reusing the
	/// BarColor numbers: 0 power, 1 weight, 2 grip.
	/// </summary>
	public GUIText[] RelativeBarValueText = new GUIText[3];
	public GUITexture[] RelativeBarTexture = new GUITexture[3];
	
	/// <summary>
	/// Only its pixelInset width is read, as the full-scale bar width in pixels.
	/// </summary>
	public GUITexture   AnyEmptyBar;
	public Texture2D    RelativeRedArrow,RelativeGreenArrow;
	
	public GUIText[]    OriginalValueText = new GUIText[3];
	
	public float        BarStart_Xpos;
	/// <summary>
	/// Levels start at 0 and every check is level &lt;= 4, so each upgrade slot passes the check
	/// five times.
	/// </summary>
	private int     NumOfUpgradeLevels      =   4;  //the max upgrade per attribute is 4+base upgrade[0]
	
	private float   Display_TotalBarValue   =   90;
	/// <summary>
	/// Pixels per attribute unit. For example, with a 180-pixel empty bar and a total of 900 the
	/// step is 0.2, so a power of 200 draws 40 pixels.
	/// </summary>
	private float   Steps_PowerBarValue	=	0,
				    Steps_WeightBarValue	=	0,
					Steps_GripBarValue		=	0;
	
	private Singleton singletoneObj;
	
	void Awake()
	{
		// The handler removes itself after its first call, so only the first porting event sets
		// the steps.
		GuiPorting.OnPortingDone += GetTotalBarValueAfterPorting;	
	}
	
	// Use this for initialization
	void Start () {
		// Needs a scene object named Singleton with this component. Every Upgrade method and
		// BuyDisplayCar saves through it, so they throw a null reference if called before Start.
		singletoneObj  =   GameObject.Find("Singleton").GetComponent<Singleton>();
	}
	
	void GetTotalBarValueAfterPorting()
	{
		Display_TotalBarValue        = AnyEmptyBar.pixelInset.width;
		
		Steps_PowerBarValue			 =	Display_TotalBarValue/Constants.Power_TotalBarValue;
		Steps_WeightBarValue		 =	Display_TotalBarValue/Constants.Weight_TotalBarValue;
		Steps_GripBarValue			 =	Display_TotalBarValue/Constants.Grip_TotalBarValue;
		
		GuiPorting.OnPortingDone  -=   GetTotalBarValueAfterPorting;   //Unregister event
	}
	
	
	
	/// <summary>
	/// Shows the new total (value plus whole-number extra) and the extra in attribute slot Index_.
	/// Power and weight get a green arrow whatever the sign of Extra_, while grip gets a red arrow
	/// for losses. An extra of zero hides both. For example, Value_ 200 and Extra_ 48.7 show 248
	/// and 48.
	/// </summary>
	void    SetAttributeTextValues(float Value_,float Extra_,int Index_)
	{
		float   ShowValue   =   Value_+(int)Extra_;
		OriginalValueText[Index_].text          =    ""+(int)ShowValue;
		RelativeBarValueText[Index_].enabled    =   true;
		RelativeBarValueText[Index_].text       =   ""+(int)Extra_;
		
		
		//Set Upgrade Texts
		if(Extra_!=0)
		{
			if(Index_==(int)BarColor.Red)
			{
				RelativeBarTexture[Index_].enabled  =   true;
				RelativeBarTexture[Index_].texture  =  RelativeGreenArrow;
				RelativeBarValueText[Index_].color  =   Color.green;
			}
			
			else if(Index_==(int)BarColor.Green)
			{
				RelativeBarTexture[Index_].enabled  =   true;
				RelativeBarTexture[Index_].texture  =   RelativeGreenArrow;
				RelativeBarValueText[Index_].color  =   Color.green;
			}
			
			if(Index_==(int)BarColor.Blue)
			{
				if(Extra_ > 0)
				{
					RelativeBarTexture[Index_].enabled  =   true;
					RelativeBarTexture[Index_].texture  =   RelativeGreenArrow;
					RelativeBarValueText[Index_].color  =   Color.green;
					
					Rect    temp    =   RelativeBarTexture[Index_].pixelInset;
					temp.y          =   0;
					temp.height     =   Mathf.Abs(temp.height);
					RelativeBarTexture[Index_].pixelInset =   temp;
				}
				
				else
				{
					RelativeBarTexture[Index_].enabled  =   true;
					RelativeBarTexture[Index_].texture  =   RelativeRedArrow;
					RelativeBarValueText[Index_].color  =   Color.red;
					
					// Stores a negative height and raises y by its size. The >= 0 check stops a
					// repeat call from making it positive again, and only the positive branch
					// above restores it.
					Rect    temp    =   RelativeBarTexture[Index_].pixelInset;
					
					if(temp.height >=0)
						temp.height =   temp.height*-1;
					
					temp.y          =   Mathf.Abs(temp.height);
					RelativeBarTexture[Index_].pixelInset =   temp;
				}
			}
		}
		
		else
		{
				RelativeBarValueText[Index_].enabled    =   false;
				RelativeBarTexture[Index_].enabled      =   false;		
		}
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	//Initial Car Attributes
	public void ShowInitialCarAttributes(int CarID_)
	{
		// Resetting every layer clears any earlier preview, and the relative texts and arrows are
		// hidden.
		for(int i=0;i<=2;i++)
		{
			Rect pixelinset_temp;
			pixelinset_temp =   PowerBars[i].pixelInset;
			pixelinset_temp.width   =   CarProperties.CarValues[CarID_].Power*Steps_PowerBarValue;
			PowerBars[i].pixelInset =   pixelinset_temp;
			
			pixelinset_temp =   WeightBars[i].pixelInset;
			pixelinset_temp.width   =   CarProperties.CarValues[CarID_].Weight*Steps_WeightBarValue;
			WeightBars[i].pixelInset =  pixelinset_temp;
			
			pixelinset_temp =   GripBars[i].pixelInset;
			pixelinset_temp.width   =   CarProperties.CarValues[CarID_].Grip*Steps_GripBarValue;
			GripBars[i].pixelInset =    pixelinset_temp;
			
			
			
			RelativeBarValueText[i].enabled =   false;
			RelativeBarTexture[i].enabled   =   false;
		}
		
		OriginalValueText[(int)BarColor.Red].text       =   ""+(int)CarProperties.CarValues[CarID_].Power;
		OriginalValueText[(int)BarColor.Green].text     =   ""+(int)CarProperties.CarValues[CarID_].Weight;
		OriginalValueText[(int)BarColor.Blue].text      =   ""+(int)CarProperties.CarValues[CarID_].Grip;
		
		return;
	}
		
	/// <summary>
	/// Items 0 to 5 match the slots in isUpgradeaAvailable. Any item up to 5 first resets the
	/// panel, and item 5 then shows no change. Items above 5 leave the panel untouched.
	/// </summary>
	public void DisplayRelativeChange(int CarID_,int SelectedUpgradeListItem_)
	{
		if(SelectedUpgradeListItem_<=5)  //0,1,2,3,4,5 normal Upgrades . void display if more
		{
			ShowInitialCarAttributes(CarID_);
			
			float Effect    =   0;
			
			if(SelectedUpgradeListItem_ == 0)  //Engine
			{
				Effect  =   EngineUpgradeLevel(CarID_); 
				ShowPowerValues(CarID_,(int)BarColor.Green,Effect);
			}
			
			if(SelectedUpgradeListItem_ == 1)  //Turbo
			{
				Effect  =   TurboUpgradeLevel(CarID_);
				ShowPowerValues(CarID_,(int)BarColor.Green,Effect);
			}
				
			if(SelectedUpgradeListItem_ == 2)  //Int_Ex
			{
				Effect  =   IntExUpgradeLevel(CarID_);
				ShowPowerValues(CarID_,(int)BarColor.Green,Effect);
			}
			
			if(SelectedUpgradeListItem_ == 3)  //Tyre
			{
				Effect  =   TyreUpgradeLevel(CarID_);
				ShowGripValues(CarID_,(int)BarColor.Green,Effect);
			}
			
			if(SelectedUpgradeListItem_ == 4)   //Body
			{
				Effect  =   BodyUpgradeLevel(CarID_);
				ShowWeightValues(CarID_, (int)BarColor.Blue, Effect);
				// For example, a weight effect of -200 gives a grip change of -10, which
				// ShowGripValues draws at the -40 minimum.
				ShowGripValues(CarID_, (int)BarColor.Blue, Effect*0.05f);	//5% loss in Grip
			}
		}
		
		
	}
		
		
	/// <summary>
	/// Any effect under 40, negatives included, is drawn as 40 so a small upgrade stays visible,
	/// while the text keeps the real value. For example, an effect of 25 on power 200 draws 240
	/// units but is labelled 25.
	/// </summary>
	void	ShowPowerValues(int CarID_, int BarColorID_, float ExtraPower_)
	{
		Rect pixelinset_temp	=	PowerBars[BarColorID_].pixelInset;
		float   PowerEffect		=	ExtraPower_;
		
		//If minimum upgrade of 40 not reached
		if(PowerEffect < 40)
		{
			PowerEffect =   40;
		}
		
		pixelinset_temp.width   =   (CarProperties.CarValues[CarID_].Power+PowerEffect)*Steps_PowerBarValue;
		PowerBars[BarColorID_].pixelInset   =   pixelinset_temp;
		
		SetAttributeTextValues(CarProperties.CarValues[CarID_].Power,ExtraPower_,(int)BarColor.Red);
		
	}
		
	void    ShowWeightValues(int CarID_,int BarColorID_,float ReducedWeight_)
	{
			// Effects smaller than 125 either way are drawn as +125 or -125, with 0 counted as
			// positive. The text keeps the real value.
			float   ReductionInWeight   =   ReducedWeight_;
			
			//If minimum upgrade of 125 not reached in positive after int conversion
			if(ReductionInWeight>= 0 && ReductionInWeight < 125)
			{
				ReductionInWeight   =   125;
			}
			  //If minimum upgrade of 125 not reached in negative after int conversion
			else if(ReductionInWeight < 0 && ReductionInWeight > -125)
			{
					ReductionInWeight   =   -125;
			}
			
			Rect pixelinset_temp    =   WeightBars[BarColorID_].pixelInset;
			pixelinset_temp.width   =   (CarProperties.CarValues[CarID_].Weight+ReductionInWeight)*Steps_WeightBarValue;
			WeightBars[BarColorID_].pixelInset  =   pixelinset_temp;
			
			SetAttributeTextValues(CarProperties.CarValues[CarID_].Weight,ReducedWeight_,(int)BarColor.Green);
			
	}
		
	void    ShowGripValues(int CarID_,int BarColorID_,float RelativeGripValue)
	{
			// Same minimum-size rule as weight, with 40 in place of 125.
			float temp_Value	=	RelativeGripValue;
			
			if(temp_Value>=0 && temp_Value < 40)
			{
				temp_Value	=	40;	
			}
			
			else if(temp_Value < 0 && temp_Value > -40)
			{
				temp_Value	=	-40;	
			}
			
			Rect pixelinset_temp    =   GripBars[BarColorID_].pixelInset;
			pixelinset_temp.width   =   (CarProperties.CarValues[CarID_].Grip+temp_Value)*Steps_GripBarValue;
			GripBars[BarColorID_].pixelInset    =   pixelinset_temp;
			
			SetAttributeTextValues(CarProperties.CarValues[CarID_].Grip,RelativeGripValue,(int)BarColor.Blue);
			
	}
		
	
	//Check if car is for sale
	public bool IsCarForSale(int CarID_)
	{
		// BuyDisplayCar zeroes both costs, after which this returns false.
		if(CarProperties.CarValues[CarID_].CostDollar>0 || CarProperties.CarValues[CarID_].CostGold>0)
		{
			return true;	
		}
		return false;
	}

		
	public bool	isUpgradeaAvailable(int CarID_,int SelectedUpgradeListItem_)
	{
		if(SelectedUpgradeListItem_==0 && CarProperties.CarValues[CarID_].EngineLevel <= NumOfUpgradeLevels)
		{
			return true;	
		}
		
		if(SelectedUpgradeListItem_==1 && CarProperties.CarValues[CarID_].TurboLevel <= NumOfUpgradeLevels)
		{
			return true;	
		}
		
		if(SelectedUpgradeListItem_==2 && CarProperties.CarValues[CarID_].Int_Ex_Level <= NumOfUpgradeLevels)
		{
			return true;	
		}
		
		if(SelectedUpgradeListItem_==3 && CarProperties.CarValues[CarID_].TyreLevel <= NumOfUpgradeLevels)
		{
			return true;	
		}
		
		if(SelectedUpgradeListItem_==4 && CarProperties.CarValues[CarID_].BodyLevel <= NumOfUpgradeLevels)
		{
			return true;	
		}
		
		if(SelectedUpgradeListItem_==5 && CarProperties.CarValues[CarID_].NitroLevel <= NumOfUpgradeLevels)
		{
			return true;	
		}
		
		return false;
	}
		
	/// <summary>
	/// The amount comes from BaseCarValues, not the upgraded power, and is 0 once the level passes
	/// the cap.
	/// </summary>
	public float	EngineUpgradeLevel(int CarID_)
	{
		if(CarProperties.CarValues[CarID_].EngineLevel <= NumOfUpgradeLevels)
		{
			
			return CarProperties.BaseCarValues[CarID_].Power*Constants.EngineUpgradeLevel*20;
		}
		return    0;
	}
		
	public float	TurboUpgradeLevel(int CarID_)
	{
		if(CarProperties.CarValues[CarID_].TurboLevel <= NumOfUpgradeLevels)
		{
			return CarProperties.BaseCarValues[CarID_].Power*Constants.TurboUpgradeLevel*20;
		}
		return 0;
	}
		
	public float	IntExUpgradeLevel(int CarID_)
	{
		if(CarProperties.CarValues[CarID_].Int_Ex_Level <= NumOfUpgradeLevels)
		{
			return CarProperties.BaseCarValues[CarID_].Power*Constants.IntExUpgradeLevel*20;
		}
		return    0;
	}

	public float	TyreUpgradeLevel(int CarID_)
	{
		if(CarProperties.CarValues[CarID_].TyreLevel <= NumOfUpgradeLevels)
		{
			// The product is truncated before the *10, so the result is a multiple of 10. For
			// example, grip 215 times 0.1 gives 21.5, then 21, then 210.
			return (int)(CarProperties.BaseCarValues[CarID_].Grip*Constants.TyreUpgradeLevel)*10;
		}
		return    0;
	}

	public float	BodyUpgradeLevel(int CarID_)
	{
		if(CarProperties.CarValues[CarID_].BodyLevel <= NumOfUpgradeLevels)
		{
			return CarProperties.BaseCarValues[CarID_].Weight*Constants.BodyUpgradeLevel*5;
		}
		return 0;
	}
		
	//Upgrade to Actual Fields		
	public void	UpgradePowerAttribute(int CarID_,int SelectedUpgradeListItem_)
	{
		// The effect is read before the level is incremented, so the cap check sees the old level.
		// Items other than 0 to 2 change nothing.
		if(SelectedUpgradeListItem_ ==  0)  //Engine
		{
			CarProperties.CarValues[CarID_].Power   +=  EngineUpgradeLevel(CarID_);
			CarProperties.CarValues[CarID_].EngineLevel++;
			//Save The Updated Attribute. As This is Integrated in the InitialValues
		singletoneObj.Power_MemorySave(CarID_,CarProperties.CarValues[CarID_].Power);
		singletoneObj.EngineLevel_MemorySave(CarID_,CarProperties.CarValues[CarID_].EngineLevel);
		}
			
		
		if(SelectedUpgradeListItem_ ==  1)  //Turbo
		{
			CarProperties.CarValues[CarID_].Power   +=  TurboUpgradeLevel(CarID_);
			CarProperties.CarValues[CarID_].TurboLevel++;
			//Save The Updated Attribute. As This is Integrated in the InitialValues
			singletoneObj.Power_MemorySave(CarID_,CarProperties.CarValues[CarID_].Power);
			singletoneObj.TurboLevel_MemorySave(CarID_,CarProperties.CarValues[CarID_].TurboLevel);
		}
		
		
		if(SelectedUpgradeListItem_ ==  2)  //Int_Ex
		{
			CarProperties.CarValues[CarID_].Power   +=  IntExUpgradeLevel(CarID_);
			CarProperties.CarValues[CarID_].Int_Ex_Level++;
			//Save The Updated Attribute. As This is Integrated in the InitialValues
			singletoneObj.Power_MemorySave(CarID_,CarProperties.CarValues[CarID_].Power);
			singletoneObj.Int_Ex_Level_MemorySave(CarID_,CarProperties.CarValues[CarID_].Int_Ex_Level);
		}
		
		
	}
		
	/// <summary>
	/// Same add, increment and save order as UpgradePowerAttribute, using the body effect.
	/// </summary>
	public void	UpgradeWeightAttribue(int CarID_)
	{
		CarProperties.CarValues[CarID_].Weight  +=  BodyUpgradeLevel(CarID_);
		CarProperties.CarValues[CarID_].BodyLevel++;
		//Save The Updated Attribute. As This is Integrated in the InitialValues
		singletoneObj.Weight_MemorySave(CarID_,CarProperties.CarValues[CarID_].Weight);
		singletoneObj.BodyLevel_MemorySave(CarID_,CarProperties.CarValues[CarID_].BodyLevel);
	}
		
	public void	UpgradeGripAttribue(int CarID_)
	{
		CarProperties.CarValues[CarID_].Grip    +=  TyreUpgradeLevel(CarID_);
		CarProperties.CarValues[CarID_].TyreLevel++;
		//Save The Updated Attribute. As This is Integrated in the InitialValues
		singletoneObj.Grip_MemorySave(CarID_,CarProperties.CarValues[CarID_].Grip);
		singletoneObj.TyreLevel_MemorySave(CarID_,CarProperties.CarValues[CarID_].TyreLevel);
	}
		
	/// <summary>
	/// Nitro has no attribute value, so only its level changes.
	/// </summary>
	public void	UpgradeNitroAttribue(int CarID_)
	{
		CarProperties.CarValues[CarID_].NitroLevel++;

	//Save The Updated Attribute. As This is Integrated in the InitialValues
		singletoneObj.NitroLevel_MemorySave(CarID_,CarProperties.CarValues[CarID_].NitroLevel);
	}
	
	/// <summary>
	/// Zeroing both costs makes IsCarForSale report the car as owned, and the zeros are passed to
	/// the save methods.
	/// </summary>
	public void	BuyDisplayCar(int CarID_)
	{
		CarProperties.CarValues[CarID_].CostDollar  =   0;
		CarProperties.CarValues[CarID_].CostGold    =   0;
		
		//Save The Updated Attribute. As This is Integrated in the InitialValues
		singletoneObj.DollarCost_MemorySave(CarID_,0);
		singletoneObj.GoldCost_MemorySave(CarID_,0);
		
	}
		
		
	enum    BarColor
	{
		Red     =   0,
		Green   =   1,
		Blue    =   2,
	}
	
	
	
}
