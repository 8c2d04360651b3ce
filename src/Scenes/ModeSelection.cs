using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scene 2: the mode selection.
	/// </summary>
	static void ModeSelection()
	{
	}
}
