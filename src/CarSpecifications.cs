/*
 * Holds a vehicle's wheel and engine setup and applies tuned values before a race. Each Set…
 * method looks up the Singleton object, then fills AccelerationFactor, rigidbody mass and wheel
 * grip from a PlayerAgent or AiAgent. For cars it also sets paint colour and glass. Grip always
 * goes through SetGripValueToVehicle, which sets forward stiffness on all four wheel colliders.
 */
using UnityEngine;
using System;

public class CarSpecifications : MonoBehaviour {

	private Singleton singletonObj = null;
	public int CarNumber;
	/// <summary>
	/// Per-wheel data, serialized so it can be filled in the Inspector. psSmoke may be null, and
	/// CarController drives and smokes only wheels whose isFront is false.
	/// </summary>
	[Serializable]
	public class Wheel {
		public Transform transform;
		public WheelCollider collider;
		public float rotationValue;
		public float skidmarkTime;
		public int lastSkidmark;
		public ParticleSystem psSmoke;
		public bool isFront;
	}

	[Serializable]
	public class Engine {
		/// <summary>
		/// Indexed by currentGear; there must be a nonzero ratio for every gear used, because
		/// the torque divides by it.
		/// </summary>
		public float[] gearRatios;
		public int currentGear;	
		public float force;	
		public float AccelerationFactor;
		public float maxRPM;
		public float minRPM;
		public float RPM;
		public float intialThrust = 1.0f;
		public float NitroLevel;
	}

	public Engine engine;


	public Wheel wheelFL;
	public Wheel wheelFR;
	public Wheel wheelRL;
	public Wheel wheelRR;

	public Engine GetEngineObj() {
		return engine;
	}

	public Wheel GetWheelObj_FL() {
		return wheelFL;
	}

	public Wheel GetWheelObj_FR() {
		return wheelFR;
	}

	public Wheel GetWheelObj_RL() {
		return wheelRL;
	}
	
	public Wheel GetWheelObj_RR() {
		return wheelRR;
	}

	// €€€€€€€€€€€€
	// CAR SPECS
	// €€€€€€€€€€€€
	PlayerAgent PlayerAgentObj = null;
	AiAgent AiAgentObj = null;


	/// <summary>
	/// Player setup: power, weight, grip and nitro level come from PlayerAgent for the car chosen
	/// in Singleton. Only non-bike models get colour and glass settings.
	/// </summary>
	public void SetUpgradedPlayerCarSpecification() {    

		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();

		PlayerAgentObj = new PlayerAgent();
		PlayerAgentObj.SetPlayerInitalValues();	

        if( transform.GetComponent<CarController>().isBikeModel == false ) {
           
            transform.GetComponent<Customization>().SetCarColor( singletonObj.GetCarCustomizedColor( singletonObj.GetUserSelectedCar()));
            transform.GetComponent<Customization>().SetGlassTransperency( false);
        }


		GetEngineObj().AccelerationFactor = PlayerAgentObj.GetPowerAfterCalculation( singletonObj.GetUserSelectedCar() );
		transform.rigidbody.mass = PlayerAgentObj.GetWeightAfterCalculation (singletonObj.GetUserSelectedCar()  );

		SetGripValueToVehicle( PlayerAgentObj.GetGripAfterCalculation(singletonObj.GetUserSelectedCar()));

		GetEngineObj().NitroLevel = singletonObj.GetCarNitroLevel( singletonObj.GetUserSelectedCar());
	}


    /// <summary>
    /// AI setup from AiAgent levels for the current mode. Unlike the player setup, it leaves
    /// NitroLevel and maxRPM as set in the Inspector.
    /// </summary>
    public void SetUpgradedAiCarSpecification()
    {
        singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
        AiAgentObj = new AiAgent();
        AiAgentObj.SetAiLevelsAsPerMode();

        GetEngineObj().AccelerationFactor = AiAgentObj.GetAcceleration();
        transform.rigidbody.mass = AiAgentObj.GetWeight();
        SetGripValueToVehicle(AiAgentObj.GetGrip());

        if (transform.GetComponent<CarController>().isBikeModel == false)
        {
           
            transform.GetComponent<Customization>().SetCarColor(AiAgentObj.GetCarColor());
            transform.GetComponent<Customization>().SetGlassTransperency(false);
        }
    }

	PlayerAgent AI_PlayerAgentObj = null;
	/// <summary>
	/// Quick-race setup uses the player's selected car for stats and also takes maxRPM from
	/// CarProperties for that car. Colour is applied even to bike models.
	/// </summary>
	public void SetQuickRaceSpecifications() {


		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
	
		AI_PlayerAgentObj = new PlayerAgent();
		AI_PlayerAgentObj.SetPlayerInitalValues();	
		
		
		GetEngineObj().AccelerationFactor = AI_PlayerAgentObj.GetPowerAfterCalculation( singletonObj.GetUserSelectedCar() );
		transform.rigidbody.mass = AI_PlayerAgentObj.GetWeightAfterCalculation (singletonObj.GetUserSelectedCar()  );
		
		SetGripValueToVehicle( AI_PlayerAgentObj.GetGripAfterCalculation(singletonObj.GetUserSelectedCar()));

		GetEngineObj().maxRPM = CarProperties.CarValues[ singletonObj.GetUserSelectedCar() ].MaxRPM;

		GetEngineObj().NitroLevel = singletonObj.GetCarNitroLevel( singletonObj.GetUserSelectedCar());
        // -1 means no quick-race colour yet. The integer Random.Range(1, 4) picks 1, 2 or 3 and
        // stores it on Singleton, so later calls reuse it.
        if (singletonObj.QuickRaceCarColor == -1)
        {
            singletonObj.QuickRaceCarColor = UnityEngine.Random.Range(1, 4);
        }
        transform.GetComponent<Customization>().SetCarColor(singletonObj.QuickRaceCarColor);
        transform.GetComponent<Customization>().SetGlassTransperency(false);
	}

	/// <summary>
	/// WheelFrictionCurve is a struct, so each collider's curve is copied, changed and assigned
	/// back; changing the copy alone would not reach the collider. Stiffness = grip ÷
	/// Grip_DivideValue, so grip 50 with a divider of 100 gives 0.5. Sideways friction is left
	/// alone.
	/// </summary>
	void SetGripValueToVehicle( float GripAttributeValue_ ) {
		
		WheelFrictionCurve forwardFrictionFL = GetWheelObj_FL().collider.forwardFriction;
		forwardFrictionFL.stiffness = GripAttributeValue_ / Constants.Grip_DivideValue;
		GetWheelObj_FL().collider.forwardFriction = forwardFrictionFL;
		
		
		
		WheelFrictionCurve forwardFrictionFR = GetWheelObj_FR().collider.forwardFriction;
		forwardFrictionFR.stiffness = GripAttributeValue_ / Constants.Grip_DivideValue;
		GetWheelObj_FR().collider.forwardFriction = forwardFrictionFR;
		
		
		
		WheelFrictionCurve forwardFrictionRL = GetWheelObj_RL().collider.forwardFriction;
		forwardFrictionRL.stiffness = GripAttributeValue_ / Constants.Grip_DivideValue;
		GetWheelObj_RL().collider.forwardFriction = forwardFrictionRL;
		
		
		
		WheelFrictionCurve forwardFrictionRR = GetWheelObj_RR().collider.forwardFriction;
		forwardFrictionRR.stiffness = GripAttributeValue_ / Constants.Grip_DivideValue;
		GetWheelObj_RR().collider.forwardFriction = forwardFrictionRR;	
	}






}
