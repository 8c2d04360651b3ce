using UnityEngine;

public static partial class Scenes
{
	/// <summary>The player's start; the camera prefab is spawned there.</summary>
	static readonly Vector3 PlayerStart = new Vector3(-1.5f, 0, 0);

	/// <summary>
	/// Scene 5: the race. "GAME MANAGER" with the starts, both distances' finish and status lines and
	/// marks, the camera and HUD prefabs, the picture place and camera, the finish message and its
	/// background; "DummyGameObj" with the rival's shift points, the vehicles and GuiPorting. The track
	/// runs along z from 0: a quarter mile is 1600 units.
	/// </summary>
	static void Race()
	{
		GameObject managerGo = Node("GAME MANAGER");
		Sounds(managerGo, 2);	// the lose sound is the second
		GameManager manager = managerGo.AddComponent<GameManager>();
		manager.PlayerCarSpwanPos = Node("PlayerCarSpwanPos", managerGo, PlayerStart).transform;
		manager.AiCarSpwanPos = Node("AiCarSpwanPos", managerGo, new Vector3(1.5f, 0, 0)).transform;
		manager.FinishLine_1_4_mile = TrackLine("FinishLine_1_4_mile", managerGo, 1600f, "FinishLine");
		manager.FinishLine_1_2_mile = TrackLine("FinishLine_1_2_mile", managerGo, 3200f, "FinishLine");
		manager.FinishStatusTriggerLine_1_4_mile = TrackLine("FinishStatusTriggerLine_1_4_mile", managerGo, 1500f, "StatusLine");
		manager.FinishStatusTriggerLine_1_2_mile = TrackLine("FinishStatusTriggerLine_1_2_mile", managerGo, 3100f, "StatusLine");
		manager.FinishLineMark_1_4_Mile = Node("FinishLineMark_1_4_Mile", managerGo, new Vector3(0, 0, 1600f));
		manager.FinishLineMark_1_2_Mile = Node("FinishLineMark_1_2_Mile", managerGo, new Vector3(0, 0, 3200f));
		manager.CameraManagerObj = Engine.MakePrefab(RaceCameras());
		manager.HudObj = Engine.MakePrefab(RaceHud());

		manager.CarPictureSpwanPos = Node("CarPictureSpwanPos", managerGo, new Vector3(0, 0, 4000f)).transform;
		manager.ScreenshotCamera = Node("ScreenshotCamera", managerGo, new Vector3(0, 1.5f, 4006f));
		manager.ScreenshotCamera.transform.LookAt(manager.CarPictureSpwanPos);
		manager.ScreenshotCamera.AddComponent<Camera>();
		manager.ScreenshotCamera.AddComponent<ScreenCapture>();
		manager.ScreenshotCamera.SetActive(false);

		// Shown at the screen's corner by GameManager, so the message sits up its offset.
		GUIText message = Label("FinishMessgae", managerGo, 0f, 0f, string.Empty, 30);
		message.pixelOffset = new Vector2(175, 180);
		message.gameObject.AddComponent<Animator>();
		manager.FinishMessgae = message.gameObject;
		manager.FinishBackground = Picture("FinishBackground", managerGo, 0f, 0f, new Rect(0, 0, 480, 320)).gameObject;

		Node("DummyGameObj").AddComponent<AiAgent_StreetRace>();
		CarListObject();
		Node("GuiPorting").AddComponent<GuiPorting>().DisableObjectListAfterPort = new GameObject[0];
	}

	/// <summary>A line across both lanes that the vehicles drive through: a trigger with its tag.</summary>
	static Transform TrackLine(string name, GameObject parent, float z, string tag)
	{
		GameObject line = Node(name, parent, new Vector3(0, 0, z));
		line.tag = tag;
		BoxCollider box = line.AddComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = new Vector3(10f, 4f, 6f);
		return line.transform;
	}

	/// <summary>
	/// The CameraManager prefab (tag CameraManager): its five cameras in the order of its Index, the
	/// close-view point and one path node; and the intro, CinematicsManager with Fading, its fade
	/// picture and two camera shots. Spawned at the player's start, so the intro sits back at the
	/// world's origin, where the fade picture's position is a point of the screen; spawned after
	/// GuiPorting, so the picture is laid out in screen pixels.
	/// </summary>
	static GameObject RaceCameras()
	{
		GameObject camerasGo = Node("CameraManager");
		camerasGo.tag = TagManager.CameraManager;
		CameraManager cameras = camerasGo.AddComponent<CameraManager>();
		string[] names = { "GameplayCamera", "CloseViewCamera", "FinishLineForthCamera", "FinishLineHalfCamera", "CinematicsCamera" };
		Vector3[] places = { new Vector3(0, 2.5f, -6f), new Vector3(2.5f, 1f, 4f), new Vector3(4f, 2f, 8f), new Vector3(4f, 2f, 8f), Vector3.zero };
		cameras.CameraList = new Camera[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			cameras.CameraList[i] = Node(names[i], camerasGo, places[i]).AddComponent<Camera>();
		}
		cameras.CloseShaveTransformPosition = Node("CloseShavePosition", camerasGo, new Vector3(2.5f, 1f, 4f)).transform;
		cameras.Nodes = new CameraManager.NodesStruct[] {
			new CameraManager.NodesStruct { MoveDirection = new Vector3(0, 0.002f, -0.02f), Distance = 2f, Speed = 1f, WaitPeriod = 2f, FieldViewValue = 5f },
		};

		GameObject introGo = Node("CinematicsManager", camerasGo, -PlayerStart);
		CinematicsManager intro = introGo.AddComponent<CinematicsManager>();
		intro.CinematicsCamera = cameras.CameraList[(int)CameraManager.Index.Cinematics];
		intro.Scenes = new CinematicsManager.SceneList[] {
			Shot(introGo, new Vector3(-12f, 4f, 25f), new Vector3(-5f, 1.5f, 6f), 50f, 40f),
			Shot(introGo, new Vector3(8f, 3f, -12f), new Vector3(0, 2.5f, -7f), 60f, 55f),
		};
		introGo.AddComponent<Fading>().FadeTexture = Picture("FadeTexture", introGo, 0.5f, 0.5f, new Rect(-480, -320, 960, 640));
		return camerasGo;
	}

	/// <summary>An intro shot: the camera flies from one point to another, looking at the player.</summary>
	static CinematicsManager.SceneList Shot(GameObject intro, Vector3 from, Vector3 to, float startFieldView, float endFieldView)
	{
		CinematicsManager.SceneList shot = new CinematicsManager.SceneList();
		shot.StartPosition = Node("ShotStart", intro, from).transform;
		shot.EndPosition = Node("ShotEnd", intro, to).transform;
		shot.TravelSpeed = 1.5f;
		shot.StartFieldView = startFieldView;
		shot.EndFieldView = endFieldView;
		return shot;
	}

	/// <summary>
	/// The HUD prefab that GameManager spawns after the intro, laid out in screen pixels since
	/// GuiPorting has ported the scene by then: the countdown, speed, RPM, gear and time, the shift
	/// lights and the rating along the top, both map bars, the gear-up button bottom left and the pedal
	/// and nitro bottom right, where the tutorial's pointers show.
	/// </summary>
	static GameObject RaceHud()
	{
		GameObject hudGo = Node("HUD");
		HudController hud = hudGo.AddComponent<HudController>();
		hud.CountDownText = Label("CountDownText", hudGo, 0.47f, 0.62f, string.Empty, 80);
		hud.SpeedText = Label("SpeedText", hudGo, 0.42f, 0.3f, string.Empty, 40);
		hud.RPMText = Label("RPMText", hudGo, 0.42f, 0.2f, string.Empty, 24);
		hud.GearText = Label("GearText", hudGo, 0.42f, 0.13f, string.Empty, 24);
		hud.TimeText = Label("TimeText", hudGo, 0.85f, 0.97f, string.Empty, 28);
		hud.GearStatusEffect = Label("GearStatusText", hudGo, 0.4f, 0.5f, string.Empty, 40).gameObject.AddComponent<GearChangeStatusEffect>();
		hud.ShiftLights = new GUITexture[6];
		for (int i = 0; i < hud.ShiftLights.Length; i++)
		{
			hud.ShiftLights[i] = Picture("ShiftLight" + (i + 2), hudGo, 0.33f + i * 0.068f, 0.9f, new Rect(-24, -24, 48, 48));
		}
		hud.PlayerMapBar = Picture("PlayerMapBar", hudGo, 0.35f, 0.8f, new Rect(0, -8, 0, 16)).gameObject.AddComponent<CarPositionMap>();
		hud.AiMapBar = Picture("AiMapBar", hudGo, 0.35f, 0.76f, new Rect(0, -8, 0, 16)).gameObject.AddComponent<CarPositionMap>();
		hud.GearUpButton = Picture("GearUpButton", hudGo, 0.2f, 0f, new Rect(-70, 10, 140, 120));
		hud.PedalButton = Picture("PedalButton", hudGo, 0.72f, 0f, new Rect(-70, 10, 140, 120));
		hud.NitroButton = Picture("NitroButton", hudGo, 0.9f, 0f, new Rect(-50, 10, 100, 100));
		return hudGo;
	}
}
