using UnityEngine;

/// <summary>
/// The player's twin of AiAgent: a bike's power, weight and grip as saved, upgrades included, since
/// every upgrade bought is saved into them.
/// </summary>
public class PlayerAgent
{
	Singleton singletonObj;

	/// <summary>
	/// Must run before any stat getter. Needs a "Singleton" object in the scene.
	/// </summary>
	public void SetPlayerInitalValues ()
	{
		singletonObj = GameObject.Find ("Singleton").GetComponent<Singleton> ();
	}

	public float GetPowerAfterCalculation (int CarID_)
	{
		return singletonObj.GetCarPower (CarID_);
	}

	public float GetWeightAfterCalculation (int CarID_)
	{
		return singletonObj.GetCarWeight (CarID_);
	}

	public float GetGripAfterCalculation (int CarID_)
	{
		return singletonObj.GetCarGrip (CarID_);
	}
}
