using UnityEngine;

/// <summary>
/// The game's eight scenes, assembled in code as the engine would load them from its scene files:
/// each holds the objects, names, tags and inspector values that its scripts look up. Art is a blank
/// placeholder. Engine.LoadLevel calls Build; the scripts wake once the whole scene stands.
/// </summary>
public static partial class Scenes
{
	public static void Build(int level)
	{
		switch (level)
		{
		case 0:
			Splash();
			break;
		case 1:
			Garage();
			break;
		case 2:
			ModeSelection();
			break;
		case 3:
			GangScreen();
			break;
		case 4:
			Loading();
			break;
		case 5:
			Race();
			break;
		case 6:
			Results();
			break;
		case 7:
			GangBattleResult();
			break;
		}
	}

	/// <summary>A new object under a parent, or at the root, at a local position.</summary>
	static GameObject Node(string name, GameObject parent, Vector3 localPosition)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = localPosition;
		return go;
	}

	static GameObject Node(string name, GameObject parent = null)
	{
		return Node(name, parent, Vector3.zero);
	}

	/// <summary>
	/// A GUITexture with a blank picture: its object at a viewport point (x, y, with z its drawing
	/// order), its inset in pixels around that point.
	/// </summary>
	static GUITexture Picture(string name, GameObject parent, float x, float y, Rect pixelInset)
	{
		GUITexture picture = Node(name, parent, new Vector3(x, y, 0)).AddComponent<GUITexture>();
		picture.transform.localScale = Vector3.zero;
		picture.texture = new Texture2D((int)pixelInset.width, (int)pixelInset.height) { name = name };
		picture.pixelInset = pixelInset;
		return picture;
	}

	/// <summary>
	/// An inset of a size at 480 x 320 that GuiPorting leaves centred on its point: porting doubles
	/// the size on this screen but keeps the offset.
	/// </summary>
	static Rect PortedInset(float width, float height)
	{
		return new Rect(-width, -height, width, height);
	}

	/// <summary>A GUIText at a viewport point.</summary>
	static GUIText Label(string name, GameObject parent, float x, float y, string text, int fontSize)
	{
		GUIText label = Node(name, parent, new Vector3(x, y, 0)).AddComponent<GUIText>();
		label.text = text;
		label.fontSize = fontSize;
		return label;
	}

	/// <summary>Sound sources on an object, as many as its script plays.</summary>
	static AudioSource[] Sounds(GameObject go, int count)
	{
		AudioSource[] sounds = new AudioSource[count];
		for (int i = 0; i < count; i++)
		{
			sounds[i] = go.AddComponent<AudioSource>();
			sounds[i].clip = new AudioClip { name = go.name + " sound " + i };
		}
		return sounds;
	}

	/// <summary>A tutorial element: tagged so GuiPorting leaves it as it is, laid out in screen pixels.</summary>
	static T Tutorial<T>(T element) where T : Component
	{
		element.tag = TagManager.Tutorial;
		return element;
	}
}
