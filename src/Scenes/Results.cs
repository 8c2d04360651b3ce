using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scene 6: the results. On the left both bikes' pictures, badges, times and stats; on the right
	/// the reward box and five reward bars that slide in from off the right edge; Next, Restart and
	/// Back at the bottom, and the top bar, where the total is credited. Laid out at 480 x 320 for
	/// GuiPorting.
	/// </summary>
	static void Results()
	{
		GameObject managerGo = Node("ResultScreenManager");
		ResultScreenManager manager = managerGo.AddComponent<ResultScreenManager>();
		manager.NextButton = Picture("NextButton", managerGo, 0.88f, 0.08f, PortedInset(88, 28));
		manager.RestartButton = Picture("RestartButton", managerGo, 0.66f, 0.08f, PortedInset(88, 28));
		manager.BackButton = Picture("BackButton", managerGo, 0.1f, 0.08f, PortedInset(88, 28));

		manager.LeftSide = Node("LeftSide");
		ResultLeftSide left = manager.LeftSide.AddComponent<ResultLeftSide>();
		left.LeftStats = Node("LeftStats", manager.LeftSide);
		Sounds(left.LeftStats, 4);	// win, lose, counting tick, counters done
		ResultLeftStats stats = left.LeftStats.AddComponent<ResultLeftStats>();
		stats.PlayerTexture = Picture("PlayerPicture", left.LeftStats, 0.14f, 0.6f, PortedInset(112, 72));
		stats.AiTexture = Picture("AiPicture", left.LeftStats, 0.38f, 0.6f, PortedInset(112, 72));
		stats.WinnerObj = Picture("PlayerBadge", left.LeftStats, 0.14f, 0.78f, PortedInset(72, 20)).gameObject;
		stats.LoserObj = Picture("AiBadge", left.LeftStats, 0.38f, 0.78f, PortedInset(72, 20)).gameObject;
		stats.WinnerImage = new Texture2D(72, 20) { name = "Winner" };
		stats.LoserImage = new Texture2D(72, 20) { name = "Loser" };
		stats.PlayerTime = Label("PlayerTime", left.LeftStats, 0.06f, 0.46f, string.Empty, 12);
		stats.AiTime = Label("AiTime", left.LeftStats, 0.3f, 0.46f, string.Empty, 12);
		string[] statNames = { "TopSpeed", "Sixty", "Hundred" };
		stats.StatsText = new GUIText[6];
		for (int i = 0; i < 6; i++)
		{
			stats.StatsText[i] = Label((i < 3 ? "Player" : "Ai") + statNames[i % 3], left.LeftStats, i < 3 ? 0.06f : 0.3f, 0.36f - 0.08f * (i % 3), string.Empty, 10);
		}

		manager.RightSide = Node("RightSide");
		ResultRightSide right = manager.RightSide.AddComponent<ResultRightSide>();
		right.BoxOpen = Picture("BoxOpen", manager.RightSide, 0.75f, 0.74f, PortedInset(100, 52)).gameObject;
		ResultBoxOpen box = right.BoxOpen.AddComponent<ResultBoxOpen>();
		box.OpeningFrames = new Texture2D[4];
		for (int i = 0; i < box.OpeningFrames.Length; i++)
		{
			box.OpeningFrames[i] = new Texture2D(100, 52) { name = "BoxOpening" + i };
		}
		right.BarStats = Node("BarStats", manager.RightSide);
		Sounds(right.BarStats, 2);	// bar slide, total credited
		ResultRightStat rightStat = right.BarStats.AddComponent<ResultRightStat>();
		string[] barNames = { "Reward", "PerfectStart", "PerfectShift", "GoodShift", "Total" };
		GUIText[] values = new GUIText[barNames.Length];
		rightStat.Bars = new GameObject[barNames.Length];
		for (int i = 0; i < barNames.Length; i++)
		{
			// Off the right edge until ResultRightStat moves the bar to FinalXpos (-0.5): then at 0.75.
			float y = i < 4 ? 0.58f - 0.09f * i : 0.2f;
			rightStat.Bars[i] = Node(barNames[i], right.BarStats);
			Picture(barNames[i] + "Bar", rightStat.Bars[i], 1.25f, y, PortedInset(180, 26));
			values[i] = Label(barNames[i] + "Text", rightStat.Bars[i], 1.25f, y, string.Empty, 11);
			values[i].pixelOffset = new Vector2(30, 6);
		}
		rightStat.RewardText = values[0];
		rightStat.PerfectStartText = values[1];
		rightStat.PerfectShiftText = values[2];
		rightStat.GoodShiftText = values[3];
		rightStat.Total = values[4];

		TopHud();
		Node("GuiPorting").AddComponent<GuiPorting>().DisableObjectListAfterPort = new GameObject[0];
	}
}
