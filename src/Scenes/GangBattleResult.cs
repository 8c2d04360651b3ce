using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scene 7: the gang battle result.
	/// </summary>
	static void GangBattleResult()
	{
	}
}
