/*
 * Holds fixed game values as compile-time constants, a plain struct of per-car stats, upgrade
 * levels, cosmetics and costs, two enums and an attribute type. No logic runs here. Const values
 * are copied into calling code when it compiles, so a changed value takes effect only where that
 * code is rebuilt.
 */
using UnityEngine;
using System;
#pragma warning disable 0219

#pragma warning disable 0649

/// <summary>
/// Being a struct, it is copied on assignment; a default instance has a null Name and every number
/// at zero.
/// </summary>
public struct CarPropertyValues
{
	public string Name;
	public int LevelNum;
	public int MaxRPM;
	
	public float Power;
	public float Weight;
	public float Grip;
	
	public int EngineLevel;
	public int TurboLevel;
	public int Int_Ex_Level;
	public int TyreLevel;
	public int BodyLevel;
	public int NitroLevel;

	public int Decal;
	public int Color;
	
	public int CostDollar;
	public int CostGold;
};

public static class Constants{

	public const float TotalLevelBarValue		      = 43.25f;
	public const int   TotalCarsAvailableInCarList	  = 9;
	public const int   TotalNumberOfGears			  = 6;

	/// <summary>
	/// This group and the one below share 5.0 offsets for the first three bulbs and differ in base
	/// point (75 vs 85) and main-bulb Perfect and Good offsets (20/10 vs 15/8).
	/// </summary>
	public const float Inital_ShiftPoint 			  = 75.0f;
	public const float Inital_ShiftPoint_FirstBulbOffset = 5.0f;
	public const float Inital_ShiftPoint_SecondBulbOffset = 5.0f;
	public const float Inital_ShiftPoint_ThirdtBulbOffset = 5.0f;
	public const float Inital_ShiftPoint_MainBulbOffset_Perfect = 20.0f;
	public const float Inital_ShiftPoint_MainBulbOffset_Good = 10.0f;

	public const float ShiftPoint 					  = 85.00f;
	public const float ShiftPoint_FirstBulbOffset	  = 5.0f;
	public const float ShiftPoint_SecondBulbOffset	  = 5.0f;
	public const float ShiftPoint_ThirdtBulbOffset	  = 5.0f;
	public const float ShiftPoint_MainBulbOffset_Perfect = 15.0f;
	public const float ShiftPoint_MainBulbOffset_Good = 8.0f;
	
	/// <summary>
	/// As a const bool, any branch tested on it is fixed when the calling code compiles.
	/// </summary>
	public const bool  UnlimitedMoney				  = false;
	
	public const float EngineUpgradeLevel			  = 0.015f;  
	public const float TurboUpgradeLevel			  = 0.007f;  
	public const float IntExUpgradeLevel			  = 0.003f;  
	public const float TyreUpgradeLevel				  = 0.015f;  
	/// <summary>
	/// BodyUpgradeLevel is the only negative step in this group, so it moves a value the opposite
	/// way from the other four.
	/// </summary>
	public const float BodyUpgradeLevel				  = -0.007f;  
	
	public const float	Grip_DivideValue		      = 60.0f;
	
	public const float NitroAccelrationRelativeAddtion = 1.04f;
	
	public const float NitroBaseTimer				  = 3.0f;
	public const float NitroTimeOut					  = 0.5f;
	
	public const float Power_TotalBarValue			  = 3000.0f;
	public const float Weight_TotalBarValue			  = 3300.0f;
	public const float Grip_TotalBarValue			  = 900.0f;
	
	public const float MapIndicatorBarWidth			  = 300.0f;
	public const int NumberOfOponentsPerCity		  = 3;
	public const int NumberOfCities					  = 3;
	
	
	/// <summary>
	/// All three multipliers are 1.0, so multiplying by any of them leaves a value unchanged.
	/// </summary>
	public const float RPM_Multiplier_300			  = 1.0f; 
	public const float RPM_Multiplier_550			  = 1.0f; 
	public const float RPM_Multiplier_Greater		  = 1.0f; 

	public const float MPH_Divider 					  = 1.5f;


	/// <summary>
	/// Scene numbers run 0 through 7 with no gaps or repeats.
	/// </summary>
	public const int SceneNum_Splash 				  = 0;
	public const int SceneNum_Garage 				  = 1;
	public const int SceneNum_ModeSelection 		  = 2;
	public const int SceneNum_GangScreen 			  = 3;
	public const int SceneNum_LoadLevel 			  = 4;
	public const int SceneNum_Gameplay 				  = 5;
	public const int SceneNum_ResultScreen 			  = 6;
	public const int SceneNum_ResultGangBattle 		  = 7;

	public const bool TouchPageToGoAhead			  = false;
	
	/// <summary>
	/// Tutorial IDs run 0 through 12 with none repeated.
	/// </summary>
	public const int Tut_IntroID					  = 0; 
	public const int Tut_PedalID					  = 1; 
	public const int Tut_GearChangeID				  = 2; 
	public const int Tut_ResultWinID				  = 3; 
	public const int Tut_RetryID					  = 4; 
	public const int Tut_ModeSelection				  = 5; 
	public const int Tut_GangResultScreen			  = 6;
	public const int Tut_Garage						  = 7; 
	public const int Tut_LoseGuide					  = 8; 
	public const int Tut_DealerCarBuy				  = 9; 
	public const int Tut_AllWonMessage				  = 10;
	public const int Tut_MotivatingQuote_RacerSins	  = 11; 
	public const int Tut_MotivatingQuote_ThunderStreets = 12; 

	public const bool ShowAds						  = true;

	public const int LowEndHandsetXY				  = 500;
	public const bool isLowEndTest					  = false;

	
	//////PadBike BikeAnimation
	
	public const int BikeAnim_Start 				= 0; 
	/// <summary>
	/// With BikeAnim_Start above, animation IDs run 0 through 13 without gaps or repeats.
	/// </summary>
	public const int BikeAnim_EngineRev 			= 1; 
	public const int BikeAnim_Wheelie 				= 2; 
	public const int BikeAnim_Drive 				= 3; 
	public const int BikeAnim_Nitro 				= 4; 
	public const int BikeAnim_DriveEnd 				= 5; 
	public const int BikeAnim_DriveAct1 			= 6; 
	public const int BikeAnim_ExtraStop 			= 7; 
	public const int BikeAnim_Stoppie180			= 8; 
	public const int BikeAnim_Ride	 				= 9; 
	public const int BikeAnim_Skid 					= 10; 
	public const int BikeAnim_Mount 				= 11; 
	public const int BikeAnim_kick1					= 12; 
	public const int BikeAnim_kick2	 				= 13; 


}
/// <summary>
/// NONE is 0, so the enum's default value is NONE.
/// </summary>
public enum IAPEngagementType
{
	NONE       = 0,		
		OVERLAY    = 1,
		END_CARD   = 2,
		AUTOMATIC  = 3
}
namespace Analytics 
{
/// <summary>
/// Failed is 0, so a default EventRecordStatus reads as Failed.
/// </summary>
public enum EventRecordStatus
{
	Failed = 0,
		Recorded = 1,
		UniqueCountExceeded = 2,
		ParamsCountExceeded = 3,
		LogCountExceeded = 4,
		LoggingDelayed = 5
}
}
/// <summary>
/// Mono recognises this attribute by name on static methods that native code calls back into; the
/// constructor keeps nothing from its argument.
/// </summary>
public sealed class MonoPInvokeCallbackAttribute : Attribute
{

	public MonoPInvokeCallbackAttribute (Type type)
	{
	}
}
