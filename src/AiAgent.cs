/*
 * Builds an AI opponent's car stats from gang data and returns them as upgraded power, weight and
 * grip, along with nitro level and colour. SetAiLevelsAsPerMode must run first, because it creates
 * GangDetailsObj and sets AiCarNumber, and every getter except DetermineCarNumber reads them. The
 * stat getters recompute from CarProperties.BaseCarValues on each call.
 */
using UnityEngine;

public class AiAgent : MonoBehaviour
{
	public float Power = 0f;
	public float Weight = 0f;
	public float Grip = 0f;


	public int AiCarNumber = 0;

	public GangDetails GangDetailsObj;
	Singleton singletonObj;

	
	public void SetAiLevelsAsPerMode ()
	{
		GangDetailsObj = new GangDetails ();
		singletonObj = GameObject.Find ("Singleton").GetComponent<Singleton> ();
		// Passes the defeated count plus one, so with 2 opponents defeated the gang values for 3
		// are loaded.
		GangDetailsObj.SetRespectiveGangValues (singletonObj.GetNumberOfOpponentsDefeated () + 1);
		
		AiCarNumber = GangDetailsObj.GetCarID ();
	}


	public int DetermineCarNumber ()
	{
		return AiCarNumber;
	}

	public float GetAcceleration ()
	{
		return GetPowerAfterCalculation ();
	}

	public float GetWeight ()
	{
		return GetWeightAfterCalculation ();
	}

	public float GetGrip ()
	{
		return GetGripAfterCalculation();
	}

	/// <summary>
	/// Each upgrade level adds a fixed fraction of the base power, so growth is linear rather than
	/// compounding. For example, base 100 with factor 0.1 and two engine levels gives 100 + 10 + 10
	/// = 120 before turbo and intake levels. The result is also written into Power.
	/// </summary>
	public float GetPowerAfterCalculation ()
	{
		Power = CarProperties.BaseCarValues [AiCarNumber].Power;
		
		for (int i = 0; i<GangDetailsObj.GetEngineUpgradeLevel (); i++) {
			Power += CarProperties.BaseCarValues [AiCarNumber].Power * Constants.EngineUpgradeLevel;
		}
		
		for (int i = 0; i<GangDetailsObj.GetTurboUpgradeLevel (); i++) {
			Power += CarProperties.BaseCarValues [AiCarNumber].Power * Constants.TurboUpgradeLevel;
		}
		
		for (int i = 0; i<GangDetailsObj.GetInt_Ex_UpgradeLevell (); i++) {
			Power += CarProperties.BaseCarValues [AiCarNumber].Power * Constants.IntExUpgradeLevel;
		}
		
		return Power;
	}
	
	/// <summary>
	/// Uses the same linear scheme as power, counting body levels only.
	/// </summary>
	public float GetWeightAfterCalculation ()
	{
		Weight = CarProperties.BaseCarValues [AiCarNumber].Weight;
		
		for (int i = 0; i<GangDetailsObj.GetBodyUpgradeLevel (); i++) {
			Weight += CarProperties.BaseCarValues [AiCarNumber].Weight * Constants.BodyUpgradeLevel;
		}
		
		
		return Weight;
	}
	
	public float GetGripAfterCalculation ()
	{
		Grip = CarProperties.BaseCarValues [AiCarNumber].Grip;
		for (int i = 0; i<GangDetailsObj.GetTyreUpgradeLevel(); i++) {
			Grip += CarProperties.BaseCarValues [AiCarNumber].Grip * Constants.TyreUpgradeLevel;
		}
	
		return Grip;
	}

	public int GetNitroLevel ()
	{
		return GangDetailsObj.GetNitroUpgradeLevel ();
	}

	public int GetCarColor ()
	{
		return GangDetailsObj.GetCarColor ();
	}




}
