/*
 * Drives GameSession through launches and timed waits, then checks the Singleton save and which
 * scene the splash leaves for. Each test calls Launch more than once in one session, so values
 * changed between launches must come back on the next.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>Job 1: launch, the save seeded once and loaded after, and the splash's way on.</summary>
public class LaunchTests
{
	[Fact]
	public void FirstLaunchSeedsTheSaveAndLaterLaunchesLoadIt()
	{
		using (GameSession game = new GameSession())
		{
			game.Launch();
			game.Play("wait 1");
			Singleton singleton = game.Singleton;
			Assert.Equal(1200, singleton.GetDollarCurrency());
			Assert.Equal(2, singleton.GetGoldCurrency());
			Assert.Equal(1, singleton.GetPlayerCurrentLevel());
			Assert.Equal(CarProperties.CarValues[3].Power, singleton.GetCarPower(3));
			Assert.Contains("[analytics] Game Lauched", game.Output);
			Assert.Contains("[analytics] Resolution Width=960 Height=640", game.Output);

			// These are changed after the first load, so the second Launch must read them from the
			// save rather than from the seeded 1200 dollars and default car.
			singleton.EngineLevel_MemorySave(3, 2);
			singleton.Power_MemorySave(3, 321.5f);
			singleton.SetDollarCurrency(700);

			game.Launch();
			game.Play("wait 1");
			singleton = game.Singleton;
			Assert.Equal(700, singleton.GetDollarCurrency());
			Assert.Equal(2, CarProperties.CarValues[3].EngineLevel);
			Assert.Equal(321.5f, CarProperties.CarValues[3].Power);
			Assert.Equal(1, Regex.Matches(game.Output, "Resolution").Count);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void SplashShowsAnAdAndGoesToTheFirstRaceOrTheGarage()
	{
		using (GameSession game = new GameSession())
		{
			game.Launch();
			// Without the tutorial shown, the splash is still scene 0 at 6.5 s and has loaded
			// scene 4, the first race, one second later.
			game.Play("wait 6.5");
			Assert.Equal(0, Application.loadedLevel);
			game.Play("wait 1");
			Assert.Equal(4, Application.loadedLevel);
			Assert.Contains("[ads] AdMob interstitial", game.Output);

			game.Singleton.SetTutorialShown(1);
			game.Launch();
			game.Play("wait 8");
			Assert.Equal(1, Application.loadedLevel);
		}
	}
}
