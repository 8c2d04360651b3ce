using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// The top bar of the garage, the mode selection and the results: "TopHudManager" (its name and
	/// tag) with CurrencyManager, the back key, purchase button, sound switch, settings icon, level bar
	/// and texts, and the SettingsManager popup with its credits, privacy and quit icons. Sizes are laid
	/// out at 480 x 320 for GuiPorting, which scales them but not the insets' offsets, given in screen pixels.
	/// </summary>
	static TopHudManager TopHud()
	{
		GameObject hudGo = Node("TopHudManager");
		hudGo.tag = "TopHudManager";
		Sounds(hudGo, 1);
		TopHudManager hud = hudGo.AddComponent<TopHudManager>();
		CurrencyManager currency = hudGo.AddComponent<CurrencyManager>();

		Picture("TopBar", hudGo, 0.5f, 1f, new Rect(-480, -68, 480, 34));
		hud.BackKey = Picture("BackKey", hudGo, 0f, 1f, new Rect(4, -64, 30, 30));
		hud.LevelBar = Picture("LevelBar", hudGo, 0f, 1f, new Rect(60, -26, 43.25f, 8));
		hud.LevelText = Label("LevelText", hudGo, 0f, 1f, "1", 12);
		hud.LevelText.pixelOffset = new Vector2(40, -8);
		hud.MiddelCarName = Label("MiddelCarName", hudGo, 0.5f, 1f, string.Empty, 14);
		hud.MiddelCarName.pixelOffset = new Vector2(-30, -8);
		currency.DollarText = Label("DollarText", hudGo, 0.62f, 1f, "0", 12).gameObject;
		currency.DollarText.guiText.pixelOffset = new Vector2(0, -10);
		currency.GoldText = Label("GoldText", hudGo, 0.76f, 1f, "0", 12).gameObject;
		currency.GoldText.guiText.pixelOffset = new Vector2(0, -10);
		hud.PurchaseButton = Picture("PurchaseButton", hudGo, 1f, 1f, new Rect(-230, -64, 30, 30));
		hud.SoundSwitch = Picture("SoundSwitch", hudGo, 1f, 1f, new Rect(-165, -64, 30, 30));
		hud.SettingsIcon = Picture("SettingsIcon", hudGo, 1f, 1f, new Rect(-100, -64, 30, 30));
		hud.SoundOn = new Texture2D(30, 30) { name = "SoundOn" };
		hud.SoundOFF = new Texture2D(30, 30) { name = "SoundOFF" };

		GameObject settingsGo = Node("SettingsManager", hudGo);
		SettingsManager settings = settingsGo.AddComponent<SettingsManager>();
		settings.SettingsPopUp = Node("SettingsPopUp", settingsGo);
		Picture("SettingsBackground", settings.SettingsPopUp, 0.5f, 0.5f, new Rect(-240, -160, 240, 160));
		settings.CreditsIcon = Picture("CreditsIcon", settings.SettingsPopUp, 0.5f, 0.5f, new Rect(-220, -40, 60, 40));
		settings.PrivacyIcon = Picture("PrivacyIcon", settings.SettingsPopUp, 0.5f, 0.5f, new Rect(-60, -40, 60, 40));
		settings.QuitIcon = Picture("QuitIcon", settings.SettingsPopUp, 0.5f, 0.5f, new Rect(100, -40, 60, 40));
		hud.SettingsManager = settingsGo;
		return hud;
	}
}
