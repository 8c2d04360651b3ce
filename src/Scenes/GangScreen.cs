using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scene 3: the gang screen.
	/// </summary>
	static void GangScreen()
	{
	}
}
