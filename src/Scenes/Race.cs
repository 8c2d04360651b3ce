using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scene 5: the race.
	/// </summary>
	static void Race()
	{
	}
}
