/*
 * Holds the static table of ten cars used by CarAttributes. SetInitalCarPropertyValues fills each
 * entry of CarValues with name, level, max RPM, power, weight and grip, plus zeroed upgrade
 * levels, decal, colour and prices. It then copies each entry into BaseCarValues. CarAttributes
 * shows and upgrades CarValues and sizes each upgrade from BaseCarValues, so the fill method has
 * to run before any car is shown or upgraded.
 */
using UnityEngine;

public class CarProperties : MonoBehaviour {
	
	/// <summary>
	/// Read only when the two arrays are created, so changing it later does not resize them.
	/// </summary>
	public	static int NumberOfCars = 10;

	/// <summary>
	/// CarValues holds the changing, upgradable state, and BaseCarValues holds the starting figures
	/// that upgrade amounts are computed from.
	/// </summary>
	public static CarPropertyValues[] CarValues 	 = new CarPropertyValues[NumberOfCars];
	public static CarPropertyValues[] BaseCarValues	 = new CarPropertyValues[NumberOfCars];

	/// <summary>
	/// The argument is ignored: index_ is set to 0 before its first use and then stepped through
	/// every car, so one call fills the whole table.
	/// </summary>
	public static	void	SetInitalCarPropertyValues(int index_) {
		
		index_=0;
	  	CarValues [index_].Name			=   "Panzer";
        CarValues [index_].LevelNum		=   1;
        CarValues [index_].MaxRPM		=   4000;
		
		// Across the ten cars power rises from 200 to 577 and grip from 200 to 383, while weight
		// falls from 3000 to 2000. Each later car therefore has more power and grip and less
		// weight.
		CarValues	[index_].Power		=	200;
		CarValues	[index_].Weight		=	3000;  //Grams
		CarValues	[index_].Grip		=	200;
	
		// Upgrade levels start at 0, counting up toward the cap of 4 checked in CarAttributes.
		CarValues[index_].EngineLevel	=	0;
		CarValues[index_].TurboLevel	=	0;
		CarValues[index_].Int_Ex_Level	=	0;
		CarValues[index_].TyreLevel		=	0;
		CarValues[index_].BodyLevel		=	0;
		CarValues[index_].NitroLevel	=	0;
		
		CarValues[index_].Decal			=	0;
		CarValues[index_].Color			=	-1; //None Initial
		
		// Both prices are zero here, so IsCarForSale treats car 0 as owned from the start. Every
		// other car has a dollar price and no gold price.
		CarValues	[index_].CostDollar	=	   0;
		CarValues	[index_].CostGold	=	   0;
	
		
		index_=1;
	  	CarValues [index_].Name			=   "Royale";
        CarValues [index_].LevelNum		=   1;
        CarValues [index_].MaxRPM		=   4500;
		
		CarValues	[index_].Power		=	225;
		CarValues	[index_].Weight		=	2895;  //Grams
		CarValues	[index_].Grip		=	215;

		CarValues[index_].EngineLevel	=	0;
		CarValues[index_].TurboLevel	=	0;
		CarValues[index_].Int_Ex_Level	=	0;
		CarValues[index_].TyreLevel		=	0;
		CarValues[index_].BodyLevel		=	0;
		CarValues[index_].NitroLevel	=	0;

		CarValues	[index_].Decal			=	0;
		CarValues	[index_].Color			=   -1; //None Initial

		CarValues	[index_].CostDollar	=	   50000;
		CarValues	[index_].CostGold	=	   0;
	
	
	
		index_=2;
		CarValues [index_].Name			=   "Mini GT";
        CarValues [index_].LevelNum		=   1;
        CarValues [index_].MaxRPM		=   5000;
		
		CarValues	[index_].Power		=	253;
		CarValues	[index_].Weight		=	2794;  //Grams
		CarValues	[index_].Grip		=	231;
		
		CarValues[index_].EngineLevel	=	0;
		CarValues[index_].TurboLevel	=	0;
		CarValues[index_].Int_Ex_Level	=	0;
		CarValues[index_].TyreLevel		=	0;
		CarValues[index_].BodyLevel		=	0;
		CarValues[index_].NitroLevel	=	0;

		CarValues	[index_].Decal			=	0;
		CarValues	[index_].Color			=   -1; //None Initial

		CarValues	[index_].CostDollar	=	   75000;
		CarValues	[index_].CostGold	=	   0;
		
	
		index_=3;
		CarValues [index_].Name			=   "Zoomer";
        CarValues [index_].LevelNum		=   1;
        CarValues [index_].MaxRPM		=   5500;
		
		CarValues	[index_].Power		=	285;
		CarValues	[index_].Weight		=	2696;  //Grams
		CarValues	[index_].Grip		=	248;

		CarValues[index_].EngineLevel	=	0;
		CarValues[index_].TurboLevel	=	0;
		CarValues[index_].Int_Ex_Level	=	0;
		CarValues[index_].TyreLevel		=	0;
		CarValues[index_].BodyLevel		=	0;
		CarValues[index_].NitroLevel	=	0;

		CarValues	[index_].Decal			=	0;
		CarValues	[index_].Color			=   -1; //None Initial

		CarValues	[index_].CostDollar	=	   125000;
		CarValues	[index_].CostGold	=	   0;
	
		
		index_=4;
	  	CarValues [index_].Name			=   "Torque";
        CarValues [index_].LevelNum		=   1;
        CarValues [index_].MaxRPM		=   6500;
		
		CarValues	[index_].Power		=	320;
		CarValues	[index_].Weight		=	2602;  //Grams
		CarValues	[index_].Grip		=	267;

		CarValues[index_].EngineLevel	=	0;
		CarValues[index_].TurboLevel	=	0;
		CarValues[index_].Int_Ex_Level	=	0;
		CarValues[index_].TyreLevel		=	0;
		CarValues[index_].BodyLevel		=	0;
		CarValues[index_].NitroLevel	=	0;

		CarValues	[index_].Decal			=	0;
		CarValues	[index_].Color			=   -1; //None Initial

		CarValues	[index_].CostDollar	=	   200000;
		CarValues	[index_].CostGold	=	   0;
	
		
		// Prices and MaxRPM do not follow index order: this car costs 50000, less than car 4's
		// 200000, and its MaxRPM of 6000 is below car 4's 6500.
		index_=5;
	  	CarValues [index_].Name			=   "Cobra";
        CarValues [index_].LevelNum		=   1;
        CarValues [index_].MaxRPM		=   6000;
		
		CarValues	[index_].Power		=	360;
		CarValues	[index_].Weight		=	2423;  //Grams
		CarValues	[index_].Grip		=	287;

		CarValues[index_].EngineLevel	=	0;
		CarValues[index_].TurboLevel	=	0;
		CarValues[index_].Int_Ex_Level	=	0;
		CarValues[index_].TyreLevel		=	0;
		CarValues[index_].BodyLevel		=	0;
		CarValues[index_].NitroLevel	=	0;

		CarValues	[index_].Decal			=	0;
		CarValues	[index_].Color			=   -1; //None Initial

		CarValues	[index_].CostDollar	=	   50000;
		CarValues	[index_].CostGold	=	   0;
	
		
		index_=6;
	  	CarValues [index_].Name			=   "Blade";
        CarValues [index_].LevelNum		=   1;
        CarValues [index_].MaxRPM		=   6500;
		
		CarValues	[index_].Power		=	405;
		CarValues	[index_].Weight		=	2338;  //Grams
		CarValues	[index_].Grip		=	309;

		CarValues[index_].EngineLevel	=	0;
		CarValues[index_].TurboLevel	=	0;
		CarValues[index_].Int_Ex_Level	=	0;
		CarValues[index_].TyreLevel		=	0;
		CarValues[index_].BodyLevel		=	0;
		CarValues[index_].NitroLevel	=	0;

		CarValues	[index_].Decal			=	0;
		CarValues	[index_].Color			=   -1; //None Initial

		CarValues	[index_].CostDollar	=	   65000;
		CarValues	[index_].CostGold	=	   0;
	
		
		index_=7;
	  	CarValues [index_].Name			=   "Duster";
        CarValues [index_].LevelNum		=   1;
        CarValues [index_].MaxRPM		=   7000;
		
		CarValues	[index_].Power		=	456;
		CarValues	[index_].Weight		=	2256;  //Grams
		CarValues	[index_].Grip		=	332;
		
		CarValues[index_].EngineLevel	=	0;
		CarValues[index_].TurboLevel	=	0;
		CarValues[index_].Int_Ex_Level	=	0;
		CarValues[index_].TyreLevel		=	0;
		CarValues[index_].BodyLevel		=	0;
		CarValues[index_].NitroLevel	=	0;

		CarValues	[index_].Decal			=	0;
		CarValues	[index_].Color			=   -1; //None Initial

		CarValues	[index_].CostDollar	=	   78000;
		CarValues	[index_].CostGold	=	   0;
	
		
		
		
		index_=8;
	  	CarValues [index_].Name			=   "Huricane";
        CarValues [index_].LevelNum		=   1;
        CarValues [index_].MaxRPM		=   7500;
		
		CarValues	[index_].Power		=	513;
		CarValues	[index_].Weight		=	2177;  //Grams
		CarValues	[index_].Grip		=	357;
		
		CarValues[index_].EngineLevel	=	0;
		CarValues[index_].TurboLevel	=	0;
		CarValues[index_].Int_Ex_Level	=	0;
		CarValues[index_].TyreLevel		=	0;
		CarValues[index_].BodyLevel		=	0;
		CarValues[index_].NitroLevel	=	0;

		CarValues	[index_].Decal			=	0;
		CarValues	[index_].Color			=   -1; //None Initial

		CarValues	[index_].CostDollar	=	   90000;
		CarValues	[index_].CostGold	=	   0;
		
		
		
		
		// Index 9 is the last slot the arrays hold, so another car needs NumberOfCars raised
		// before the arrays are created.
		index_=9;
	  	CarValues [index_].Name			=   "The Beast";
        CarValues [index_].LevelNum		=   1;
        CarValues [index_].MaxRPM		=   9000;
		
		CarValues	[index_].Power		=	577;
		CarValues	[index_].Weight		=	2000;  //Grams
		CarValues	[index_].Grip		=	383;
		
		CarValues[index_].EngineLevel	=	0;
		CarValues[index_].TurboLevel	=	0;
		CarValues[index_].Int_Ex_Level	=	0;
		CarValues[index_].TyreLevel		=	0;
		CarValues[index_].BodyLevel		=	0;
		CarValues[index_].NitroLevel	=	0;

		CarValues	[index_].Decal			=	0;
		CarValues	[index_].Color			=   -1; //None Initial

		CarValues	[index_].CostDollar	=	   110000;
		CarValues	[index_].CostGold	=	   0;
		
		
		
		
		//Setting Base values for track
		for(int i = 0; i < CarValues.Length; i ++) {
			// Runs after all ten entries are filled, so each base entry is taken from the finished
			// starting values. The loop is bounded by the array length, not by NumberOfCars.
			BaseCarValues[i] = CarValues[i];
		}
	}
	
	
	public static	void DisplayGetCarValue(int index_) {
	}
		
		public static	void DisplayBaseCarValues(int index_) {
	}

	
}
