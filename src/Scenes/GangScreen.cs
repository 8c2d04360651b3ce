using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scene 3: the gang screen. ModeCareerManager with the city's logo and title and the nine gang
	/// member cards (prefabs, three a city), and the bottom panel with the next rival's story, CPI,
	/// distance, reward, pointer and Race button, waiting below the screen. Laid out at 480 x 320 for
	/// GuiPorting, which doubles an inset's size but not its offset: an inset of (-w, -h, w, h) ends
	/// centred on its point.
	/// </summary>
	static void GangScreen()
	{
		GameObject careerGo = Node("ModeCareerManager");
		Sounds(careerGo, 2);
		ModeCareerManager career = careerGo.AddComponent<ModeCareerManager>();
		career.Logo = Picture("GangLogo", careerGo, 0.12f, 0.9f, new Rect(-80, -40, 80, 40));
		career.Title = Picture("GangTitle", careerGo, 0.5f, 0.9f, new Rect(-200, -32, 200, 32));
		career.LogoCollection = Textures("GangLogo", 3, 80, 40);
		career.TitleCollection = Textures("GangTitle", 3, 200, 32);
		// A card's pictures stand at its slot, so the three cards of a city, spawned 0.3 apart, fan out
		// as they all slide to x 0.
		career.MemberCards = new GameObject[9];
		for (int i = 0; i < career.MemberCards.Length; i++)
		{
			career.MemberCards[i] = Engine.MakePrefab(GangMemberCard(i, 0.63f));
		}

		GameObject panelGo = Node("BottomPanel", careerGo, new Vector3(0, -0.4f, 0));
		Sounds(panelGo, 1);
		panelGo.AddComponent<GangDetails>();
		ModeCareerBottomPanel panel = panelGo.AddComponent<ModeCareerBottomPanel>();
		panel.StoryText = Label("StoryText", panelGo, 0.03f, 0.3f, string.Empty, 8);
		panel.CPIText = Label("CPIText", panelGo, 0.1f, 0.14f, string.Empty, 12);
		panel.DistanceText = Label("DistanceText", panelGo, 0.28f, 0.14f, string.Empty, 12);
		panel.RewardAmountText = Label("RewardAmountText", panelGo, 0.5f, 0.14f, string.Empty, 12);
		panel.Pointer = Picture("Pointer", panelGo, 0.17f, 0.36f, new Rect(-24, -20, 24, 20));
		panel.RaceButton = Picture("RaceButton", panelGo, 0.82f, 0.1f, new Rect(-100, -36, 100, 36));
		career.BottomPannel = panelGo;

		Node("GuiPorting").AddComponent<GuiPorting>().DisableObjectListAfterPort = new GameObject[0];
	}

	/// <summary>
	/// Gang member k's card (ModeCharacterDetails), at its slot on the gang screen: left, middle or
	/// right of its city's three, at height y. The gang screen and the gang battle result copy it.
	/// </summary>
	static GameObject GangMemberCard(int k, float y)
	{
		string member = "GangMember" + k;
		float x = 0.17f + 0.3f * (k % 3);
		GameObject card = Node(member);
		ModeCharacterDetails details = card.AddComponent<ModeCharacterDetails>();
		details.CharacterBack = Picture(member + "Back", card, x, y, PortedInset(110, 130));
		details.Character = Picture(member, card, x, y, PortedInset(90, 110));
		details.Selector = Picture(member + "Selector", card, x, y, PortedInset(116, 136));
		details.CrossMark = Picture(member + "Cross", card, x, y, PortedInset(80, 72));
		return card;
	}
}
