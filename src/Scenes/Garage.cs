/*
 * Builds scene 1, the garage, out of plain objects. Each helper fills one script's fields and
 * returns its root, and Garage wires those roots into ShowRoomManager, MenuManager and the two
 * card lists. Every bottom list shares the one Selector under the camera. Prices are worked out
 * from UpgradeCost scaled by bike index, and required levels come from a clone of
 * BikeRequiredLevel, so neither static table is written. GuiPorting gets its disable list only at
 * the end, once all four of those objects exist.
 */
using UnityEngine;

public static partial class Scenes
{
	/// <summary>Upgrade prices of bike 0 in the order of the upgrade list; bike n pays n + 1 times as much.</summary>
	static readonly int[] UpgradeCost = { 400, 300, 200, 250, 300, 350 };

	/// <summary>The player level that each bike asks for in the dealer.</summary>
	static readonly int[] BikeRequiredLevel = { 1, 1, 2, 3, 4, 5, 6, 8, 10, 12 };

	/// <summary>
	/// Scene 1: the garage. GuiPorting comes after the top bar, which sets its level bar first, as in
	/// scenes 2 and 6, and before the other scripts, so the GUI is scaled before they start and hide
	/// their parts.
	/// </summary>
	static void Garage()
	{
		GameObject cameraGo = Node("Main Camera");
		Camera camera = cameraGo.AddComponent<Camera>();
		camera.orthographic = true;
		TopHud();
		// Kept in a local so its DisableObjectListAfterPort can be set at the end of Garage.
		GuiPorting porting = Node("GuiPorting").AddComponent<GuiPorting>();
		CarListObject();

		// The inset starts at the bottom left with no offset and spans the whole 480 x 320 layout.
		GUITexture fader = Picture("FaderTexture", null, 0f, 0f, new Rect(0, 0, 480, 320));
		fader.color = Color.black;
		fader.gameObject.AddComponent<FaderScreen>().fadeSpeed = 5f;

		GameObject garageGo = Node("GarageScene");
		Sounds(garageGo, 2);
		ShowRoomManager showRoom = garageGo.AddComponent<ShowRoomManager>();
		// The garage spawn point sits at x 50 and the shop disc at x 80, so garage and dealer
		// bikes stand apart.
		showRoom.CarSpawningPosGarage = Node("CarSpawningPosGarage", garageGo, new Vector3(50, 0, 10)).transform;
		GameObject shopGo = Node("ShopScene");
		showRoom.ShopRotatingDisc = Node("ShopRotatingDisc", shopGo, new Vector3(80, 0, 10)).transform;
		// A child of the rotating disc, so anything under this spawn point turns with the disc.
		showRoom.CarSpawningPosDealer = Node("CarSpawningPosDealer", showRoom.ShopRotatingDisc.gameObject).transform;
		// The shop starts inactive; MenuManager is given it as ShopScene below.
		shopGo.SetActive(false);
		showRoom.CarAttributeObjectRef = CarAttributesBox();
		showRoom.StarStageLevelsObj = StarStages();
		showRoom.GarageBuyButtons = BuyButtons();

		GameObject menuGo = Node("MenuManager");
		Sounds(menuGo, 3);
		MenuManager menu = menuGo.AddComponent<MenuManager>();
		menu.GarageScene = garageGo;
		menu.ShopScene = shopGo;
		menu.ScreenNameText = Label("ScreenNameText", menuGo, 0.02f, 0.86f, "GARAGE", 16);
		menu.ThumbUp = Picture("ThumbUp", menuGo, 0.3f, 0.16f, new Rect(0, 0, 24, 28)).gameObject;
		menu.ThumbUp.AddComponent<Animation>().AddClip(new AnimationClip { name = "ThumbUp" }, "ThumbUp");
		// Lines up with home's first button: home list (0, -4.2, 5) plus button (-5.5, 0, 0) gives
		// (-5.5, -4.2, 5), and the selector is one unit further in z.
		menu.Selector = Node("Selector", cameraGo, new Vector3(-5.5f, -4.2f, 6f));
		// Order: home, upgrades, dealers, owned bikes, customize. Dealers get DealerBike0 to
		// DealerBike9, and customize gets Paint1 to Paint9.
		menu.BottomHudCatergories = new GameObject[] {
			BottomList("HomeList", cameraGo, menu.Selector, true, new string[] { "Upgrades", "Dealers", "OwnedCars", "Customize", "NextScreen" }),
			BottomList("UpgradesList", cameraGo, menu.Selector, false, new string[] { "Engine", "Turbo", "IntEx", "Tyre", "Body", "Nitro" }),
			BottomList("DealersList", cameraGo, menu.Selector, false, Numbered("DealerBike", 0, 10)),
			BottomList("MyBikesList", cameraGo, menu.Selector, false, new string[] { "MyBikes" }),
			BottomList("CustomizeList", cameraGo, menu.Selector, false, Numbered("Paint", 1, 9)),
		};

		// Each Card call builds its own prefab, so the two lists do not share a card.
		ShopManager shop = CardList<ShopManager>("PurchaseScreen", Card("PackCard", "BUY"), Numbered("Pack", 0, 4), camera);
		MyCarsManager myCars = CardList<MyCarsManager>("OwnedCarScreen", Card("OwnedCard", "SELECT"), Numbered("BikeIcon", 0, 10), camera);
		// Same 36 x 30 size as the icons CardList makes.
		myCars.QuestionMark = new Texture2D(36, 30) { name = "QuestionMark" };
		menu.PurchaseScreen = shop.gameObject;
		menu.OwnedCarScreen = myCars.gameObject;

		menu.RateUsIcon = Picture("RateUsIcon", null, 0.84f, 0.66f, new Rect(0, 0, 70, 26));
		menu.RateUsIcon.gameObject.AddComponent<RateUsManager>().RateUsButton = menu.RateUsIcon;
		GUITexture watch = Picture("WatchVideoIcon", null, 0.84f, 0.76f, new Rect(0, 0, 70, 26));
		GameObject money = Label("MoneyText", null, 0.7f, 0.82f, string.Empty, 14).gameObject;
		money.AddComponent<Animation>().AddClip(new AnimationClip { name = "MoneyText" }, "MoneyText");
		RewardedVideoManager unityAds = watch.gameObject.AddComponent<RewardedVideoManager>();
		unityAds.WatchVideoButton = watch;
		unityAds.MoneyText = money;
		MyV4VC adColony = watch.gameObject.AddComponent<MyV4VC>();	// the AdColony build's variant, off in this one
		adColony.AppID = "garage-app";
		adColony.ZoneID = "garage-zone";
		adColony.WatchVideoButton = watch;
		adColony.MoneyText = money;
		adColony.enabled = false;
		menu.WatchVideoIcon = watch.gameObject;

		// All four were built active. The other scenes pass an empty list here.
		porting.DisableObjectListAfterPort = new GameObject[] { showRoom.CarAttributeObjectRef, showRoom.StarStageLevelsObj, menu.PurchaseScreen, menu.OwnedCarScreen };
	}

	/// <summary>
	/// Returns name + first up to name + (first + count - 1), e.g. ("Paint", 1, 9) gives Paint1 to
	/// Paint9. A count of 0 gives an empty array.
	/// </summary>
	static string[] Numbered(string name, int first, int count)
	{
		string[] names = new string[count];
		for (int i = 0; i < count; i++)
		{
			names[i] = name + (first + i);
		}
		return names;
	}

	/// <summary>
	/// A bottom list under the camera: home's five wide buttons carry the ids of MenuManager.States
	/// and stay put, shown; the other lists, hidden below the screen, snap the tapped item to the selector.
	/// </summary>
	static GameObject BottomList(string name, GameObject cameraGo, GameObject selector, bool isHome, string[] buttons)
	{
		// Home sits at y -4.2, in view, while every other list waits at -8. All lists sit at z 5
		// under the camera.
		GameObject listGo = Node(name, cameraGo, new Vector3(0, isHome ? -4.2f : -8f, 5));
		ButtonListManager list = listGo.AddComponent<ButtonListManager>();
		list.Selector = selector;
		list.isScrollActive = !isHome;
		list.PagePadding = isHome ? 0.35f : 0.2f;
		list.CategoriesButton = new GameObject[buttons.Length];
		for (int i = 0; i < buttons.Length; i++)
		{
			// Every button is made at the same local x of -5.5, the selector's x.
			GameObject buttonGo = Node(buttons[i], listGo, new Vector3(-5.5f, 0, 0));
			// Home buttons are 2.4 wide and the others 1.6, all 1.2 high.
			buttonGo.transform.localScale = new Vector3(isHome ? 2.4f : 1.6f, 1.2f, 0.2f);
			buttonGo.AddComponent<BoxCollider>();
			buttonGo.AddComponent<Renderer>();
			Button button = buttonGo.AddComponent<Button>();
			// Home's five buttons get ids 1 to 5; every other list numbers its buttons 0 to n - 1
			// by position.
			button.ButtonID = isHome ? i + 1 : i;
			button.isListButton = isHome;
			list.CategoriesButton[i] = buttonGo;
		}
		if (!isHome)
		{
			// Only the non-home lists get Sounds.
			Sounds(listGo, 1);
		}
		return listGo;
	}

	/// <summary>The Power, Weight and Grip gauges: three stacked bars each, the value, its change and arrow.</summary>
	static GameObject CarAttributesBox()
	{
		GameObject statsGo = Node("CarAttributes");
		CarAttributes stats = statsGo.AddComponent<CarAttributes>();
		stats.AnyEmptyBar = Picture("EmptyBar", statsGo, 0.05f, 0.72f, new Rect(0, 0, 90, 6));
		stats.RelativeRedArrow = new Texture2D(8, 10) { name = "RedArrow" };
		stats.RelativeGreenArrow = new Texture2D(8, 10) { name = "GreenArrow" };
		string[] rows = { "Power", "Weight", "Grip" };
		// These hold the CarAttributes arrays themselves, not copies, so filling bars[row][i]
		// fills PowerBars, WeightBars and GripBars. Each of those arrays must already exist with
		// room for three.
		GUITexture[][] bars = { stats.PowerBars, stats.WeightBars, stats.GripBars };
		for (int row = 0; row < 3; row++)
		{
			// Rows step down by 0.09: Power at 0.72, Weight 0.63, Grip 0.54. Each row's value and
			// change labels sit 0.06 above its bars, and the arrow 0.02 above.
			float y = 0.72f - row * 0.09f;
			for (int i = 0; i < 3; i++)
			{
				bars[row][i] = Picture(rows[row] + "Bar" + i, statsGo, 0.05f, y, new Rect(0, 0, 90, 6));
			}
			stats.OriginalValueText[row] = Label(rows[row] + "Value", statsGo, 0.05f, y + 0.06f, "0", 10);
			stats.RelativeBarValueText[row] = Label(rows[row] + "Change", statsGo, 0.16f, y + 0.06f, string.Empty, 10);
			stats.RelativeBarTexture[row] = Picture(rows[row] + "Arrow", statsGo, 0.25f, y + 0.02f, new Rect(0, 0, 8, 10));
		}
		return statsGo;
	}

	/// <summary>One star picture for each upgrade level 0 to 5, and the upgrade's description.</summary>
	static GameObject StarStages()
	{
		GameObject starsGo = Node("StarStageLevel");
		StarStageLevel stars = starsGo.AddComponent<StarStageLevel>();
		// Index i holds the picture for upgrade level i, so levels 0 to 5 need six entries.
		stars.StarLevels = new GameObject[6];
		for (int i = 0; i < stars.StarLevels.Length; i++)
		{
			stars.StarLevels[i] = Picture("Stars" + i, starsGo, 0.05f, 0.43f, new Rect(0, 0, 75, 14)).gameObject;
		}
		stars.UpgradeDescription = Label("UpgradeDescription", starsGo, 0.05f, 0.41f, string.Empty, 10);
		return starsGo;
	}

	/// <summary>The buy and drive panel with each bike's upgrade prices and required level, and its popup.</summary>
	static GameObject BuyButtons()
	{
		GameObject buyGo = Node("GarageBuyButtons");
		Sounds(buyGo, 1);
		GarageBuyButtons buy = buyGo.AddComponent<GarageBuyButtons>();
		buy.Background = Picture("BuyBackground", buyGo, 0.7f, 0.31f, new Rect(0, 0, 140, 90));
		buy.Title = Label("BuyTitle", buyGo, 0.72f, 0.58f, "BUY", 12);
		buy.ReqLevelText = Label("ReqLevelText", buyGo, 0.72f, 0.52f, string.Empty, 9);
		buy.DollarBuyButton = Picture("DollarBuyButton", buyGo, 0.71f, 0.4f, new Rect(0, 0, 60, 24));
		buy.DollarSign = Picture("DollarSign", buyGo, 0.715f, 0.42f, new Rect(0, 0, 8, 12));
		buy.DollarValue = Label("DollarValue", buyGo, 0.74f, 0.47f, string.Empty, 10);
		buy.OrText = Label("OrText", buyGo, 0.845f, 0.47f, "OR", 10);
		buy.GoldBuyButton = Picture("GoldBuyButton", buyGo, 0.87f, 0.4f, new Rect(0, 0, 55, 24));
		buy.GoldSign = Picture("GoldSign", buyGo, 0.875f, 0.42f, new Rect(0, 0, 8, 12));
		buy.GoldValue = Label("GoldValue", buyGo, 0.9f, 0.47f, string.Empty, 10);
		buy.DriveButton = Picture("DriveButton", buyGo, 0.76f, 0.32f, new Rect(0, 0, 70, 24));
		buy.DriveText = Label("DriveText", buyGo, 0.78f, 0.39f, "DRIVE", 10);
		// A copy, so changes GarageBuyButtons makes to its array leave BikeRequiredLevel as it is.
		buy.RequiredLevel = (int[])BikeRequiredLevel.Clone();

		CostManager cost = buyGo.AddComponent<CostManager>();
		// One ItemCost per bike, ten in all, matching the length of BikeRequiredLevel.
		cost.ItemCostObj = new CostManager.ItemCost[BikeRequiredLevel.Length];
		for (int id = 0; id < cost.ItemCostObj.Length; id++)
		{
			cost.ItemCostObj[id] = new CostManager.ItemCost { Upgrades = new int[UpgradeCost.Length] };
			for (int item = 0; item < UpgradeCost.Length; item++)
			{
				// Example: bike 2's Turbo (item 1) costs 300 * 3 = 900, and bike 9's Engine costs
				// 400 * 10 = 4000.
				cost.ItemCostObj[id].Upgrades[item] = UpgradeCost[item] * (id + 1);
			}
		}

		PopupManager popup = buyGo.AddComponent<PopupManager>();
		popup.PopupBOx = Node("PopupBox", buyGo);
		// Unlike the other garage pictures, which start at their point, this inset is (-w, -h, w,
		// h).
		Picture("PopupBackground", popup.PopupBOx, 0.5f, 0.5f, new Rect(-220, -100, 220, 100));
		popup.TitleText = Label("PopupTitle", popup.PopupBOx, 0.3f, 0.62f, string.Empty, 14);
		popup.PopUpDescription = Label("PopupDescription", popup.PopupBOx, 0.28f, 0.55f, string.Empty, 9);
		return buyGo;
	}

	/// <summary>A card of a scrolling card list, kept as a prefab: background, icon, name, button and its text.</summary>
	static GameObject Card(string name, string buttonText)
	{
		// The children are placed at (0, 0), so their insets and pixel offsets alone lay the card
		// out from this node's point.
		GameObject cardGo = Node(name, null, new Vector3(0.03f, 0.3f, 0));
		MyIconCard card = cardGo.AddComponent<MyIconCard>();
		card.BackgroundTex = Picture(name + "Background", cardGo, 0, 0, new Rect(0, 0, 42, 74));
		card.TexturePlaceHolder = Picture(name + "Icon", cardGo, 0, 0, new Rect(3, 26, 36, 30));
		card.CarNameText = Label(name + "Name", cardGo, 0, 0, string.Empty, 7);
		// The name sits at y 72, near the top of the 74-pixel-high background.
		card.CarNameText.pixelOffset = new Vector2(2, 72);
		card.Button = Picture(name + "Button", cardGo, 0, 0, new Rect(3, 4, 36, 16));
		card.ButtonText = Label(name + "ButtonText", cardGo, 0, 0, buttonText, 7);
		card.ButtonText.pixelOffset = new Vector2(5, 17);
		// Returns the prefab from Engine.MakePrefab, which CardList stores as the list's item.
		return Engine.MakePrefab(cardGo);
	}

	/// <summary>A list of cards, one for each icon, and the status text it writes to.</summary>
	static T CardList<T>(string name, GameObject card, string[] icons, Camera camera) where T : MenuScrollList
	{
		GameObject listGo = Node(name);
		T list = listGo.AddComponent<T>();
		list.item = card;
		list.PagePadding = 8;
		list.HUD_Camera = camera;
		list.Icons = new Texture2D[icons.Length];
		for (int i = 0; i < icons.Length; i++)
		{
			// Blank 36 x 30 pictures, the size of a card's icon slot (3, 26, 36, 30), named after
			// each entry in icons.
			list.Icons[i] = new Texture2D(36, 30) { name = icons[i] };
		}
		GUIText status = Label(name + "Status", listGo, 0.02f, 0.1f, string.Empty, 10);
		// The status label starts disabled, and the list is given its GameObject rather than the
		// GUIText.
		status.enabled = false;
		list.StatusGuiText = status.gameObject;
		return list;
	}
}
