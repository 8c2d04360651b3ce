/*
 * Drives one player or AI vehicle, car or bike, during a drag race. WheelActions turns the
 * engine's AccelerationFactor and current gear ratio into rear-wheel torque. Shift ratings passed
 * to SetGearChangeStatus cut that factor, while nitro multiplies it for a timed spell and then
 * restores the saved value. Update derives speed from the rigidbody each frame and records top
 * speed and the 0–60 and 0–100 times until the finish-line trigger stops them. Bike models also
 * have their animations switched here, with coroutines moving to a follow-up animation after a
 * delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class CarController : MonoBehaviour {

	/// <summary>
	/// BikeType 1 selects the hidden flares collider in gameplay, the skid animation on losing and
	/// the three-way winning animations; other values take the simpler paths.
	/// </summary>
	public int BikeType = 1;
	public bool isBikeModel = false;
	public int SpeedoMeterHudRangeId;

	public GameObject BikeModelObj;
	public GameObject BikerModelTransform;

	public GameObject FlaresColliderHiderObj;

	private BikeAnimationManager BikeAnimRef = null;

	/// <summary>
	/// Per-call spin of the wheel graphics in degrees. It is shared by every wheel passed to
	/// WheelActions and grows from 5 toward 45.
	/// </summary>
	private float RotationSpeed = 5.0f;

	private SkidMarker skidmarker = null;
	public bool isFinishLineReached = false;
	public bool isStatusLineReached = false;


	protected float originalAcclerationValue = 0;
	protected CarSpecifications carSpecObj = null;

	protected float FinishTime = 0;
	
	protected int TopSpeed;
	protected float ZeroToSixtySpeed;
	protected float ZeroToHunderedSpeed;

	/// <summary>
	/// Forward speed in the units set by Constants.MPH_Divider, truncated to an integer each frame.
	/// </summary>
	protected int CarSpeed;
	
	private bool isFinishTimeRecorded = false;
	private bool isSixtyCrossed = false;
	private bool isHunderedCrossed = false;

	private bool isNitroActive = false;
	/// <summary>
	/// AccelerationFactor as it was when nitro started; DeactivateNitro writes it back.
	/// </summary>
	private float AccelrationBeforeNitro;
	private float NitroLevel;
	public bool isTouchCompetitionAtFinishLine = false;

	protected Singleton singletonObj;

	public AudioSource[] AudioBuffer = null;

	public ParticleEmitter NitroBoostParticle = null;
	private float Timer = 0.0f;
	private bool isSkidSoundPlaying = false;

	/// <summary>
	/// Highest CarSpeed seen so far. It starts at 0, so reversing never records a top speed.
	/// </summary>
	private int PrevTopSpeed = 0;

	/// <summary>
	/// Shift-point bands for GetShiftPointPhase in percent of maxRPM, filled once for the launch
	/// gear and once for the other gears.
	/// </summary>
	float SumOfShiftPointOffsets;
	float MainShiftPoint;
	float FirstBulbLimit;
	float SecondBulbLimit;
	float ThirdBuldBulbLimit;
	float GoodBulbLimit;
	bool isInitalLaunchShiftPointSet;
	bool isOtherLaunchShiftPointSet;

	void Awake() {
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();

		carSpecObj = this.transform.GetComponent<CarSpecifications>();
		// Requires a child named CenterOfMass; its local position becomes the rigidbody's center
		// of mass.
		rigidbody.centerOfMass = this.transform.FindChild ("CenterOfMass").transform.localPosition;	
		AudioBuffer = new AudioSource[2];
		// AudioBuffer ends up as the AudioSources on this object, and index 1 is used as the skid
		// sound.
		AudioBuffer = this.transform.GetComponents<AudioSource> ();

		if( isBikeModel ) {
			BikeAnimRef = BikeModelObj.GetComponent<BikeAnimationManager>();
		}

		if( Singleton.CurrentScene == Constants.SceneNum_Gameplay ) {
			if( isBikeModel && BikeType == 1) {
				FlaresColliderHiderObj.SetActive(false);
			}
		}
	}
		

	/// <summary>
	/// Averages the two rear wheel collider RPMs, multiplies by the gear's ratio and clamps to
	/// 0..maxRPM. For example, rear wheels at 100 and 200 rpm in a gear of ratio 3 give 150 × 3 =
	/// 450.
	/// </summary>
	public float CalcEngineRPM( int gearIndex ) {
		return Mathf.Clamp( ((carSpecObj.GetWheelObj_RL().collider.rpm + carSpecObj.GetWheelObj_RR().collider.rpm)*0.5f) * carSpecObj.GetEngineObj().gearRatios[gearIndex] , 0.0f , carSpecObj.GetEngineObj().maxRPM);				
	}

	/// <summary>
	/// The shift phase, 1 to 7, of an RPM given as a percentage of maxRPM: the rival shifts by it
	/// and the player's shifts are rated by it.
	/// </summary>
	protected int GetShiftPointPhase (float localRPM)
	{
		//--Initiallizing Dynamic initial launch Shift Points.
		if (carSpecObj.GetEngineObj ().currentGear == 0) {
			// Each set of limits is computed only on the first call that meets its case; neither
			// flag is cleared here.
			if (!isInitalLaunchShiftPointSet) {
				isInitalLaunchShiftPointSet = true;
				SumOfShiftPointOffsets = 35;
				MainShiftPoint = Constants.Inital_ShiftPoint;
				FirstBulbLimit = MainShiftPoint - 30;
				SecondBulbLimit = MainShiftPoint - 25;
				ThirdBuldBulbLimit = MainShiftPoint - 20;
				GoodBulbLimit = MainShiftPoint - Constants.Inital_ShiftPoint_MainBulbOffset_Good;
			}
		} else {
			if (!isOtherLaunchShiftPointSet) {
				isOtherLaunchShiftPointSet = true;
				SumOfShiftPointOffsets = 30;
				MainShiftPoint = Constants.ShiftPoint;
				FirstBulbLimit = MainShiftPoint - 25;
				SecondBulbLimit = MainShiftPoint - 20;
				ThirdBuldBulbLimit = MainShiftPoint - 15;
				GoodBulbLimit = MainShiftPoint - Constants.ShiftPoint_MainBulbOffset_Good;
			}
		}

		// With a shift point of 90 outside the launch gear: below 60 gives 1, up to 65 gives 2, up
		// to 70 gives 3, up to 75 gives 4, up to GoodBulbLimit+5 gives 5, up to 90 gives 6, and
		// above gives 7. Phase 5 is never returned if GoodBulbLimit+5 is not above the third bulb
		// limit.
		if (localRPM < MainShiftPoint - SumOfShiftPointOffsets) { 
			return 1;
		} else if (localRPM <= FirstBulbLimit) {
			return 2;
		} else if (localRPM <= SecondBulbLimit) {
			return 3;
		} else if (localRPM <= ThirdBuldBulbLimit) {
			return 4;
		} else if (localRPM <= GoodBulbLimit+5) {
			return 5;
		} else if (localRPM <= MainShiftPoint) {
			return 6;
		}
		return 7;
	}



	/// <summary>
	/// Takes a Singleton.GEAR_STATUS value. In the launch gear, a bike first gets a wheelie that
	/// reverts to Drive after 3 s, or goes straight to Drive when isGamePlayTutorialShown is set.
	/// The status then picks how much UpdateAccelrationValue cuts acceleration.
	/// </summary>
	public void SetGearChangeStatus( int Status_ ) {	


		if( GetCurrentGearNumber() == 0 && isBikeModel ) {

			if(!Singleton.isGamePlayTutorialShown){
				BikeAnimRef.SetBikeAnimation( Constants.BikeAnim_Wheelie);
				StartCoroutine( BikeDriveAnim(3.0f));
			}
			else {
				BikeAnimRef.SetBikeAnimation( Constants.BikeAnim_Drive);
			}		
		}


		switch( Status_ ) {

		case ( int ) Singleton.GEAR_STATUS.PERFECT_CHANGE:
			UpdateAccelrationValue(0);
			break;

		case ( int ) Singleton.GEAR_STATUS.VERYGOOD_CHANGE:

			// Counted as a perfect shift only after the launch gear.
			if(GetCurrentGearNumber() >= 1 )
				singletonObj.NumberOfPerfectShifts++;

			UpdateAccelrationValue(1);
			if( GetCurrentGearNumber() == 0 && isBikeModel) {
				BikeAnimRef.SetBikeAnimation( Constants.BikeAnim_Wheelie);
				StartCoroutine( BikeDriveAnim(3.0f));
			}
			break;

		case ( int ) Singleton.GEAR_STATUS.GOOD_CHANGE:	

			singletonObj.NumberOfGoodShifts++;

			UpdateAccelrationValue(2);
			if( GetCurrentGearNumber() == 0 && isBikeModel) {
				BikeAnimRef.SetBikeAnimation( Constants.BikeAnim_Wheelie);
				StartCoroutine( BikeDriveAnim(3.0f));
			}

			break;

		case ( int ) Singleton.GEAR_STATUS.NORMAL_CHANGE:
		case ( int ) Singleton.GEAR_STATUS.MISSED_CHANGE:
			UpdateAccelrationValue(3);

			break;

		case ( int ) Singleton.GEAR_STATUS.BAD_CHANGE:
		case ( int ) Singleton.GEAR_STATUS.WORST_CHANGE:
		case ( int ) Singleton.GEAR_STATUS.FAIL_CHANGE:
			UpdateAccelrationValue(3);
			break;

		// -1 leaves the acceleration unchanged.
		default:
			UpdateAccelrationValue(-1);

			break;
		};
	}

	/// <summary>
	/// Lowers AccelerationFactor by a share of factor ÷ current gear ratio: status 0 takes 0.2 of
	/// it, 1 takes nothing, 2 takes 0.1, and 3 or any other non-negative value takes 0.5. Negative
	/// values do nothing. Example: factor 1000, ratio 2, status 0 gives 1000 − 1000/2 × 0.2 = 900.
	/// Cuts compound across shifts.
	/// </summary>
	public void UpdateAccelrationValue( int GearStatus_ ) {

		if( GearStatus_ > -1 ) {
			switch( GearStatus_ ) {

			case 0:
				carSpecObj.GetEngineObj().AccelerationFactor-=carSpecObj.GetEngineObj().AccelerationFactor/carSpecObj.GetEngineObj().gearRatios[carSpecObj.GetEngineObj().currentGear]*0.2f;
				break;

			case 1:

				break;

			case 2:
				carSpecObj.GetEngineObj().AccelerationFactor-=carSpecObj.GetEngineObj().AccelerationFactor/carSpecObj.GetEngineObj().gearRatios[carSpecObj.GetEngineObj().currentGear]*0.1f;
				break;

			case 3:
				carSpecObj.GetEngineObj().AccelerationFactor-=carSpecObj.GetEngineObj().AccelerationFactor/carSpecObj.GetEngineObj().gearRatios[carSpecObj.GetEngineObj().currentGear]*0.5f;
				break;		

			default:
				carSpecObj.GetEngineObj().AccelerationFactor-=carSpecObj.GetEngineObj().AccelerationFactor/carSpecObj.GetEngineObj().gearRatios[carSpecObj.GetEngineObj().currentGear]*0.5f;
				break;
			};
		}
	}


	/// <summary>
	/// Ignored while nitro is already running. The boost lasts NitroBaseTimer + NitroTimeOut × the
	/// engine's NitroLevel seconds.
	/// </summary>
	public void ApplyNitro( ) {

		if( !isNitroActive) {

			if( isBikeModel) {
				BikeAnimRef.SetBikeAnimation( Constants.BikeAnim_Nitro);
			}
			isNitroActive = true;
			NitroBoostParticle.emit = true;
			// Saved before boosting so DeactivateNitro can restore it. Any shift cut applied while
			// nitro runs is lost when this value is written back.
			AccelrationBeforeNitro = carSpecObj.GetEngineObj().AccelerationFactor;

			carSpecObj.GetEngineObj().AccelerationFactor*=Constants.NitroAccelrationRelativeAddtion;

			float tempTime = Constants.NitroBaseTimer + (Constants.NitroTimeOut*carSpecObj.GetEngineObj().NitroLevel);

			StartCoroutine(NitroTimer(tempTime));
		}
	}

	IEnumerator NitroTimer(float time_) {
		yield return new WaitForSeconds(time_);
		DeactivateNitro();
	}

	private void DeactivateNitro() {
		isNitroActive = false;
		carSpecObj.GetEngineObj().AccelerationFactor = AccelrationBeforeNitro;
		if( isBikeModel ) {
			BikeAnimRef.SetBikeAnimation(Constants.BikeAnim_Drive);
		}
		NitroBoostParticle.emit = false;
	}

	public void CountDownStarted () {
		if( isBikeModel ) {
			BikeAnimRef.SetBikeAnimation(Constants.BikeAnim_EngineRev);
		}
	}

	public void CountDownOver () {
		if( isBikeModel ) {
			BikeAnimRef.SetBikeAnimation(Constants.BikeAnim_Drive);
		}
	}

	public bool IsNitroActivated() {
		return isNitroActive;
	}

	public bool IsTouchCompetitionFinish() {
		return isTouchCompetitionAtFinishLine;	
	}


	/// <summary>
	/// Called once per wheel; pass false to skip spinning the wheel graphics.
	/// </summary>
	public void WheelActions( CarSpecifications.Wheel wheel, bool isWheelGraphicsRotation_ = true ) {
		float motorTorque = 0.0f;

		// Only rear wheels are driven, and only while 0 ≤ RPM < maxRPM; otherwise torque is set to
		// 0. Torque = AccelerationFactor ÷ gear ratio, so 1000 ÷ 2 = 500, and a higher ratio gives
		// less torque.
		if (wheel.isFront == false && Mathf.Abs(carSpecObj.GetEngineObj().RPM) < carSpecObj.GetEngineObj().maxRPM && carSpecObj.GetEngineObj().RPM >= 0 ) {

			motorTorque = carSpecObj.GetEngineObj().AccelerationFactor * ( 1.0f /carSpecObj.GetEngineObj().gearRatios[carSpecObj.GetEngineObj().currentGear]) ;
		}		
		
		wheel.collider.motorTorque = motorTorque;

		// Spin-up rate of the wheel graphics by RPM band: 3 below a quarter of maxRPM, 5 below
		// half, 9 above.
		float rotationFactor = 3.0f;	
		if( carSpecObj.GetEngineObj().RPM < carSpecObj.GetEngineObj().maxRPM/4) {
			rotationFactor = 3.0f;
		}
		else if( carSpecObj.GetEngineObj().RPM < carSpecObj.GetEngineObj().maxRPM/2) {
			rotationFactor = 5.0f;
		}
		else {
			rotationFactor = 9.0f;
		}



		if ( isWheelGraphicsRotation_ ) {

			// RotationSpeed grows by deltaTime × factor on every wheel call, so with four wheels
			// it rises four times per frame. It can pass 45 by one step before growth stops.
			if( RotationSpeed < 45 ) {
				RotationSpeed+=Time.deltaTime*rotationFactor;
			}
			
			// Bikes spin their wheels about local z, cars about local x.
			if( isBikeModel ) {
				wheel.transform.Rotate( 0.0f,0.0f, RotationSpeed);
			}
			else {
				wheel.transform.Rotate( RotationSpeed, 0.0f, 0.0f);
			}

		}

		if( wheel.isFront == false ) {
			WheelHit hit;
			wheel.collider.GetGroundHit(out hit);

			float slip = Mathf.Abs( hit.sidewaysSlip );
		

			if ( wheel.psSmoke != null ) {

				// Smoke and the skid sound start when sideways slip is under 0.02 and stop once it
				// reaches that. isSkidSoundPlaying keeps AudioBuffer[1] from restarting while it
				// is already on.
				if(  slip < 0.02 ) {	
					if( wheel.psSmoke.isPlaying == false ) {
						wheel.psSmoke.Play();					

						if( !isSkidSoundPlaying) {
							isSkidSoundPlaying= true;
							// No skid sound after the finish line or on low-end handsets.
							if( !isFinishLineReached ) {                                        
								if (!Singleton.IsLowHansetSupport) {

									AudioBuffer[1].Play ();
								}
							}
						}
					}
				
				}
				else {			
					if( wheel.psSmoke.isPlaying == true ) {
						wheel.psSmoke.Stop();
						if( isSkidSoundPlaying && 
                           !Singleton.IsLowHansetSupport) {

							isSkidSoundPlaying=false;
							AudioBuffer[1].Stop();
						}
					}
					
				}
			}
		}
	}


	// Update is called once per frame
	void Update () {

		// Velocity in the vehicle's local frame, so z is forward speed and reversing gives a
		// negative CarSpeed.
		Vector3 carVelocity = transform.InverseTransformDirection(GetComponent<Rigidbody>().velocity);
		CarSpeed = (int)(carVelocity.z / Constants.MPH_Divider);

	
		if(  CarSpeed > PrevTopSpeed ) {
			PrevTopSpeed = CarSpeed;
			SetTopSpeed( PrevTopSpeed );
		}


		// The 0–60 and 0–100 times are taken once each from the race clock, and only before the
		// finish line.
		if(  CarSpeed >= 60 && isSixtyCrossed == false ) {
			if( isFinishLineReached == false ) {
				SetCrossSixtySpeed( HudController.GetCurrentRaceTime(true) );
				isSixtyCrossed = true;
			}
		}

		if(  CarSpeed >= 100 && isHunderedCrossed == false ) {
			if( isFinishLineReached == false ) {
				SetCrossHunderedSpeed( HudController.GetCurrentRaceTime(true) );
				isHunderedCrossed = true;
			}
		}


	}

	/// <summary>
	/// At the finish line the race time is stored once and the skid sound stops. Setting
	/// isFinishLineReached also ends speed-mark recording and new skid sounds. The status line only
	/// sets its own flag.
	/// </summary>
	public void OnTriggerEnter( Collider other) {
		if( other.CompareTag("FinishLine") ) {
			if(isFinishLineReached == false ) {

				if( isFinishTimeRecorded == false ) {
					SetFinishTime(  HudController.GetCurrentRaceTime(false) );
					isFinishTimeRecorded = true;
				}
				AudioBuffer[1].Stop();
				isFinishLineReached = true;
			}

		}
		else if( other.CompareTag("StatusLine") ) {
			if( isStatusLineReached == false ) {	
				isStatusLineReached = true;
			}
		}
	}

	public int GetSpeedoMeterHudRangeId() {
		return SpeedoMeterHudRangeId;
	}

	public bool isFinishLineCrossed() {
		return isFinishLineReached;
	}


	public CarSpecifications GetCarSpecObject() {
		return carSpecObj;
	}

	public int GetCarSpeed() {
		return CarSpeed;
	}

	public void SetFinishTime( float Time_ ) {
		FinishTime = Time_;
	}

	public float GetFinishTime() {
		return FinishTime;
	}

	public void SetTopSpeed( int topSpeed_ ) {
		TopSpeed = topSpeed_;
	}

	public int GetTopSpeed() {
		return TopSpeed;
	}

	public void SetCrossSixtySpeed( float speed_ ) {
		ZeroToSixtySpeed = speed_;
	}
	public float GetCrossSixtySpeed( ) {
		return ZeroToSixtySpeed;
	}

	public void SetCrossHunderedSpeed( float speed_ ) {
		ZeroToHunderedSpeed = speed_ ;
	}

	public float GetCrossHunderedSpeed() { 
		return ZeroToHunderedSpeed;
	}

	public float GetCaRPM() {
		return carSpecObj.GetEngineObj().RPM;
	}

	public float GetCarMaxRPM() {
		return carSpecObj.GetEngineObj().maxRPM;
	}

	public int GetCurrentGearNumber() {
		return carSpecObj.GetEngineObj().currentGear;
	}

	/// <summary>
	/// Type 1 bikes skid and then switch to DriveEnd after 3 s; other bikes go straight to
	/// DriveEnd; cars do nothing.
	/// </summary>
	public void PlayerLoseAnim() {

		if( isBikeModel ) {

			if( BikeType == 1) {
				BikeAnimRef.SetBikeAnimation(Constants.BikeAnim_Skid);
				StartCoroutine( BikeDriveENDAnim (3.0f));
			}
			else {
				BikeAnimRef.SetBikeAnimation(Constants.BikeAnim_DriveEnd);
			}

		}
	}


	public void PlayPlayerWinningAniamtion( ) {

		if( isBikeModel ) {
			// The integer Range excludes its max, so this gives 0, 1 or 2. Type 1 bikes then ride,
			// do a stoppie 180 after 3 s, or do an extra stop after 2.5 s. Other bikes take the
			// extra stop two times in three.
			int randomAnim = UnityEngine.Random.Range(0, 3);				


			if( BikeType == 1) {
				if( randomAnim == 0) {
					BikeAnimRef.SetBikeAnimation( Constants.BikeAnim_Ride);

				}
				if( randomAnim == 1) {
					BikeAnimRef.SetBikeAnimation( Constants.BikeAnim_DriveAct1);
					StartCoroutine( ShowStoppie180Anim(3.0f));
				}
				if( randomAnim == 2) {
					BikeAnimRef.SetBikeAnimation( Constants.BikeAnim_DriveAct1);
					StartCoroutine( ExtraStopAnim(2.5f));
				}
			}
			else {

				if( randomAnim == 0 || randomAnim == 1) {
					BikeAnimRef.SetBikeAnimation( Constants.BikeAnim_DriveAct1);
					StartCoroutine( ExtraStopAnim(2.5f));
				}
				if( randomAnim == 2) {
					BikeAnimRef.SetBikeAnimation( Constants.BikeAnim_DriveAct1);
				}
			}			
		}
	}

	/// <summary>
	/// Each delayed animation coroutine rechecks isBikeModel before switching.
	/// </summary>
	IEnumerator ShowStoppie180Anim( float time_ ) {
		yield return new WaitForSeconds( time_ );
		if( isBikeModel ) {
			BikeAnimRef.SetBikeAnimation( Constants.BikeAnim_Stoppie180);
		}
	}
	
	IEnumerator ExtraStopAnim( float time_ ) {
		yield return new WaitForSeconds( time_ );
		if( isBikeModel ) {
			BikeAnimRef.SetBikeAnimation( Constants.BikeAnim_ExtraStop);
		}
	}

	IEnumerator BikeDriveAnim( float time_ )  {
		yield return new WaitForSeconds( time_ );
		if( isBikeModel ) {
			BikeAnimRef.SetBikeAnimation(Constants.BikeAnim_Drive);		
		}
	}

	IEnumerator BikeDriveENDAnim( float time_ ) {
		yield return new WaitForSeconds( time_ );
		if( isBikeModel ) {
			BikeAnimRef.SetBikeAnimation(Constants.BikeAnim_DriveEnd);
		}
	}


	/// <summary>
	/// Sets the biker face. this is used in Showroom scene. 
	/// This changes the biker headoffset at the begining.
	/// </summary>
	public void SetBikerFaceAtShowRoom() {

		// Only z of the local Euler angles changes; x and y are read back and kept.
		Vector3 objRotation = BikerModelTransform.transform.localEulerAngles;
		objRotation.z = -153f;
		BikerModelTransform.transform.localEulerAngles = objRotation;
	}

	
}
