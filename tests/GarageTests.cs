/*
 * Plays the garage scene end to end through GameSession: ArriveInGarage writes a save, relaunches
 * past the tutorial, and each test then feeds tap, down, up, drag, key and wait commands. Results
 * are read back from GUIText texts, named scene objects, the Singleton's stored values,
 * CarProperties.CarValues and the printed output of the stubs. Several tests launch again inside
 * the same session, so a value is only proven saved if it is still there after the engine and
 * statics were reset. Most tests finish by asserting Engine.Errors is empty.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>
/// Jobs 2 to 9: the garage as the start assembles it, played by taps at the rectangles that `show`
/// prints, then the rules the buy panel rests on.
/// </summary>
public class GarageTests
{
	// Bottom lists: home's buttons, and the first four places of a sub-screen's list.
	const string Upgrades = "tap 128 50", Dealers = "tap 304 50", OwnedCars = "tap 480 50", Customize = "tap 656 50";
	/// <summary>
	/// These are slots in a sub-screen's list, not fixed items: after a pick the list can shift, so
	/// Item1 later names whatever entry then sits in the first slot, as in the nitro step of
	/// EachUpgradeShowsItsOwnChangeAndPrice.
	/// </summary>
	const string Item1 = "tap 243 50", Item2 = "tap 358 50", Item4 = "tap 589 50";
	// The buy panel, the top bar, the settings popup and the icons on the right.
	const string Buy = "tap 740 280", Drive = "tap 800 230";
	const string Back = "tap 34 600", Purchase = "tap 785 600", Sound = "tap 850 600", Settings = "tap 915 600";
	const string Credits = "tap 320 320", Privacy = "tap 480 320", Quit = "tap 640 320";
	const string RateUs = "tap 876 448", WatchVideo = "tap 876 512";

	/// <summary>
	/// A first launch seeds the save, which the setup may change; with the tutorial marked shown, a
	/// second launch has just reached the garage, its bike still fading in.
	/// </summary>
	static GameSession ArriveInGarage(Action<Singleton> setup = null)
	{
		// The session points PLAYERPREFS_FILE at a fresh temporary file before the first launch,
		// so no save from another test is read.
		GameSession game = new GameSession();
		game.Launch();
		game.Play("wait 1");
		game.Singleton.SetTutorialShown(1);
		if (setup != null) setup(game.Singleton);
		// The second launch resets the engine and the game's statics, so the tutorial flag and the
		// setup's values reach the garage only by being read back from the save file.
		game.Launch();
		// After 7.1 seconds scene 1 is loaded, which the next line asserts, while the fader is
		// still on, which the first test checks.
		game.Play("wait 7.1");
		Assert.Equal(1, Application.loadedLevel);
		return game;
	}

	[Fact]
	public void HomeFadesInTheBikeInUseWithItsNameLevelAndMoney()
	{
		// Setting bike 1's dollar cost to 0 and selecting it puts ROYALE in use, and one game
		// played gives the level bar its partial width.
		using (GameSession game = ArriveInGarage(s => { s.DollarCost_MemorySave(1, 0); s.SetUserSelectedCar(1); s.SetNumberOfGamesPlayed(1); }))
		{
			Assert.True(game.Find<GUITexture>("FaderTexture").enabled);
			game.Play("wait 1");
			Assert.False(game.Find<GUITexture>("FaderTexture").enabled);
			Assert.NotNull(GameObject.Find("Bike1(Clone)"));
			Assert.Null(GameObject.Find("Bike0(Clone)"));
			Assert.Null(GameObject.Find("GarageBuyButtons"));
			Assert.Equal("ROYALE", game.Text("MiddelCarName"));
			Assert.Equal("GARAGE", game.Text("ScreenNameText"));
			Assert.Equal("1", game.Text("LevelText"));
			Assert.Equal(43.25f, game.Find<GUITexture>("LevelBar").pixelInset.width, 2);	// 1 of 2 games, ported as in scene 2
			// 1200 dollars and 2 gold are the seeded amounts, which no setup here changes; other
			// tests start from the same 1200.
			Assert.Equal("1200", game.Text("DollarText"));
			Assert.Equal("2", game.Text("GoldText"));
			Assert.Null(GameObject.Find("ThumbUp"));

			// Raising the cash to 50000 and launching again makes ThumbUp appear and play, where
			// at 1200 it was absent.
			game.Singleton.SetDollarCurrency(50000);
			game.Launch();
			game.Play("wait 8");
			Assert.True(game.Find<Animation>("ThumbUp").isPlaying);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void UpgradeBuyCountsTheCashDownAndSavesTheStats()
	{
		using (GameSession game = ArriveInGarage())
		{
			// Upgrades opens on the engine slot: price 400, power 260 with a change of 60, no
			// stars filled yet.
			game.Play("wait 1", Upgrades, "wait 1");
			Assert.Equal("UPGRADES", game.Text("ScreenNameText"));
			Assert.Equal("400", game.Text("DollarValue"));
			Assert.Equal("260", game.Text("PowerValue"));
			Assert.Equal("60", game.Text("PowerChange"));
			Assert.NotNull(GameObject.Find("Stars0"));

			game.Play(Buy, "wait 0.1");
			// After 0.1 s the shown cash lies strictly between 1200 and 800, so the charge is
			// counted down over time rather than set at once; 1200 − 400 settles at 800.
			Assert.InRange(int.Parse(game.Text("DollarText")), 801, 1199);
			game.Play("wait 1");
			Assert.Equal("800", game.Text("DollarText"));
			// 260 + 60 = 320, and the stars move from Stars0 to Stars1.
			Assert.Equal("320", game.Text("PowerValue"));
			Assert.NotNull(GameObject.Find("Stars1"));

			// After a relaunch the saved engine level of bike 0 is still 1, so the buy was written
			// to the save and not only to memory.
			game.Launch();
			game.Play("wait 8", Dealers, "wait 1.5");
			Assert.Equal("260", game.Text("PowerValue"));
			Assert.Equal(1, CarProperties.CarValues[0].EngineLevel);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void ButtonsAndListsAnswerWhenTheFingerLiftsNotWhileItRests()
	{
		using (GameSession game = ArriveInGarage())
		{
			// A finger held down for half a second does not switch screens; the switch comes only
			// with "up".
			game.Play("wait 1", "down 128 50", "wait 0.5");
			Assert.Equal("GARAGE", game.Text("ScreenNameText"));
			game.Play("up", "wait 1");
			Assert.Equal("UPGRADES", game.Text("ScreenNameText"));

			AudioSource listSound = GameObject.Find("UpgradesList").audio;
			// The same holds for the list: a press that has not lifted plays no sound, and each of
			// the two lifted taps after it adds one play.
			game.Play("down 358 50", "wait 0.5");
			Assert.Equal(0, listSound.PlayCount);
			game.Play("up", "wait 1", "down 243 50", "up", "wait 1");
			Assert.Equal(2, listSound.PlayCount);
		}
	}

	[Fact]
	public void DealerSellsABikeAndOwnedBikesOfferDrive()
	{
		using (GameSession game = ArriveInGarage(s => s.SetDollarCurrency(60000)))
		{
			// In the dealer list the first slot is bike 1, ROYALE, priced at 50000.
			game.Play("wait 1", Dealers, "wait 1", Item1, "wait 1.5");
			Assert.Equal("ROYALE", game.Text("MiddelCarName"));
			Assert.Equal("50000", game.Text("DollarValue"));
			game.Play(Buy, "wait 1");
			Assert.Contains("[analytics] Times Car1Unlocked", game.Output);
			// 60000 − 50000 = 10000, and the bought bike becomes the one in use.
			Assert.Equal("10000", game.Text("DollarText"));
			Assert.Equal(1, game.Singleton.GetUserSelectedCar());

			game.Play("tap 20 50", "wait 1.5");	// bike 0, now left of the selector
			// An owned bike shows the OWNED title and a Drive button at 800 230 in place of the
			// buy buttons.
			Assert.Equal("O W N E D", game.Text("BuyTitle"));
			game.Play(Drive, "wait 1");
			Assert.Equal(0, game.Singleton.GetUserSelectedCar());
			Assert.Equal("GARAGE", game.Text("ScreenNameText"));

			game.Launch();
			game.Play("wait 1");
			// The sale survives a relaunch as a dollar cost of 0 for bike 1.
			Assert.Equal(0, CarProperties.CarValues[1].CostDollar);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void DealerShowsABikePickedAgainBeforeTheFadeAtItsOwnSize()
	{
		using (GameSession game = ArriveInGarage())
		{
			game.Play("wait 1", Dealers, "wait 1.5");
			Assert.Equal(1.105f, GameObject.Find("Bike0(Clone)").transform.localScale.x, 3);
			game.Play(Item1, "tap 110 50", "wait 1.5");	// bike 0 again, one frame into the snap
			// Picking bike 0 again before the fade ends leaves no bike 1 object and bike 0 at its
			// normal scale of 1.105.
			Assert.Null(GameObject.Find("Bike1(Clone)"));
			Assert.Equal(1.105f, GameObject.Find("Bike0(Clone)").transform.localScale.x, 3);
		}
	}

	[Fact]
	public void DealerSellsABikeForGold()
	{
		using (GameSession game = ArriveInGarage(s => { s.GoldCost_MemorySave(1, 5); s.SetGoldCurrency(10); }))
		{
			// The gold button sits at 890 280; 10 − 5 leaves 5 gold, and the 1200 dollars are
			// untouched.
			game.Play("wait 1", Dealers, "wait 1", Item1, "wait 1.5", "tap 890 280", "wait 1");
			Assert.Equal(5, game.Singleton.GetGoldCurrency());
			Assert.Equal(1200, game.Singleton.GetDollarCurrency());
			Assert.Equal(1, game.Singleton.GetUserSelectedCar());
			Assert.Equal(0, CarProperties.CarValues[1].CostGold);
		}
	}

	[Fact]
	public void MyBikesCardsMakeThePickedBikeTheOneInUse()
	{
		using (GameSession game = ArriveInGarage(s => s.DollarCost_MemorySave(3, 0)))
		{
			game.Play("wait 1", OwnedCars, "wait 1");
			// Ten cards exist; the card showing ZOOMER is enabled because bike 3 was made free in
			// the setup, while a bike not owned shows the QuestionMark texture and a disabled
			// button.
			MyIconCard[] cards = (MyIconCard[])UnityEngine.Object.FindObjectsOfType(typeof(MyIconCard));
			Assert.Equal(10, cards.Length);
			Assert.Equal("ZOOMER", cards[1].CarNameText.text);
			Assert.True(cards[1].Button.enabled);
			Assert.Equal("QuestionMark", cards[2].TexturePlaceHolder.texture.name);
			Assert.False(cards[2].Button.enabled);

			game.Play("drag 400 212 160 212", "wait 1.5");	// a swipe lifted over a card picks none
			Assert.Equal(0, game.Singleton.GetUserSelectedCar());
			// A plain tap on the same card selects bike 3, closes the owned screen and returns to
			// the garage home.
			game.Play("tap 160 212", "wait 1.5");
			Assert.Equal(3, game.Singleton.GetUserSelectedCar());
			Assert.Equal("ZOOMER", game.Text("MiddelCarName"));
			Assert.Null(GameObject.Find("OwnedCarScreen"));
			Assert.Equal("GARAGE", game.Text("ScreenNameText"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void CustomizeSavesThePaintOfTheBikeInUse()
	{
		using (GameSession game = ArriveInGarage())
		{
			game.Play("wait 1", Customize, "wait 1");
			Assert.Equal("CUSTOMIZE", game.Text("ScreenNameText"));
			// Bike 0 starts with paint 1; the second swatch stores 3 for bike 0 only, and bike 1
			// keeps -1, its value when no paint is stored.
			Assert.Equal(1, game.Singleton.GetCarCustomizedColor(0));
			game.Play(Item2, "wait 1");
			Assert.Equal(3, game.Singleton.GetCarCustomizedColor(0));
			Assert.Equal(-1, game.Singleton.GetCarCustomizedColor(1));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void TopBarGoesBackSwitchesSoundAndOpensSettings()
	{
		using (GameSession game = ArriveInGarage())
		{
			// Escape goes back just as the Back button does, and BackKey is hidden again on the
			// home screen.
			game.Play("wait 1", Upgrades, "wait 1", "key Escape", "wait 1");
			Assert.Equal("GARAGE", game.Text("ScreenNameText"));
			game.Play(Dealers, "wait 1", Back, "wait 1");
			Assert.Equal("GARAGE", game.Text("ScreenNameText"));
			Assert.False(game.Find<GUITexture>("BackKey").enabled);

			// Each Sound tap flips both AudioListener.pause and Singleton.isAudioON.
			game.Play(Sound);
			Assert.True(AudioListener.pause);
			Assert.False(Singleton.isAudioON);
			game.Play(Sound);
			Assert.False(AudioListener.pause);

			// With settings open the time scale is 0 and a tap on Upgrades does nothing; Back
			// closes the popup and sets the scale back to 1.
			game.Play(Settings, Upgrades);
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal("GARAGE", game.Text("ScreenNameText"));
			game.Play(Credits, Privacy, Back);
			Assert.Equal(1f, Time.timeScale);
			Assert.Null(GameObject.Find("SettingsPopUp"));
			// Credits and Privacy each open a web page, seen through the line the stub's OpenURL
			// prints.
			Assert.Contains("[app] open URL http://www.freesfx.co.uk", game.Output);
			Assert.Contains("[app] open URL https://privacy.example/policy", game.Output);

			// Quit in the settings popup reaches Application.Quit, which sets Engine.HasQuit.
			game.Play(Settings, Quit);
			Assert.True(Engine.HasQuit);
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void PurchaseScreenOpensAndBackReturnsToTheGarage()
	{
		using (GameSession game = ArriveInGarage())
		{
			game.Play("wait 1", Purchase, "wait 1");
			Assert.NotNull(GameObject.Find("PurchaseScreen"));
			// Purchase switches MenuManager.GameState, and Back returns it to Home, after which
			// the bottom buttons work again.
			Assert.Equal(MenuManager.States.Purchase, MenuManager.GameState);
			game.Play(Back, "wait 1");
			Assert.Null(GameObject.Find("PurchaseScreen"));
			Assert.Equal(MenuManager.States.Home, MenuManager.GameState);
			game.Play(Upgrades, "wait 1");
			Assert.Equal("UPGRADES", game.Text("ScreenNameText"));
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void RateUsOpensTheStorePageAndLogsIt()
	{
		using (GameSession game = ArriveInGarage())
		{
			// Rate Us prints an analytics line and then opens the store page.
			game.Play("wait 1", RateUs);
			Assert.Contains("[analytics] RateUs Clicked Garage", game.Output);
			Assert.Contains("[app] open URL https://play.google.com/store/apps/details?id=com.example.dragracer", game.Output);
		}
	}

	[Fact]
	public void WatchVideoPaysByLevelWithEitherAdService()
	{
		using (GameSession game = ArriveInGarage())
		{
			game.Play("wait 1", WatchVideo, "wait 1");
			Assert.Contains("[ads] Unity Ads rewardedVideoZone shown and watched", game.Output);
			// At level 1 a watched video pays 75: 1200 + 75 = 1275.
			Assert.Equal("+75", game.Text("MoneyText"));
			Assert.Equal("1275", game.Text("DollarText"));

			GameObject icon = GameObject.Find("WatchVideoIcon");
			// Disabling RewardedVideoManager and enabling MyV4VC on the icon routes the next tap
			// to the other ad service; at level 20 it pays 150, so 1275 + 150 = 1425.
			icon.GetComponent<RewardedVideoManager>().enabled = false;
			icon.GetComponent<MyV4VC>().enabled = true;
			game.Singleton.SetPlayerCurrentLevel(20);
			game.Play("wait 0.1", WatchVideo, "wait 1");
			Assert.Contains("[ads] AdColony rewarded video garage-zone shown and watched", game.Output);
			Assert.Equal("+150", game.Text("MoneyText"));
			Assert.Equal(1425, game.Singleton.GetDollarCurrency());
			Assert.Empty(Engine.Errors);
		}
	}

	[Fact]
	public void EachUpgradeShowsItsOwnChangeAndPrice()
	{
		using (GameSession game = ArriveInGarage())
		{
			// The body upgrade costs 300, lowers weight by 105 and grip by 5 with a red arrow, and
			// hides the power change because power does not move.
			game.Play("wait 1", Upgrades, "wait 1", Item4, "wait 1");	// body
			Assert.Equal("300", game.Text("DollarValue"));
			Assert.Equal("-105", game.Text("WeightChange"));
			Assert.Equal("-5", game.Text("GripChange"));
			Assert.Equal("RedArrow", game.Find<GUITexture>("GripArrow").texture.name);
			Assert.False(game.Find<GUIText>("PowerChange").enabled);

			game.Play(Item1, "wait 1");	// nitro, now beside the body
			Assert.Equal("350", game.Text("DollarValue"));
			Assert.False(game.Find<GUIText>("WeightChange").enabled);
			Assert.Equal("Nitro , the last resort\nto gain instant speed", game.Text("UpgradeDescription"));
		}
	}

	[Fact]
	public void UpgradePastItsLastLevelOffersNoBuy()
	{
		// Engine level 4 is the last that can be bought: one buy reaches 5 and removes the buy
		// buttons, so the second tap charges nothing and the cash stays at 1200 − 400 = 800.
		using (GameSession game = ArriveInGarage(s => s.EngineLevel_MemorySave(0, 4)))
		{
			game.Play("wait 1", Upgrades, "wait 1");
			Assert.NotNull(GameObject.Find("Stars4"));
			game.Play(Buy, "wait 1");
			Assert.Equal(5, game.Singleton.GetEngineLevel(0));
			Assert.NotNull(GameObject.Find("Stars5"));
			Assert.Null(GameObject.Find("GarageBuyButtons"));
			game.Play(Buy, "wait 1");
			Assert.Equal(800, game.Singleton.GetDollarCurrency());
			Assert.Equal(5, CarProperties.CarValues[0].EngineLevel);
		}
	}

	[Fact]
	public void TooLittleCashShowsThePopupAndChargesNothing()
	{
		using (GameSession game = ArriveInGarage())
		{
			// 1200 is less than bike 1's 50000, so the popup shows and nothing is charged or
			// stored; 2.5 more seconds removes it.
			game.Play("wait 1", Dealers, "wait 1", Item1, "wait 1.5", Buy, "wait 0.5");
			Assert.Equal("Insufficient Coins!!", game.Text("PopupTitle"));
			Assert.Equal(1200, game.Singleton.GetDollarCurrency());
			Assert.Equal(50000, CarProperties.CarValues[1].CostDollar);
			game.Play("wait 2.5");
			Assert.Null(GameObject.Find("PopupBox"));
		}
	}

	[Fact]
	public void BikeAboveThePlayersLevelAsksForExperience()
	{
		using (GameSession game = ArriveInGarage(s => s.SetDollarCurrency(100000)))
		{
			// Bike 2 needs level 2 while the player is at level 1, so even 100000 dollars buy
			// nothing and the popup asks for experience.
			game.Play("wait 1", Dealers, "wait 1", Item2, "wait 1.5");
			Assert.Equal("Required Level : 2", game.Text("ReqLevelText"));
			game.Play(Buy, "wait 0.5");
			Assert.Equal("Experience Level Is Low!", game.Text("PopupTitle"));
			Assert.Equal(100000, game.Singleton.GetDollarCurrency());
			Assert.Equal(75000, CarProperties.CarValues[2].CostDollar);
		}
	}

	[Fact]
	public void WatchVideoSkippedOrFailedPaysNothing()
	{
		using (GameSession game = ArriveInGarage())
		{
			// Skipped and failed results both pay nothing: MoneyText stays empty and the cash
			// stays at 1200.
			Advertisement.Result = ShowResult.Skipped;
			game.Play("wait 1", WatchVideo, "wait 1");
			Advertisement.Result = ShowResult.Failed;
			game.Play(WatchVideo, "wait 1");
			Advertisement.Result = ShowResult.Finished;
			Assert.Contains("[ads] Unity Ads rewardedVideoZone Failed", game.Output);
			Assert.Equal(string.Empty, game.Text("MoneyText"));
			Assert.Equal(1200, game.Singleton.GetDollarCurrency());
		}
	}
}
