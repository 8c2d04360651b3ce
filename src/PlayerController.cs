using UnityEngine;

/// <summary>
/// The player's vehicle controller, twin of AiController: the upgraded specification on Start, the
/// engine and wheels in each frame of the race, gear-ups rated by the shift phases the rival shifts
/// by, and the start off the pedal.
/// </summary>
public class PlayerController : CarController {

	public delegate void ClickAction();
	public static ClickAction OnGearChange;

	private const float PerfectStartTime = 0.5f;	// Seconds after green to let the pedal go for a perfect start

	private bool isPedalHeldAtGreen = false;

	void Start () {
		carSpecObj.SetUpgradedPlayerCarSpecification();
	}

	void LateUpdate () {
		if( Time.timeScale != 0 && GameManager.isRaceStarted ) {

			carSpecObj.GetEngineObj().RPM = CalcEngineRPM( carSpecObj.GetEngineObj().currentGear );

			WheelActions( carSpecObj.GetWheelObj_FL() );
			WheelActions( carSpecObj.GetWheelObj_FR() );
			WheelActions( carSpecObj.GetWheelObj_RL() );
			WheelActions( carSpecObj.GetWheelObj_RR() );
		}
	}

	/// <summary>
	/// The shift phase of the engine now, 1 to 7: the shift lights and the rating of a gear-up.
	/// </summary>
	public int GetShiftPhase () {
		return GetShiftPointPhase( GetCaRPM() / GetCarMaxRPM() * 100f );
	}

	/// <summary>
	/// Rates the shift by the shift phase, moves up a gear with that rating and raises
	/// OnGearChange. Returns the rating, or -1 in the last gear, where nothing changes.
	/// </summary>
	public int GearUp () {
		if( GetCurrentGearNumber() >= carSpecObj.GetEngineObj().gearRatios.Length - 1 ) {
			return -1;
		}

		int status = GetShiftPhase();
		carSpecObj.GetEngineObj().currentGear++;
		SetGearChangeStatus( status );

		if( OnGearChange != null ) {
			OnGearChange();
		}
		return status;
	}

	public void PressPedal () {
		isPedalHeldAtGreen = !GameManager.isRaceStarted;
	}

	/// <summary>
	/// A pedal pressed before green and let go within PerfectStartTime after it is a perfect start.
	/// </summary>
	public void ReleasePedal () {
		if( isPedalHeldAtGreen && GameManager.isRaceStarted && HudController.GetCurrentRaceTime(false) <= PerfectStartTime ) {
			singletonObj.isPefectStart = 1;
		}
		isPedalHeldAtGreen = false;
	}
}
