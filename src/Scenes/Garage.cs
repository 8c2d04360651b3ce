using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scene 1: the garage.
	/// </summary>
	static void Garage()
	{
	}
}
