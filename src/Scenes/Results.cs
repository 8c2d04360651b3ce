using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scene 6: the results.
	/// </summary>
	static void Results()
	{
	}
}
