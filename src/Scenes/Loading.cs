using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scene 4: loading.
	/// </summary>
	static void Loading()
	{
	}
}
