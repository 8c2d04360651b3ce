using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scene 2: the mode selection. The city tabs with their gangster pictures and message
	/// (ModeCities), the map with the three mode buttons and the current city's indicator and rival
	/// icon (MapManager), the three bottom panels in ModeBottomManager's order (0 gang battle, 1 street
	/// race, 2 beat time), waiting below the screen, and the top bar. Laid out at 480 x 320 for
	/// GuiPorting, which doubles an inset's size but not its offset: an inset of (-w, -h, w, h) ends
	/// centred on its point.
	/// </summary>
	static void ModeSelection()
	{
		TopHud();

		GameObject citiesGo = Node("ModeCities");
		Sounds(citiesGo, 1);
		ModeCities cities = citiesGo.AddComponent<ModeCities>();
		cities.NewYork = Picture("NewYork", citiesGo, 0.2f, 0.82f, new Rect(-100, -24, 100, 24));
		cities.London = Picture("London", citiesGo, 0.5f, 0.82f, new Rect(-100, -24, 100, 24));
		cities.Tokyo = Picture("Tokyo", citiesGo, 0.8f, 0.82f, new Rect(-100, -24, 100, 24));
		cities.NewYorkGangsterImage = Picture("NewYorkGangster", citiesGo, 0.82f, 0.45f, new Rect(-80, -120, 80, 120));
		cities.LondonGangsterImage = Picture("LondonGangster", citiesGo, 0.82f, 0.45f, new Rect(-80, -120, 80, 120));
		cities.TokyoGangsterImage = Picture("TokyoGangster", citiesGo, 0.82f, 0.45f, new Rect(-80, -120, 80, 120));
		cities.CityMessage = Label("CityMessage", citiesGo, 0.24f, 0.72f, string.Empty, 10);

		// The map waits low and rises to the origin as the first panel slides up.
		GameObject mapGo = Node("MapManager", null, new Vector3(0, -0.1f, 0));
		Sounds(mapGo, 1);
		MapManager map = mapGo.AddComponent<MapManager>();
		cities.MapBackground = Picture("MapBackground", mapGo, 0, 0.58f, new Rect(0, -128, 480, 128));
		map.GangBattle = Picture("GangBattle", mapGo, 0.13f, 0.62f, new Rect(-80, -32, 80, 32)).gameObject;
		map.StreetRace = Picture("StreetRace", mapGo, 0.13f, 0.51f, new Rect(-80, -32, 80, 32)).gameObject;
		map.BeatTime = Picture("BeatTime", mapGo, 0.13f, 0.4f, new Rect(-80, -32, 80, 32)).gameObject;
		GameObject indicatorGo = Picture("Indicators", mapGo, 0, 0, new Rect(-20, 0, 20, 36)).gameObject;
		indicatorGo.AddComponent<ModeIndicators>();
		ModeIndicatorsCityPos cityPos = indicatorGo.AddComponent<ModeIndicatorsCityPos>();
		cityPos.NewyorkPos = new Vector3(0.42f, 0.45f, 1);
		cityPos.LondonPos = new Vector3(0.58f, 0.52f, 1);
		cityPos.TokyoPos = new Vector3(0.7f, 0.44f, 1);
		MapCareerIcon careerIcon = indicatorGo.AddComponent<MapCareerIcon>();
		careerIcon.CareerGangIcons = Textures("CareerGangIcon", 3, 40, 36);
		GUITexture rivalIcon = Picture("RivalIcon", indicatorGo, 0, 0, new Rect(-40, 76, 40, 36));
		rivalIcon.color = new Color(0.5f, 0.5f, 0.5f, 0);	// MapCareerIcon fades it in
		careerIcon.RivalIcon = rivalIcon.gameObject;
		map.Indicators = indicatorGo;

		GameObject bottomGo = Node("ModeBottomManager");
		Sounds(bottomGo, 1);
		ModeBottomManager bottom = bottomGo.AddComponent<ModeBottomManager>();
		bottom.MapManagerObj = mapGo;
		bottom.ModeCitiesObj = citiesGo;
		cities.BottomManagerObj = bottomGo;
		cities.MapMangerObj = mapGo;

		GameObject gangGo = Node("GangBattlePanel", bottomGo, new Vector3(0, -0.4f, 0));
		gangGo.AddComponent<GangDetails>();
		ModeGangBattle gang = gangGo.AddComponent<ModeGangBattle>();
		gang.Logo = Picture("GangBattleLogo", gangGo, 0.15f, 0.17f, new Rect(-80, -72, 80, 72));
		gang.LogoCollection = Textures("GangLogo", 3, 80, 72);
		gang.RewardText = Label("GangBattleReward", gangGo, 0.4f, 0.22f, string.Empty, 16);
		gang.RaceButton = Picture("GangBattleRace", gangGo, 0.82f, 0.15f, new Rect(-100, -36, 100, 36));

		GameObject streetGo = Node("StreetRacePanel", bottomGo, new Vector3(0, -0.4f, 0));
		Sounds(streetGo, 1);
		RewardManger rewards = streetGo.AddComponent<RewardManger>();
		// A row for each count of gangs defeated, a column for each difficulty.
		int[][] table = {
			new[] { 1000, 1500, 2000 }, new[] { 1200, 1800, 2400 }, new[] { 1500, 2200, 3000 },
			new[] { 1800, 2700, 3600 }, new[] { 2200, 3300, 4400 }, new[] { 2600, 3900, 5200 },
			new[] { 3000, 4500, 6000 }, new[] { 3500, 5200, 7000 }, new[] { 4000, 6000, 8000 },
			new[] { 5000, 7500, 10000 },
		};
		rewards.RewaredMoneyObj = new RewardManger.RewardMoney[table.Length];
		for (int i = 0; i < table.Length; i++)
		{
			rewards.RewaredMoneyObj[i] = new RewardManger.RewardMoney { Difficult = table[i] };
		}
		ModeStreetRace street = streetGo.AddComponent<ModeStreetRace>();
		street.Easy = Picture("Easy", streetGo, 0.12f, 0.24f, new Rect(-72, -28, 72, 28));
		street.Medium = Picture("Medium", streetGo, 0.3f, 0.24f, new Rect(-72, -28, 72, 28));
		street.Hard = Picture("Hard", streetGo, 0.48f, 0.24f, new Rect(-72, -28, 72, 28));
		street.ForthMile = Picture("QuarterMile", streetGo, 0.12f, 0.1f, new Rect(-72, -28, 72, 28));
		street.HalfMile = Picture("HalfMile", streetGo, 0.3f, 0.1f, new Rect(-72, -28, 72, 28));
		street.RewardText = Label("StreetRaceReward", streetGo, 0.45f, 0.13f, string.Empty, 16);
		street.RaceButton = Picture("StreetRaceRace", streetGo, 0.82f, 0.15f, new Rect(-100, -36, 100, 36));

		GameObject beatGo = Node("BeatTimePanel", bottomGo, new Vector3(0, -0.4f, 0));
		ModeBeatTime beat = beatGo.AddComponent<ModeBeatTime>();
		beat.TimeText = Label("BeatTimeTime", beatGo, 0.08f, 0.22f, string.Empty, 16);
		beat.ModeText = Label("BeatTimeDistance", beatGo, 0.26f, 0.22f, string.Empty, 16);
		beat.RewardText = Label("BeatTimeReward", beatGo, 0.5f, 0.22f, string.Empty, 16);
		beat.RaceButton = Picture("BeatTimeRace", beatGo, 0.82f, 0.15f, new Rect(-100, -36, 100, 36));
		bottom.BottomPanels = new GameObject[] { gangGo, streetGo, beatGo };

		Node("GuiPorting").AddComponent<GuiPorting>().DisableObjectListAfterPort = new GameObject[0];
	}

	/// <summary>Blank pictures for a script's list of textures, one a city.</summary>
	static Texture2D[] Textures(string name, int count, int width, int height)
	{
		Texture2D[] textures = new Texture2D[count];
		for (int i = 0; i < count; i++)
		{
			textures[i] = new Texture2D(width, height) { name = name + i };
		}
		return textures;
	}
}
