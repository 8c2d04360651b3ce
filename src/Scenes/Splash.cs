/*
 * Builds scene 0 in one pass. A Singleton object holds a looping, muted music source, the listener
 * and FlurryManager. Two ad manager objects stand beside it. A TutorialManager holds a guide box
 * and a normal box, each built inactive, with every part tagged Tutorial. Last comes the splash
 * picture with its SplashScreen script, which is handed the loading text and the tutorial manager
 * object.
 */
using UnityEngine;

public static partial class Scenes
{
	/// <summary>
	/// Scene 0: the splash picture, the objects that last the whole game (Singleton with the music and
	/// the listener, the analytics, both ad managers) and the tutorial's two dialogue boxes.
	/// </summary>
	static void Splash()
	{
		GameObject singletonGo = Node("Singleton");
		Singleton singleton = singletonGo.AddComponent<Singleton>();
		singleton.NumberOfOpponentsDefeated = 0;
		AudioSource music = Sounds(singletonGo, 1)[0];
		music.loop = true;
		music.mute = true;	// SplashScreen lets it be heard once the tutorial has been shown
		// Play runs while muted, so the source already reports isPlaying before anything unmutes
		// it.
		music.Play();
		singletonGo.AddComponent<AudioListener>();
		singletonGo.AddComponent<FlurryManager>();

		Node("Advertisment").AddComponent<Advertisment>();
		Node("UnityAdsManager").AddComponent<UnityAdsManager>();

		GameObject tutorialGo = Node("TutorialManager");
		TutorialManager tutorial = tutorialGo.AddComponent<TutorialManager>();

		GameObject guideGo = Node("GuideBox", tutorialGo);
		TutorialGuideBox guide = guideGo.AddComponent<TutorialGuideBox>();
		// Tutorial-tagged insets are screen pixels with a half-size offset, so 640 x 360 at (-320,
		// -180) sits centred on its viewport point.
		guide.Background = Tutorial(Picture("GuideBackground", guideGo, 0.5f, 0.5f, new Rect(-320, -180, 640, 360)));
		guide.DescriptionText = Tutorial(Label("GuideText", guideGo, 0.2f, 0.72f, string.Empty, 22));
		guide.Button_ok = Tutorial(Picture("GuideOk", guideGo, 0.5f, 0.5f, new Rect(-60, -160, 120, 60)));
		guide.Indicator = Tutorial(Picture("GuideIndicator", guideGo, 0.3f, 0.25f, new Rect(-32, -32, 64, 64)));
		guideGo.SetActive(false);
		tutorial.GuideBox = guideGo;

		GameObject normalGo = Node("NormalBox", tutorialGo);
		TutorialBox normal = normalGo.AddComponent<TutorialBox>();
		normal.Background = Tutorial(Picture("NormalBackground", normalGo, 0.5f, 0.82f, new Rect(-320, -70, 640, 140)));
		normal.DescriptionText = Tutorial(Label("NormalText", normalGo, 0.2f, 0.9f, string.Empty, 22));
		normal.Indicator = Tutorial(Picture("NormalIndicator", normalGo, 0.5f, 0.5f, new Rect(-32, -32, 64, 64)));
		normalGo.SetActive(false);
		tutorial.NormalBox = normalGo;

		GameObject splashGo = Node("SplashScreen");
		// This is not PortedInset: the offset is half of 960 x 640, centring it on the screen's
		// middle.
		Picture("SplashPicture", splashGo, 0.5f, 0.5f, new Rect(-480, -320, 960, 640));
		SplashScreen splash = splashGo.AddComponent<SplashScreen>();
		// The Text field takes the GameObject, not the GUIText component.
		splash.Text = Label("LoadingText", splashGo, 0.45f, 0.1f, "Loading...", 24).gameObject;
		splash.TutorialManagerObj = tutorialGo;
	}
}
