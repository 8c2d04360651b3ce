/*
 * Checks the mode-selection scene and the gang screen by tapping the centres of GUITextures, then
 * reading panel heights, label texts and the values the Singleton saves for the race.
 * ModeSelection builds each test's state: it seeds a save, writes the defeated-gang count and the
 * tutorial flag, relaunches so they are loaded, then opens scene 2. The defeated count decides
 * which city is current, the rewards, the rival car and the gang cards. The tutorial flag decides
 * whether only Gang Battle answers.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Jobs 10 to 13: the mode selection (scene 2), its three modes, and the gang screen (scene 3).</summary>
public class ModeTests
{
	/// <summary>
	/// A launch with so many gangs defeated and the tutorial shown or not, then scene 2 loaded
	/// straight away, as the garage would.
	/// </summary>
	static GameSession ModeSelection(int defeated, bool tutorialShown)
	{
		GameSession game = new GameSession();
		game.Launch();
		game.Play("wait 1");
		game.Singleton.SetNumberOfOpponentsDefeated(defeated);
		game.Singleton.SetTutorialShown(tutorialShown ? 1 : 0);
		// The second Launch makes the session load the save with the two values just written.
		game.Launch();
		// Scene 2 is loaded directly rather than through the garage, and the one-second wait lets
		// it set up before the first tap.
		Application.LoadLevel(2);
		game.Play("wait 1");
		return game;
	}

	/// <summary>A tap at the middle of a picture's rectangle on the screen.</summary>
	static void Tap(GameSession game, string name)
	{
		Rect r = game.Find<GUITexture>(name).GetScreenRect();
		// FormattableString.Invariant keeps a '.' decimal point in the coordinates whatever the
		// current culture. The 2 s wait lets panels finish moving before the caller reads them.
		game.Play(FormattableString.Invariant($"tap {r.x + r.width / 2} {r.y + r.height / 2}"), "wait 2");
	}

	static float PanelY(GameSession game, string name)
	{
		// Tests read 0 as a panel in view and -0.4 as one moved down out of it.
		return GameObject.Find(name).transform.position.y;
	}

	/// <summary>The text of a GUIText that is shown, else null.</summary>
	static string ShownText(GameSession game, string name)
	{
		GUIText label = game.Find<GUIText>(name);
		// Returning null for a disabled label lets a test tell a hidden message from an empty one.
		return label.enabled ? label.text : null;
	}

	[Fact]
	public void ModeButtonsOpenTheirPanelsAndBackGoesToTheGarage()
	{
		using (GameSession game = ModeSelection(0, true))
		{
			// Before any tap the Street Race panel sits at -0.4, out of view.
			Assert.Equal(-0.4f, PanelY(game, "StreetRacePanel"));
			Tap(game, "StreetRace");
			Assert.Equal(0f, PanelY(game, "StreetRacePanel"));
			Assert.Equal(0f, PanelY(game, "MapManager"));
			// Opening Beat Time sends the Street Race panel back down, so one mode panel is up at
			// a time.
			Tap(game, "BeatTime");
			Assert.Equal(0f, PanelY(game, "BeatTimePanel"));
			Assert.Equal(-0.4f, PanelY(game, "StreetRacePanel"));
			Assert.Equal("2.00", ShownText(game, "BeatTimeTime"));
			Assert.Equal("1/4 Miles", ShownText(game, "BeatTimeDistance"));
			Tap(game, "BackKey");
			Assert.Equal(1, Application.loadedLevel);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void StreetRaceSavesItsSetUpAndGoesToTheRace()
	{
		using (GameSession game = ModeSelection(0, true))
		{
			Tap(game, "StreetRace");
			// 800 is the street race's reward with nothing picked; Hard with Half Mile doubles it
			// to 1600.
			Assert.Equal("800", ShownText(game, "StreetRaceReward"));
			Tap(game, "Hard");
			Tap(game, "HalfMile");
			Assert.Equal("1600", ShownText(game, "StreetRaceReward"));
			Tap(game, "StreetRaceRace");
			Assert.Equal(4, Application.loadedLevel);
			Singleton singleton = game.Singleton;
			// The set-up goes into Singleton for the race scene: mode 1, difficulty 3 for Hard,
			// distance 2 for Half Mile, and the reward that was shown.
			Assert.Equal(1, singleton.GetUserSelectedMode());
			Assert.Equal(3, singleton.GetModeDifficultyLevel());
			Assert.Equal(2, singleton.GetModeRaceDistance());
			Assert.Equal(1600, singleton.GetRewardAmount());
			Assert.InRange(singleton.GetAiCarSpwanId(), 0, 1);	// around bike 0
			// The Singleton's own AudioSource is muted on the way to the race.
			Assert.True(singleton.GetComponent<AudioSource>().mute);
		}
	}

	[Fact]
	public void BeatTimeSavesItsFixedSetUpAndGoesToTheRace()
	{
		using (GameSession game = ModeSelection(0, true))
		{
			Tap(game, "BeatTime");
			Tap(game, "BeatTimeRace");
			Assert.Equal(4, Application.loadedLevel);
			Singleton singleton = game.Singleton;
			Assert.Equal(2, singleton.GetUserSelectedMode());
			Assert.Equal(1, singleton.GetModeRaceDistance());
			Assert.Equal(2100, singleton.GetRewardAmount());
			// 2f matches the "2.00" label the Beat Time panel showed.
			Assert.Equal(2f, singleton.GetBeatTime());
		}
	}

	[Fact]
	public void GangBattleOpensTheGangScreenWhoseRaceGoesToTheRace()
	{
		using (GameSession game = ModeSelection(0, true))
		{
			Tap(game, "GangBattle");
			Assert.Equal("18000", ShownText(game, "GangBattleReward"));
			Assert.Equal("GangLogo0", game.Find<GUITexture>("GangBattleLogo").texture.name);
			Tap(game, "GangBattleRace");
			// Gang Battle leads to scene 3, the gang screen, not straight to the race, yet the
			// mode, rival car and both amounts are already saved.
			Assert.Equal(3, Application.loadedLevel);
			Singleton singleton = game.Singleton;
			Assert.Equal(0, singleton.GetUserSelectedMode());
			Assert.Equal(5, singleton.GetAiCarSpwanId());
			Assert.Equal(1, singleton.GetModeRaceDistance());
			Assert.Equal(18000, singleton.GetRewardAmount());
			Assert.Equal(1000, singleton.GetLostAmount());

			// Six seconds let the gang screen fill in its story, stats and member cards.
			game.Play("wait 6");
			Assert.StartsWith("Robert is a legend", ShownText(game, "StoryText"));
			Assert.Equal("231", ShownText(game, "CPIText"));
			Assert.Equal("1/4 Mile", ShownText(game, "DistanceText"));
			Assert.Equal("18000", ShownText(game, "RewardAmountText"));
			// The defeat dialogue is stored before the race, for a later screen to show.
			Assert.StartsWith("You smoked Robert", singleton.DefeatGangDialogue);
			// With no gang beaten the selector is on member 0 and no cross is shown.
			Assert.True(game.Find<GUITexture>("GangMember0Selector").enabled);
			Assert.False(game.Find<GUITexture>("GangMember1Selector").enabled);
			Assert.False(game.Find<GUITexture>("GangMember0Cross").enabled);
			Assert.True(game.Find<GUITexture>("GangTitle").enabled);
			Assert.Equal(0f, PanelY(game, "BottomPanel"));
			Tap(game, "RaceButton");
			Assert.Equal(4, Application.loadedLevel);
			Assert.Empty(Engine.Errors);
		}
	}

	/// <summary>With four gangs beaten London is current: New York is defeated, Tokyo locked.</summary>
	[Fact]
	public void CitiesAreDefeatedCurrentOrLockedAndRewardsFollowTheCount()
	{
		using (GameSession game = ModeSelection(4, true))
		{
			GameObject indicator = GameObject.Find("Indicators");
			// The indicator's height follows the defeated count: 0.52 with four beaten here, 0.44
			// with nine in the next test.
			Assert.Equal(0.52f, indicator.transform.position.y, 3);
			Assert.Equal("CareerGangIcon1", game.Find<GUITexture>("RivalIcon").texture.name);
			Assert.Equal(Color.yellow, game.Find<GUITexture>("London").color);

			// Tapping a city other than the current one shows its message and gangster and hides
			// the indicator.
			Tap(game, "NewYork");
			Assert.StartsWith("Congratulations!", ShownText(game, "CityMessage"));
			Assert.True(game.Find<GUITexture>("NewYorkGangster").enabled);
			Assert.False(indicator.activeSelf);
			// While New York is picked, Gang Battle does not open and its panel stays at -0.4.
			Tap(game, "GangBattle");
			Assert.Equal(-0.4f, PanelY(game, "GangBattlePanel"));
			Tap(game, "Tokyo");
			Assert.StartsWith("To compete with Tokyo", ShownText(game, "CityMessage"));
			Assert.True(game.Find<GUITexture>("TokyoGangster").enabled);

			// Going back to the current city clears the message and brings the indicator back.
			Tap(game, "London");
			Assert.Null(ShownText(game, "CityMessage"));
			Assert.True(indicator.activeSelf);
			Tap(game, "StreetRace");
			// Rewards grow with the count: 1760 here against 800 with none beaten, and 48000
			// against 18000 for the gang battle.
			Assert.Equal("1760", ShownText(game, "StreetRaceReward"));
			Tap(game, "GangBattle");
			Assert.Equal(0f, PanelY(game, "GangBattlePanel"));
			Assert.Equal("48000", ShownText(game, "GangBattleReward"));
			Tap(game, "GangBattleRace");
			// With none beaten the same assertions give rival car 5 and a lost amount of 1000.
			Assert.Equal(9, game.Singleton.GetAiCarSpwanId());
			Assert.Equal(2200, game.Singleton.GetLostAmount());

			game.Play("wait 6");
			Assert.StartsWith("So you want to challenge Victor", ShownText(game, "StoryText"));
			// Member 3 is crossed, and member 4, the next rival, is selected and uncrossed.
			Assert.True(game.Find<GUITexture>("GangMember3Cross").enabled);
			Assert.False(game.Find<GUITexture>("GangMember4Cross").enabled);
			Assert.True(game.Find<GUITexture>("GangMember4Selector").enabled);
			Assert.Equal(0.47f, GameObject.Find("Pointer").transform.position.x, 3);
			Assert.Equal("GangLogo1", game.Find<GUITexture>("GangLogo").texture.name);
			Assert.Empty(Engine.Errors);
		}
	}

	/// <summary>With all nine gangs beaten the last city's icon, logo, place and crossed cards stand.</summary>
	[Fact]
	public void AfterAllNineGangsTheLastCityStands()
	{
		using (GameSession game = ModeSelection(9, true))
		{
			Assert.Equal("CareerGangIcon2", game.Find<GUITexture>("RivalIcon").texture.name);
			Assert.Equal("GangLogo2", game.Find<GUITexture>("GangBattleLogo").texture.name);
			Assert.Equal(0.44f, GameObject.Find("Indicators").transform.position.y, 3);
			Tap(game, "GangBattle");
			Tap(game, "GangBattleRace");
			game.Play("wait 6");
			Assert.Equal("GangLogo2", game.Find<GUITexture>("GangLogo").texture.name);
			// The last member, 8, is crossed and has no selector, since no rival is left.
			Assert.True(game.Find<GUITexture>("GangMember8Cross").enabled);
			Assert.False(game.Find<GUITexture>("GangMember8Selector").enabled);
			Assert.Empty(Engine.Errors);
		}
	}

	/// <summary>Before the tutorial is done only the gang battle answers, after dialogue 5 points at it.</summary>
	[Fact]
	public void BeforeTheTutorialOnlyTheGangBattleAnswers()
	{
		using (GameSession game = ModeSelection(0, false))
		{
			// Before the tutorial is done the Back key is hidden.
			Assert.False(game.Find<GUITexture>("BackKey").enabled);
			game.Play("wait 3");
			Assert.True(GameObject.Find("NormalBox").activeSelf);
			// The dialogue box freezes the game with timeScale 0 while it waits.
			Assert.Equal(0f, Time.timeScale);

			// None of these inputs has any effect: the Street Race panel stays down, London shows
			// no message, and Escape leaves scene 2 loaded.
			Tap(game, "StreetRace");
			Tap(game, "London");
			game.Play("key Escape", "wait 1");
			Assert.Equal(-0.4f, PanelY(game, "StreetRacePanel"));
			Assert.Null(ShownText(game, "CityMessage"));
			Assert.Equal(2, Application.loadedLevel);

			// Gang Battle is the one input that closes the box, restarts time and opens its panel.
			Tap(game, "GangBattle");
			Assert.Null(GameObject.Find("NormalBox"));
			Assert.Equal(1f, Time.timeScale);
			Assert.Equal(0f, PanelY(game, "GangBattlePanel"));
			Tap(game, "GangBattleRace");
			Assert.Equal(3, Application.loadedLevel);
		}
	}
}
