using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scene 7: the gang battle result. ResultGangBattleManager with GangDetails, the nine member cards
	/// it copies, its title and words over their background, the border, three gang logos that slide
	/// from the middle, Continue, and the rate-us button. Laid out at 480 x 320 for GuiPorting.
	/// </summary>
	static void GangBattleResult()
	{
		GameObject managerGo = Node("ResultGangBattleManager");
		Sounds(managerGo, 5);	// race end, card hit, card slide, lock open, button click
		managerGo.AddComponent<GangDetails>();
		ResultGangBattleManager manager = managerGo.AddComponent<ResultGangBattleManager>();
		for (int i = 0; i < manager.MemberCards.Length; i++)
		{
			manager.MemberCards[i] = Engine.MakePrefab(GangMemberCard(i, 0.55f));
		}
		manager.BorderTexture = Picture("Border", managerGo, 0.5f, 0.5f, PortedInset(476, 316));
		manager.TitleText = Label("TitleText", managerGo, 0.3f, 0.85f, string.Empty, 8);
		manager.TitleText.pixelOffset = new Vector2(-40, 0);
		manager.TextBackground = Picture("TextBackground", managerGo, 0.74f, 0.5f, PortedInset(220, 90));
		manager.OpponentText = Label("OpponentText", managerGo, 0.52f, 0.6f, string.Empty, 8);
		manager.ContinueButtonTexture = Picture("ContinueButton", managerGo, 0.86f, 0.1f, PortedInset(90, 30));
		manager.ContinueButton = manager.ContinueButtonTexture.gameObject;

		// The logos wait in the middle of the screen: a new city's slides left to where the beaten
		// card stood; after the last city the first and third spread to both sides.
		GameObject logos = Node("GangLogos", managerGo, new Vector3(0.155f, 0.44f, 0));
		for (int i = 0; i < manager.GangLogos.Length; i++)
		{
			manager.GangLogos[i] = Picture("GangLogo" + i, logos, 0.345f, 0f, PortedInset(90, 60));
		}

		manager.RateUSObj = Node("RateUSObj");
		manager.RateUSObj.AddComponent<RateUsManager>().RateUsButton = Picture("RateUsButton", manager.RateUSObj, 0.64f, 0.1f, PortedInset(90, 30));

		Node("GuiPorting").AddComponent<GuiPorting>().DisableObjectListAfterPort = new GameObject[0];
	}
}
