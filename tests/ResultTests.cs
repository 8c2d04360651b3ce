/*
 * Loads the results scene (6) and the gang battle result (7) with race values written into
 * Singleton, then reads labels, textures and positions after timed waits and taps. Launched seeds
 * a save and, when asked, relaunches with the tutorial marked shown. Results sets the mode,
 * difficulty, amounts, winner and times and loads scene 6, and Goes taps and checks which scene is
 * loaded. Several tests call Results more than once in one session, so the saved currency, the
 * defeated count and the static counters carry over from one call to the next.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// Jobs 17 and 18: the results and the gang battle result, loaded with a race's values in Singleton,
/// then the rules they rest on. Taps are at the rectangles that `show` prints.
/// </summary>
public class ResultTests
{
	const string Next = "tap 845 51", Restart = "tap 634 51", Continue = "tap 826 64";

	/// <summary>A launch with a save (the tutorial shown or not), still in the splash.</summary>
	static GameSession Launched(bool tutorialShown)
	{
		GameSession game = new GameSession();
		game.Launch();
		game.Play("wait 1");
		// Without the flag the session stays on the first save, where the tutorial is not shown.
		if (tutorialShown)
		{
			game.Singleton.SetTutorialShown(1);
			game.Launch();
			game.Play("wait 1");
		}
		return game;
	}

	/// <summary>A race's values as GameManager leaves them, then scene 6 and its first frame.</summary>
	static Singleton Results(GameSession game, int mode, bool win, int reward = 2000, int difficulty = 1)
	{
		Singleton race = game.Singleton;
		race.SetUserSelectedMode(mode);
		race.SetModeDifficultyLevel(difficulty);
		race.SetRewardAmount(reward);
		// 1500 is the lost amount every case uses.
		race.SetLostAmount(1500);
		race.isPlayerFirst = win;
		race.PlayerFinishTime = win ? 12.4f : 13.6f;
		// The rival's 13.1 s falls between the player's winning 12.4 s and losing 13.6 s, matching
		// isPlayerFirst.
		race.AiFinishTime = 13.1f;
		race.PlayerTopSpeed = 182;
		race.AiTopSpeed = 170;
		race.PlayerCrossSpeedSixty = 3.2f;
		race.PlayerCrossSpeedHundered = 6.1f;
		// AiCrossSpeedHundered is not set, and the first test expects "  -" in its place.
		race.AiCrossSpeedSixty = 3.5f;
		race.DefeatGangDialogue = "You smoked him.";
		Application.LoadLevel(6);
		// One 0.05 s step runs the scene's first frame while the times are still counting.
		game.Play("wait 0.05");
		return race;
	}

	/// <summary>A tap, then the scene it leads to, loaded at the end of its frame.</summary>
	static void Goes(GameSession game, string tap, int level)
	{
		// The 0.1 s wait covers the load at the end of the tap's frame.
		game.Play(tap, "wait 0.1");
		Assert.Equal(level, Application.loadedLevel);
	}

	[Fact]
	public void ResultsCountTheTimesShowTheStatsSlideTheBarsAndCreditTheTotalOnce()
	{
		using (GameSession game = Launched(true))
		{
			Singleton race = Results(game, 1, true);
			game.Play("wait 0.3");
			// After 0.3 s the time is still counting up and the box has not opened.
			Assert.NotEqual("12.400 s", game.Text("PlayerTime"));
			Assert.Null(GameObject.Find("BoxOpen"));

			game.Play("wait 3");
			Assert.Equal("12.400 s", game.Text("PlayerTime"));
			Assert.Equal("13.100 s", game.Text("AiTime"));
			Assert.Equal("182", game.Text("PlayerTopSpeed"));
			Assert.Equal("6.10 s", game.Text("PlayerHundred"));
			Assert.Equal("  -", game.Text("AiHundred"));
			Assert.Equal("Winner", game.Find<GUITexture>("PlayerBadge").texture.name);
			Assert.Equal("Loser", game.Find<GUITexture>("AiBadge").texture.name);
			Assert.Equal("BoxOpening3", game.Find<GUITexture>("BoxOpen").texture.name);
			Assert.Equal(0.75f, game.Find<GUITexture>("TotalBar").transform.position.x, 3);
			Assert.Equal("2000", game.Text("TotalText"));
			// DollarText already shows the seeded 1200 plus the 2000 total, but the currency is
			// only credited by the touch below.
			Assert.Equal("3200", game.Text("DollarText"));
			Assert.Equal(1, race.GetNumberOfGamesPlayed());

			game.Play("tap 300 300", "wait 1");
			Assert.Equal(3200, race.GetDollarCurrency());
			Goes(game, Next, 1);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void GangWinPlaysTheDefeatStagesAndContinueGoesToTheGarage()
	{
		using (GameSession game = Launched(true))
		{
			Results(game, 0, true, 18000);
			game.Play("wait 3");
			// A gang win's Next goes to scene 7, whose Continue button is not there yet.
			Goes(game, Next, 7);
			Assert.Null(GameObject.Find("ContinueButton"));

			game.Play("wait 6");
			Assert.Equal("You smoked him.", game.Text("OpponentText"));
			Assert.True(game.Find<GUITexture>("GangMember0Cross").enabled);
			Assert.Equal(0.37f, GameObject.Find("GangMember2Back").transform.position.x, 3);
			Goes(game, Continue, 1);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void RewardOnAWinAndALossInEachModeAndDifficulty()
	{
		using (GameSession game = Launched(true))
		{
			int[,] cases = {
				// mode, win, difficulty, reward shown
				{ 0, 1, 1, 2000 }, { 0, 0, 1, 270 },	// a gang loss pays 18 % of the street race's reward
				{ 1, 1, 2, 2000 }, { 1, 0, 1, 400 }, { 1, 0, 2, 360 }, { 1, 0, 3, 280 }, { 2, 0, 0, 0 },
			};
			// Street race losses pay 400, 360 and 280, which are 20, 18 and 14 % of 2000 for
			// difficulties 1 to 3; a beat time loss pays 0.
			for (int i = 0; i < cases.GetLength(0); i++)
			{
				Results(game, cases[i, 0], cases[i, 1] == 1, 2000, cases[i, 2]);
				Assert.Equal(cases[i, 3].ToString(), game.Text("RewardText"));
			}
			// Only the one gang win raises the defeated count. The two wins and five losses are
			// counted in static totals.
			Assert.Equal(1, game.Singleton.GetNumberOfOpponentsDefeated());
			Assert.Equal(2, Singleton.PlayerGameCount_Win);
			Assert.Equal(5, Singleton.PlayerGameCount_Lose);
		}
	}

	[Fact]
	public void BonusesFollowTheStartAndBothShiftCountsOnTheModesBaseOrTheTutorialsFiveHundred()
	{
		using (GameSession game = Launched(false))
		{
			Singleton race = game.Singleton;
			// These values stay on the Singleton across the three Results calls below.
			race.isPefectStart = 1;
			race.NumberOfPerfectShifts = 3;
			race.NumberOfGoodShifts = 1;
			Results(game, 1, true, 2000);
			// On the tutorial's base of 500: 35 is 7 % for the start, 21 is 3 × 7 for the perfect
			// shifts, 6 is for the one good shift, and 2062 is 2000 plus all three.
			Assert.Equal(new[] { "35", "21", "6", "2062" }, new[] { game.Text("PerfectStartText"), game.Text("PerfectShiftText"), game.Text("GoodShiftText"), game.Text("TotalText") });

			// With the flag set the mode's 2000 becomes the base, so each bonus is four times
			// larger: 2000 + 140 + 84 + 24 = 2248.
			Singleton.isGamePlayTutorialShown = true;
			Results(game, 1, true, 2000);
			Assert.Equal(new[] { "140", "84", "24", "2248" }, new[] { game.Text("PerfectStartText"), game.Text("PerfectShiftText"), game.Text("GoodShiftText"), game.Text("TotalText") });

			race.isPefectStart = 0;
			Results(game, 0, true, 18000);
			// In gang mode 63 and 18 fit the same per-shift rates taken on 1500, not on the 18000
			// reward, and no perfect start pays 0.
			Assert.Equal(new[] { "0", "63", "18" }, new[] { game.Text("PerfectStartText"), game.Text("PerfectShiftText"), game.Text("GoodShiftText") });
		}
	}

	[Fact]
	public void TheTotalIsCreditedOnceWhetherATouchOrTheLastBarComesFirst()
	{
		using (GameSession game = Launched(true))
		{
			Singleton race = Results(game, 1, true, 2000);
			// A touch before the bars end credits 1200 + 2000 at once.
			game.Play("tap 300 300");
			Assert.Equal(3200, race.GetDollarCurrency());
			// Letting the last bar finish and touching again adds nothing more.
			game.Play("wait 4", "tap 300 300", "wait 0.1");
			Assert.Equal(3200, race.GetDollarCurrency());
			Assert.Equal(1, GameObject.Find("BarStats").GetComponents<AudioSource>()[1].PlayCount);
		}
	}

	[Fact]
	public void NextAndRestartGoWhereTheModeAndTheTutorialSay()
	{
		using (GameSession game = Launched(true))
		{
			Results(game, 0, false);
			// A gang loss offers neither Restart nor Back, and its Next goes on to scene 7.
			Assert.False(game.Find<GUITexture>("RestartButton").enabled);
			Assert.False(game.Find<GUITexture>("BackButton").enabled);
			game.Play("wait 3");
			Goes(game, Next, 7);

			Results(game, 1, false);
			game.Play("wait 3");
			// Restart loads scene 5 and raises the static RestartCount.
			Goes(game, Restart, 5);
			Assert.Equal(1, Singleton.RestartCount);
			Results(game, 1, false);
			// The next results screen sets RestartCount back to 0.
			Assert.Equal(0, Singleton.RestartCount);
			Results(game, 2, false);	// beat time offers Restart too
			game.Play("wait 3");
			Goes(game, Restart, 5);
		}
		using (GameSession game = Launched(false))
		{
			// The first race's results: touches wait for the bars and the guide, then Next leads to
			// the modes after a win; after a loss only Restart is offered.
			Results(game, 1, true);
			// The tap is ignored and scene 6 stays, because the bars and the guide are not done.
			Goes(game, Next, 6);
			Assert.False(game.Find<GUITexture>("RestartButton").enabled);
			game.Play("wait 4");
			// After 4 s the guide has paused the game. Answering it at 480 190 lets Next go to the
			// mode selection, scene 2.
			Assert.Equal(0f, Time.timeScale);
			game.Play("tap 480 190");
			Goes(game, Next, 2);

			Results(game, 1, false);
			Assert.Null(GameObject.Find("BoxOpen"));	// a new results screen counts the times again first
			Assert.False(game.Find<GUITexture>("NextButton").enabled);
			Assert.True(game.Find<GUITexture>("RestartButton").enabled);
		}
	}

	[Fact]
	public void DefeatStagesWithAndWithoutANewCityAndTheTauntAfterALoss()
	{
		using (GameSession game = Launched(true))
		{
			game.Singleton.SetNumberOfOpponentsDefeated(8);	// the last boss: all three logos, then Continue
			Results(game, 0, true, 100000);
			// Scene 7 is loaded directly; Results only supplies the race values.
			Application.LoadLevel(7);
			game.Play("wait 6");
			Assert.True(game.Find<GUITexture>("GangLogo2").enabled);
			Goes(game, Continue, 1);

			game.Singleton.SetNumberOfOpponentsDefeated(2);
			// With 2 beaten before it, this win opens London, so the title and London's logo
			// appear.
			Results(game, 0, true, 23000);
			Application.LoadLevel(7);
			game.Play("wait 3.5");
			Assert.Equal("Congratulations! London City is ready for race Battle!", game.Text("TitleText"));
			Assert.True(game.Find<GUITexture>("GangLogo1").enabled);
			Assert.False(game.Find<GUITexture>("GangLogo2").enabled);
			game.Play("wait 4");
			Assert.Equal(0.155f, GameObject.Find("GangLogo1").transform.position.x, 3);
			Assert.Equal(0.37f, GameObject.Find("GangMember5Back").transform.position.x, 3);
			Assert.True(GameObject.Find("ContinueButton").activeInHierarchy);

			// This win is counted on top of the last one, so no new city opens and the title stays
			// empty.
			Results(game, 0, true, 23000);
			Application.LoadLevel(7);
			game.Play("wait 7");
			Assert.Equal(string.Empty, game.Text("TitleText"));
			Assert.False(game.Find<GUITexture>("GangLogo1").enabled);
			Assert.Equal(0.12f, GameObject.Find("GangMember3Back").transform.position.x, 3);
			Assert.True(GameObject.Find("ContinueButton").activeInHierarchy);

			// After a loss the taunt shows at once and the selector stands on member 5.
			Results(game, 0, false, 23000);
			Application.LoadLevel(7);
			game.Play("wait 0.1");
			Assert.False(string.IsNullOrEmpty(game.Text("OpponentText")));
			Assert.True(game.Find<GUITexture>("GangMember5Selector").enabled);
			Assert.Equal(0.17f, GameObject.Find("GangMember5Back").transform.position.x, 3);
			Goes(game, Continue, 1);
			Assert.Empty(Engine.Errors);
		}
	}
}
