using UnityEngine;
using System.Collections;

/// <summary>
/// The race HUD that GameManager spawns after the intro: the countdown and the race clock, the pedal,
/// gear-up and nitro buttons, the shift lights, speed, RPM, gear and time, both vehicles' map bars
/// and the rating of each gear change. In the tutorial the pedal closes the pedal dialogue, and the
/// gear dialogue shows at the first shift light and closes on the gear button.
/// </summary>
public class HudController : MonoBehaviour {

	public GUIText CountDownText;
	public GUIText SpeedText;
	public GUIText RPMText;
	public GUIText GearText;
	public GUIText TimeText;
	public GUITexture PedalButton;
	public GUITexture GearUpButton;
	public GUITexture NitroButton;
	public GUITexture[] ShiftLights;				// Lit from shift phase 2 (the first) up to 7
	public CarPositionMap PlayerMapBar;
	public CarPositionMap AiMapBar;
	public GearChangeStatusEffect GearStatusEffect;

	private static float RaceStartTime;

	private Singleton singletonObj;
	private PlayerController PlayerObj;
	private AiController AiObj;
	private float StartLineZ;
	private float TrackLength;
	private bool isGearTutorialShowing;

	void Start () {
		singletonObj = GameObject.Find("Singleton").GetComponent<Singleton>();
		GameManager gameManagerObj = GameObject.Find("GAME MANAGER").GetComponent<GameManager>();
		PlayerObj = gameManagerObj.GetPlayerCarObject().GetComponent<PlayerController>();
		AiObj = gameManagerObj.GetAiCarObject().GetComponent<AiController>();

		// The finish line that GameManager keeps for the race distance: distance 1 is the quarter mile.
		Transform finishLine = singletonObj.GetModeRaceDistance() == 1 ? gameManagerObj.FinishLine_1_4_mile : gameManagerObj.FinishLine_1_2_mile;
		StartLineZ = gameManagerObj.PlayerCarSpwanPos.position.z;
		TrackLength = finishLine.position.z - StartLineZ;

		StartCoroutine(CountDown());
	}

	IEnumerator CountDown () {
		PlayerObj.CountDownStarted();
		AiObj.CountDownStarted();

		for(int i = 3; i > 0; i--) {
			CountDownText.text = "" + i;
			yield return new WaitForSeconds(1f);
		}

		CountDownText.text = "GO!";
		RaceStartTime = Time.time;
		GameManager.isRaceStarted = true;
		PlayerObj.CountDownOver();
		AiObj.CountDownOver();
		AiObj.UpdatedGear();

		yield return new WaitForSeconds(1f);
		CountDownText.text = string.Empty;
	}

	/// <summary>
	/// Seconds since green, for the speed marks and the finish alike.
	/// </summary>
	public static float GetCurrentRaceTime(bool isMarkTime_) {
		return Time.time - RaceStartTime;
	}

	void Update () {
		// Read while a dialogue pauses the game too, so that the pedal and gear buttons can close it.
		if(Input.touchCount > 0) {
			Touch touch = Input.GetTouch(0);

			if(touch.phase == TouchPhase.Began) {
				if(PedalButton.HitTest(touch.position)) {
					// The pedal dialogue, which GameManager shows before the countdown.
					if(TutorialManager.TutObj != null && !Singleton.isTutorialShown && !GameManager.isRaceStarted) {
						TutorialManager.TutObj.HideNormalDialogueBox();
					}
					PlayerObj.PressPedal();
				}
				else if(GearUpButton.HitTest(touch.position) && GameManager.isRaceStarted) {
					if(isGearTutorialShowing) {
						isGearTutorialShowing = false;
						TutorialManager.TutObj.HideNormalDialogueBox();
					}
					else {
						int status = PlayerObj.GearUp();
						if(status >= 0) {
							GearStatusEffect.ShowGearChangeStatus(status);
						}
					}
				}
				else if(NitroButton.enabled && NitroButton.HitTest(touch.position) && GameManager.isRaceStarted && Time.timeScale != 0) {
					// One boost a race.
					NitroButton.enabled = false;
					PlayerObj.ApplyNitro();
				}
			}
			else if(touch.phase == TouchPhase.Ended) {
				PlayerObj.ReleasePedal();
			}
		}

		int shiftPhase = GameManager.isRaceStarted ? PlayerObj.GetShiftPhase() : 0;
		for(int i = 0; i < ShiftLights.Length; i++) {
			ShiftLights[i].enabled = shiftPhase >= i + 2;
		}

		if(shiftPhase >= 2 && !singletonObj.isGearTutorialShown && !Singleton.isTutorialShown && TutorialManager.TutObj != null) {
			singletonObj.isGearTutorialShown = true;
			isGearTutorialShowing = true;
			TutorialManager.TutObj.ShowNormalDialogue(Constants.Tut_GearChangeID);
		}

		SpeedText.text = PlayerObj.GetCarSpeed() + " MPH";
		RPMText.text = (int)PlayerObj.GetCaRPM() + " RPM";
		GearText.text = "GEAR " + (PlayerObj.GetCurrentGearNumber() + 1);

		if(PlayerObj.isFinishLineReached) {
			TimeText.text = PlayerObj.GetFinishTime().ToString("F2");
		}
		else if(GameManager.isRaceStarted) {
			TimeText.text = GetCurrentRaceTime(false).ToString("F2");
		}

		PlayerMapBar.UpdateMapPosition(GetTrackShare(PlayerObj.transform) * Constants.MapIndicatorBarWidth);
		AiMapBar.UpdateMapPosition(GetTrackShare(AiObj.transform) * Constants.MapIndicatorBarWidth);
	}

	private float GetTrackShare(Transform vehicle_) {
		return Mathf.Clamp01((vehicle_.position.z - StartLineZ) / TrackLength);
	}
}
