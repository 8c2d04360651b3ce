/*
 * Plays races through GameSession with timed waits, pointer presses and taps, then reads the HUD,
 * the player's and rival's controllers, and the race values left in Singleton. RaceStarted
 * prepares most tests: a seeded save with the tutorial marked shown, scene 4 loaded, the intro
 * skipped and the countdown on screen. The wait helpers step frame by frame until a condition
 * holds, with a bound so a race that never gets there stops looping. Later tests move the
 * Rigidbodies over the line or set the engine's RPM directly, so the rules are checked without
 * driving a whole race.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 14 to 16: loading, the race and its tutorial, played through the start; then the rules they
/// rest on: the shift ratings, the perfect start and the finish that decides the winner. Taps are at
/// the rectangles that `show` prints; a race the mode selection would start is loaded as its Race
/// button does, with scene 4.
/// </summary>
public class RaceTests
{
	/// <summary>
	/// Pedal is a bare coordinate pair because it is pressed with "down" and released with a later
	/// "up", not tapped. 480 320 is the middle of the 960 × 640 screen the launch reports.
	/// </summary>
	const string SkipIntro = "tap 480 320", GuideOk = "tap 480 190", Pedal = "691 70", GearUp = "tap 191 70", Nitro = "tap 864 60";

	/// <summary>A launch with the tutorial shown, then scene 4 as the mode selection's Race loads it.</summary>
	static GameSession RaceStarted(GameSession game)
	{
		game.Launch();
		game.Play("wait 1");
		// Setting the flag and relaunching loads it, so the race starts without the guide
		// dialogues.
		game.Singleton.SetTutorialShown(1);
		game.Launch();
		game.Play("wait 1");
		Application.LoadLevel(4);
		// These waits and the intro tap leave the countdown on screen; the next test sees "3"
		// straight after.
		game.Play("wait 2.1", SkipIntro, "wait 1.2");
		return game;
	}

	static HudController Hud(GameSession game)
	{
		// The HUD is an instantiated prefab, so Unity gives its object the "(Clone)" suffix.
		return game.Find<HudController>("HUD(Clone)");
	}

	static PlayerController Player(GameSession game)
	{
		return game.Find<PlayerController>("VehiclePlayer");
	}

	/// <summary>Frames until the HUD's light of a shift phase comes on.</summary>
	static void WaitForLight(GameSession game, int phase)
	{
		// ShiftLights[0] is the light of phase 2, hence phase - 2. 600 frames of 0.0166 s cap the
		// wait at about ten seconds before the assert.
		for (int frame = 0; frame < 600 && !Hud(game).ShiftLights[phase - 2].enabled; frame++) game.Play("wait 0.0166");
		Assert.True(Hud(game).ShiftLights[phase - 2].enabled);
	}

	/// <summary>Frames until the race clock runs.</summary>
	static void WaitForGreen(GameSession game)
	{
		// At most 400 frames, about 6.6 s. There is no assert here; the caller checks what follows
		// green.
		for (int frame = 0; frame < 400 && !GameManager.isRaceStarted; frame++) game.Play("wait 0.0166");
	}

	static void WaitForResults(GameSession game, float seconds)
	{
		// seconds is counted in tenths: WaitForResults(game, 3) allows 30 steps of 0.1 s to reach
		// scene 6.
		for (int i = 0; i < seconds * 10 && Application.loadedLevel != 6; i++) game.Play("wait 0.1");
		Assert.Equal(6, Application.loadedLevel);
	}

	[Fact]
	public void LoadingPlaysItsSoundAddsTheRaceAndGoesOnceTheRaceCameraIsThere()
	{
		using (GameSession game = new GameSession())
		{
			game.Launch();
			// With the tutorial not shown, 7.1 s is past the splash, so the first race's scene 4
			// is loading.
			game.Play("wait 7.1");
			Assert.Equal(4, Application.loadedLevel);
			Assert.True(game.Find<AudioSource>("LoadGameLevel").isPlaying);
			// The Singleton's audio is silenced while the loading sound plays, and the splash
			// image covers the whole 960 × 640 screen.
			Assert.Equal(0f, game.Singleton.audio.volume);
			Assert.Contains("texture SplashScreenImage [0 0 960 640]", Engine.Show());
			// The hint stays empty on this first, guided load; once the tutorial is shown a hint
			// appears and no splash image is added.
			Assert.Equal(string.Empty, game.Find<GUIText>("HintText").text);
			game.Find<GameManager>("GAME MANAGER");

			game.Play("wait 1");
			// A second later the loading object is gone and the camera manager exists.
			Assert.Null(GameObject.Find("LoadGameLevel"));
			Assert.NotNull(GameObject.FindGameObjectWithTag(TagManager.CameraManager));

			game.Singleton.SetTutorialShown(1);
			game.Launch();
			game.Play("wait 1");
			Application.LoadLevel(4);
			game.Play("wait 0.1");
			Assert.NotEqual(string.Empty, game.Find<GUIText>("HintText").text);
			Assert.Null(GameObject.Find("SplashScreenImage"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void RaceRunsFromTheCountdownThroughShiftsAndNitroToTheResults()
	{
		using (GameSession game = RaceStarted(new GameSession()))
		{
			Assert.Contains("text \"3\"", Engine.Show());
			// The pedal is held through the countdown and released 0.2 s after green, which counts
			// as a perfect start.
			game.Play("down " + Pedal);
			WaitForGreen(game);
			game.Play("wait 0.2", "up");
			Assert.Equal(1, game.Singleton.isPefectStart);

			for (int gear = 1; gear < 6; gear++)
			{
				// Shifting at the phase-6 light each time gives a PERFECT rating, and five shifts
				// take the gear index from 0 to 5.
				WaitForLight(game, 6);
				game.Play(GearUp);
				Assert.Equal(gear, Player(game).GetCurrentGearNumber());
				Assert.Contains("text \"PERFECT\"", Engine.Show());
			}
			game.Play(Nitro);
			Assert.True(Player(game).IsNitroActivated());
			Assert.True(game.Find<AiController>("VehicleAi").GetCurrentGearNumber() > 0);
			string screen = Engine.Show();
			Assert.Matches("text \"\\d+ MPH\"", screen);
			Assert.Matches("text \"\\d+ RPM\"", screen);
			// The HUD shows one more than the gear index: index 5 reads GEAR 6.
			Assert.Contains("text \"GEAR 6\"", screen);
			Assert.Matches("text \"\\d+\\.\\d\\d\"", screen);

			// Up to 200 steps of 0.1 s, 20 s in all, for the finish message to appear.
			for (int i = 0; i < 200 && GameObject.Find("FinishMessgae") == null; i++) game.Play("wait 0.1");
			Assert.Equal("YOU WIN!", game.Find<GUIText>("FinishMessgae").text);
			WaitForResults(game, 3);

			Singleton race = game.Singleton;
			Assert.True(race.isPlayerFirst);
			Assert.InRange(race.PlayerFinishTime, 10f, 30f);
			Assert.True(race.AiFinishTime > race.PlayerFinishTime);
			// The 0–60 and 0–100 times must be positive, in order, and inside the finish time.
			Assert.True(race.PlayerCrossSpeedSixty > 0 && race.PlayerCrossSpeedSixty < race.PlayerCrossSpeedHundered);
			Assert.True(race.PlayerCrossSpeedHundered < race.PlayerFinishTime);
			Assert.True(race.PlayerTopSpeed >= 100 && race.AiTopSpeed > 0);
			// All five shifts were taken at the phase-6 light, so all five count as perfect.
			Assert.Equal(5, race.NumberOfPerfectShifts);
			Assert.True(race.PlayerCarTexture.HasPixels && race.AiCarTexture.HasPixels);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void FirstRaceGuidesAndEachDialoguePausesUntilItIsAnswered()
	{
		using (GameSession game = new GameSession())
		{
			game.Launch();
			// With the tutorial not shown the splash leads into the race. Nine seconds reach its
			// intro, and after the skip the guide pauses the game.
			game.Play("wait 9", SkipIntro, "wait 1.5");
			Assert.Equal(0f, Time.timeScale);
			Assert.Contains("Lucy", game.Find<GUIText>("GuideText").text);

			game.Play(GuideOk, "wait 2");
			Assert.Contains("PRESS & HOLD PEDAL", game.Find<GUIText>("NormalText").text);
			Assert.Equal(0f, Time.timeScale);
			Assert.Contains("text \"3\"", Engine.Show());

			// Pressing the pedal answers the dialogue: the box closes and time runs again.
			game.Play("down " + Pedal);
			Assert.Null(GameObject.Find("NormalBox"));
			Assert.Equal(1f, Time.timeScale);
			WaitForGreen(game);
			game.Play("up");

			// The phase-2 light opens the gear dialogue and pauses the game.
			WaitForLight(game, 2);
			Assert.Equal(0f, Time.timeScale);
			Assert.Contains("Change Gear", game.Find<GUIText>("NormalText").text);
			// This tap only answers the dialogue, so the gear index stays 0.
			game.Play(GearUp);
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(0, Player(game).GetCurrentGearNumber());

			WaitForLight(game, 6);
			game.Play(GearUp);
			Assert.Equal(1, Player(game).GetCurrentGearNumber());
			// The gear dialogue is not repeated: at the next phase-2 light time keeps running.
			WaitForLight(game, 2);
			Assert.Equal(1f, Time.timeScale);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ThirdLossBringsTheLoseGuideAndTheRivalsWinIsKept()
	{
		using (GameSession game = new GameSession())
		{
			game.Launch();
			game.Play("wait 1");
			game.Singleton.SetTutorialShown(1);	// as the garage does after the first race: the guide stays
			// LoseCount is static. At 2 the coming loss is the third, which brings the lose guide.
			Singleton.LoseCount = 2;
			Application.LoadLevel(4);
			game.Play("wait 2.1", SkipIntro, "wait 1.2");

			// No shift: the first gear is too slow even for the tutorial's rival.
			for (int i = 0; i < 900 && GameObject.Find("FinishMessgae") == null; i++) game.Play("wait 0.1");
			// The loop above allows up to 90 s, because the car stays in first gear.
			Assert.Equal("YOU LOSE!", game.Find<GUIText>("FinishMessgae").text);
			// The second AudioSource on the game manager plays once for the loss.
			Assert.Equal(1, game.Find<GameManager>("GAME MANAGER").GetComponents<AudioSource>()[1].PlayCount);
			game.Play("wait 1.6");
			Assert.Contains("Keep Losing!", game.Find<GUIText>("GuideText").text);
			Assert.Equal(0f, Time.timeScale);
			// Showing the guide resets the static LoseCount to 0.
			Assert.Equal(0, Singleton.LoseCount);

			game.Play(GuideOk);
			// Answering the guide with GuideOk lets the results scene load.
			WaitForResults(game, 2);
			Singleton race = game.Singleton;
			Assert.False(race.isPlayerFirst);
			// The rival's finish time is kept and is the smaller of the two.
			Assert.True(race.AiFinishTime > 0 && race.AiFinishTime < race.PlayerFinishTime);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ShiftsAreRatedByTheRivalsRpmBandsAndCutTheirShare()
	{
		using (GameSession game = RaceStarted(new GameSession()))
		{
			WaitForGreen(game);
			PlayerController player = Player(game);
			CarSpecifications.Engine engine = player.GetCarSpecObject().GetEngineObj();
			int[] launch = { 1, 2, 3, 4, 5, 6, 7 };
			// RPM is set as a percentage of maxRPM. In gear index 0, 39 % gives phase 1 and 76 %
			// gives phase 7, each value crossing the next band edge.
			float[] launchRpm = { 39, 44, 49, 54, 69, 74, 76 };
			for (int i = 0; i < launch.Length; i++)
			{
				engine.RPM = engine.maxRPM * launchRpm[i] / 100f;
				Assert.Equal(launch[i], player.GetShiftPhase());
			}

			int changes = 0;
			PlayerController.OnGearChange += () => changes++;
			engine.RPM = engine.maxRPM * 0.5f;
			float factor = engine.AccelerationFactor;
			// 50 % lies between the 49 % (phase 3) and 54 % (phase 4) points above, so GearUp
			// returns phase 3 and moves to gear index 1.
			Assert.Equal(3, player.GearUp());
			Assert.Equal(1, engine.currentGear);
			// The expected factor takes factor / gearRatios[1] × 0.5 off the value before the
			// shift, and OnGearChange fires once.
			Assert.Equal(factor - factor / engine.gearRatios[1] * 0.5f, engine.AccelerationFactor, 3);
			Assert.Equal(1, changes);

			// In gear index 1 the bands sit higher: 54 % is phase 1 and 86 % is phase 7.
			float[] laterRpm = { 54, 59, 64, 69, 81, 84, 86 };
			for (int i = 0; i < laterRpm.Length; i++)
			{
				engine.RPM = engine.maxRPM * laterRpm[i] / 100f;
				Assert.Equal(i + 1, player.GetShiftPhase());
			}

			// From gear index 5, the top one, GearUp returns -1, keeps the gear and raises no
			// OnGearChange.
			engine.currentGear = 5;
			Assert.Equal(-1, player.GearUp());
			Assert.Equal(5, engine.currentGear);
			Assert.Equal(1, changes);
		}
	}

	[Fact]
	public void OnlyAPedalHeldToGreenAndLetGoAtOnceIsAPerfectStart()
	{
		using (GameSession game = RaceStarted(new GameSession()))
		{
			// A press released before green and pressed again is still held when green comes.
			game.Play("down " + Pedal, "wait 0.3", "up", "down " + Pedal);
			WaitForGreen(game);
			// Releasing 0.8 s after green is too late, so isPefectStart stays 0.
			game.Play("wait 0.8", "up", "down " + Pedal, "up");
			Assert.Equal(0, game.Singleton.isPefectStart);

			// Over the line, then the results' Restart, which loads the race scene alone.
			Rigidbody body = game.Find<Rigidbody>("VehiclePlayer");
			// Moving the player past the line ends the race without driving it.
			body.transform.position = new Vector3(body.transform.position.x, 0, 1595.5f);
			WaitForResults(game, 8);
			Application.LoadLevel(5);
			game.Play("wait 2.1", SkipIntro, "wait 1.2", "down " + Pedal);
			WaitForGreen(game);
			// Held through green and released 0.3 s after, the start on the restarted race is
			// perfect.
			game.Play("wait 0.3", "up");
			Assert.Equal(1, game.Singleton.isPefectStart);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void AfterAWinTheRivalFarBehindIsTimedFromWhereItWas()
	{
		using (GameSession game = RaceStarted(new GameSession()))
		{
			WaitForGreen(game);
			Rigidbody rival = game.Find<Rigidbody>("VehicleAi");
			// The rival is put at z 400 and made kinematic, so it stays there while the player
			// crosses.
			rival.transform.position = new Vector3(rival.transform.position.x, 0, 400f);
			rival.isKinematic = true;
			Rigidbody player = game.Find<Rigidbody>("VehiclePlayer");
			player.transform.position = new Vector3(player.transform.position.x, 0, 1595.5f);
			player.velocity = new Vector3(0, 0, 60f);
			WaitForResults(game, 8);
			Singleton race = game.Singleton;
			Assert.True(race.isPlayerFirst);
			// The expected time is PlayerFinishTime × (2 − 400 / 1600) = 1.75 × PlayerFinishTime,
			// so a 12 s win would give the rival 21 s.
			Assert.Equal(race.PlayerFinishTime * (2f - 400f / 1600f), race.AiFinishTime, 4);
		}
	}

	[Fact]
	public void VehiclesOverTheLineOnOneFrameCountAsThePlayersWin()
	{
		using (GameSession game = RaceStarted(new GameSession()))
		{
			WaitForGreen(game);
			foreach (string name in new[] { "VehiclePlayer", "VehicleAi" })
			{
				Rigidbody body = game.Find<Rigidbody>(name);
				body.transform.position = new Vector3(body.transform.position.x, 0, 1595.5f);
				body.velocity = new Vector3(0, 0, 60f);
			}
			// One 0.05 s step puts both vehicles across on the same frame.
			game.Play("wait 0.05");
			Singleton race = game.Singleton;
			Assert.Equal(race.PlayerFinishTime, game.Find<AiController>("VehicleAi").GetFinishTime());
			Assert.True(race.isPlayerFirst);
			// The rival's recorded time is 0.001 s after the player's, so the tie goes to the
			// player.
			Assert.Equal(race.PlayerFinishTime + 0.001f, race.AiFinishTime, 4);
		}
	}
}
