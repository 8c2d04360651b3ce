/*
 * Drives an AI car by shifting gears automatically. On each unpaused frame after the race starts,
 * engine RPM is computed, turned into a percentage of max RPM and mapped to a shift phase. The car
 * shifts up when that phase equals the status point AiAgent_StreetRace gives for the next gear.
 * Start picks the AI level and car spec and reads the first target point, so it has to run before
 * any shifting.
 */
using UnityEngine;

public class AiController : CarController
{

	AiAgent_StreetRace AiStreetRaceObj;
	/// <summary>
	/// Phase at which the next upshift happens; it stays -1 until Start reads gear 1's point.
	/// </summary>
	protected int NextGearStatusPoint=-1;
	/// <summary>
	/// Last phase seen; ShiftGears only re-checks a shift when this changes.
	/// </summary>
	int ShiftPointPhase;
	int selectedGear=-1;
	float PerfectBulbLimit;


	void Start ()
	{
		AiStreetRaceObj = GameObject.Find ("DummyGameObj").GetComponent<AiAgent_StreetRace> ();

		if (singletonObj.GetUserSelectedMode () == 0) {
			carSpecObj.SetUpgradedAiCarSpecification ();
			AiStreetRaceObj.SetStreetRaceAiValues (8);
			NextGearStatusPoint = AiStreetRaceObj.GetGearStatusPoint (1);
		} else {
			carSpecObj.SetQuickRaceSpecifications ();
			int aiLevel = 0;

			if (singletonObj.GetModeDifficultyLevel () == 1) {
				// Integer Random.Range excludes the upper bound, so difficulty 1 yields level 0 or
				// 1, difficulty 2 yields 3 or 4, and difficulty 3 yields 6, 7 or 8.
				aiLevel = Random.Range (0, 2);

			} else if (singletonObj.GetModeDifficultyLevel () == 2) {
				aiLevel = Random.Range (3, 5);
			} else if (singletonObj.GetModeDifficultyLevel () == 3) {
				aiLevel = Random.Range (6, 9);
			}

			// Replaces the chosen difficulty with the flat level -1 while the tutorial flag is
			// unset.
			if (!Singleton.isGamePlayTutorialShown) {
				aiLevel = -1;
			}
			AiStreetRaceObj.SetStreetRaceAiValues (aiLevel);
			NextGearStatusPoint = AiStreetRaceObj.GetGearStatusPoint (1);
		}
		originalAcclerationValue = carSpecObj.GetEngineObj ().AccelerationFactor;

	}

	public void DisableAiEngineSound ()
	{
		GetComponent<AudioSource> ().enabled = false;
	}

	void LateUpdate ()
	{
		// Paused frames (timeScale 0) and frames before the race starts skip all engine and wheel
		// work.
		if (Time.timeScale != 0 && GameManager.isRaceStarted) {
		
			carSpecObj.GetEngineObj ().RPM = CalcEngineRPM (carSpecObj.GetEngineObj ().currentGear);
				

				ShiftGears ();

				WheelActions (carSpecObj.GetWheelObj_FL (), true);//true= frontWheel
				WheelActions (carSpecObj.GetWheelObj_FR (), true);
				WheelActions (carSpecObj.GetWheelObj_RL (), true);
				WheelActions (carSpecObj.GetWheelObj_RR (), false);//false==rearWheel
			
		}
	}
	
	void isShiftGearRequried ()
	{
		if (ShiftPointPhase == NextGearStatusPoint
		    && carSpecObj.GetEngineObj ().currentGear < carSpecObj.GetEngineObj ().gearRatios.Length - 1) {
			
			carSpecObj.GetEngineObj ().currentGear++;
			SetGearChangeStatus (ShiftPointPhase);
			// The index is the new gear plus one, so it must stay within the seven-entry table.
			NextGearStatusPoint = AiStreetRaceObj.GetGearStatusPoint (carSpecObj.GetEngineObj ().currentGear + 1);
			// Resetting to -1 makes the next ShiftGears call see a phase change, which re-tests
			// the current phase against the new gear's point.
			ShiftPointPhase = -1;
			if (AiStreetRaceObj.GetNitroGearNumber () == carSpecObj.GetEngineObj ().currentGear) {
				ApplyNitro ();
			}
		}
	}

	public void UpdatedGear ()
	{
		selectedGear = 0;
		carSpecObj.GetEngineObj ().currentGear = selectedGear;
		SetGearChangeStatus (AiStreetRaceObj.GetGearStatusPoint (carSpecObj.GetEngineObj ().currentGear));

		NextGearStatusPoint = AiStreetRaceObj.GetGearStatusPoint (carSpecObj.GetEngineObj ().currentGear + 1);
	}

	float GetCarRPM ()
	{
		float localRPM = carSpecObj.GetEngineObj ().RPM;
	
		// Every band multiplies by 1f, so the result equals the engine RPM for any acceleration
		// factor.
		if (carSpecObj.GetEngineObj ().AccelerationFactor < 300) {
			localRPM = carSpecObj.GetEngineObj ().RPM * 1f;
		} else if (carSpecObj.GetEngineObj ().AccelerationFactor < 450) { //300 to 450

			localRPM = carSpecObj.GetEngineObj ().RPM * 1f;
		} else if (carSpecObj.GetEngineObj ().AccelerationFactor < 550) { //450 to 550

			localRPM = carSpecObj.GetEngineObj ().RPM * 1f;
		} else { // more than 550
			localRPM = carSpecObj.GetEngineObj ().RPM * 1f;
		}

		return localRPM;
	}

	public void ShiftGears ()
	{
		float localRPM;
		// For example, an RPM of 6000 with a max of 8000 gives 75.
		localRPM = GetCarRPM () / carSpecObj.GetEngineObj ().maxRPM * 100f;

		int phase = GetShiftPointPhase (localRPM);
		if (ShiftPointPhase != phase) {
			ShiftPointPhase = phase;
			isShiftGearRequried ();
		}
	}
}
