/*
 * Drives the upgrade screen's description text and star display for one upgrade type, with IDs 0
 * to 5 for engine, turbo, Int/Ex, tyre, body and nitro. ShowStarLevel reads the car's level for
 * that type from CarProperties.CarValues, hides every star object and shows only the one whose
 * index equals the level.
 */
using UnityEngine;

public class StarStageLevel : MonoBehaviour {

	public GUIText UpgradeDescription;
	public GameObject[] StarLevels = new GameObject[5];

	// Use this for initialization
	void Start () {
	
	}
	

	public void SetUpgradeVisiblity( bool isVisible_, int UpgradreTypeID_)
	{
		UpgradeDescription.enabled = isVisible_;
		
		
		// An ID outside 0 to 5 changes only visibility and keeps the previous text.
		if ( UpgradreTypeID_ == 0)
		{
			UpgradeDescription.text = "Engine helps to increase\nthe bike power";
		}
		
		if ( UpgradreTypeID_ == 1)
		{
			UpgradeDescription.text = "Turbo boosts power of bike";
		}
		
		if ( UpgradreTypeID_ == 2)
		{
			UpgradeDescription.text = "Int/Ex increases bike power";
		}
		
		if ( UpgradreTypeID_ == 3)
		{
			UpgradeDescription.text = "Better tyre gives better\ngrip and control on bike";
		}
		
		if ( UpgradreTypeID_ == 4)
		{
			UpgradeDescription.text = "Body weight affects\nthe overall performance";
		}
		
		if ( UpgradreTypeID_ == 5)
		{
			UpgradeDescription.text = "Nitro , the last resort\nto gain instant speed";
		}
		
		
		
		
		
	}
	
	
	public void ShowStarLevel(int CarID_, int SelectedUpgradeListItem_)
	{
		
		
		int Level = 0;
		
		if ( SelectedUpgradeListItem_ == 0)
		{
			Level = CarProperties.CarValues[CarID_].EngineLevel;
		}
		
		if ( SelectedUpgradeListItem_ == 1)
		{
			Level = CarProperties.CarValues[CarID_].TurboLevel;
		}
		
		if ( SelectedUpgradeListItem_ == 2)
		{
			Level = CarProperties.CarValues[CarID_].Int_Ex_Level;
		}
		
		if ( SelectedUpgradeListItem_ == 3)
		{
			Level = CarProperties.CarValues[CarID_].TyreLevel;
		}
		
		if ( SelectedUpgradeListItem_ == 4)
		{
			Level = CarProperties.CarValues[CarID_].BodyLevel;
		}
		
		if ( SelectedUpgradeListItem_ == 5)
		{
			Level = CarProperties.CarValues[CarID_].NitroLevel;
		}
		
		
		
		
		
		// Every index from 0 to 5 of StarLevels must be assigned. Example: a TurboLevel of 2 shows
		// only StarLevels[2]. A level above 5 leaves all stars hidden, and an unknown item ID
		// leaves Level at 0.
		for ( int i = 0; i <= 5; i++)
		{
			StarLevels[ i ].SetActive(false);
		}
		
		if ( Level <= 5)
		{
			StarLevels[ Level ].SetActive(true);
		}
		
		
	}
}
