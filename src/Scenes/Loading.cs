using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scene 4: loading. LoadGameLevel with its sound and the splash picture it shows before the first
	/// race, and a hint: they go with it once the race camera is there. Laid out at 480 x 320 for the
	/// race scene's GuiPorting, which ports them too.
	/// </summary>
	static void Loading()
	{
		GameObject loadingGo = Node("LoadGameLevel");
		Sounds(loadingGo, 1);
		LoadGameLevel loading = loadingGo.AddComponent<LoadGameLevel>();
		// Porting doubles the size and keeps the offset: the picture then covers the screen.
		loading.SplashScreenImage = Picture("SplashScreenImage", loadingGo, 0.5f, 0.5f, new Rect(-480, -320, 480, 320)).gameObject;
		loading.SplashScreenImage.SetActive(false);
		Label("HintText", loadingGo, 0.1f, 0.15f, string.Empty, 12).gameObject.AddComponent<HintManager>();
	}
}
