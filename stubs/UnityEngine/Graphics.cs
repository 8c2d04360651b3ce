// Stand-in for the game engine's renderer-side types (a plain replacement: the renderer is not rebuilt).
// Textures are blank; GUITexture and GUIText keep the rectangles and texts that the game lays out, so a
// touch can hit them and the start can show them; cameras turn a touch into a ray.
using System;

namespace UnityEngine
{
	public class Texture : Object
	{
	}

	/// <summary>A blank picture of a size; ReadPixels only records that the screen was read into it.</summary>
	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			name = "Texture2D";
		}

		public bool HasPixels { get; private set; }

		public void ReadPixels(Rect source, int destX, int destY) { HasPixels = true; }
		public void Apply() { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		Material[] list = new Material[] { new Material() };
		[NonSerialized] bool instanced;

		public Material material { get { return materials[0]; } set { materials[0] = value; } }

		/// <summary>
		/// The renderer's own copies of its materials, made when first asked for, so a colour set on
		/// one stays with this renderer and leaves the prefab's as they were.
		/// </summary>
		public Material[] materials
		{
			get
			{
				if (!instanced)
				{
					list = Array.ConvertAll(list, m => new Material { color = m.color });
					instanced = true;
				}
				return list;
			}
		}
	}

	public static class GUI
	{
		public static void Label(Rect position, string text) { }
	}

	public class GUIElement : Behaviour
	{
		public virtual Rect GetScreenRect() { return new Rect(); }

		/// <summary>Is a screen point inside the element's pixel rectangle?</summary>
		public bool HitTest(Vector3 screenPosition) { return GetScreenRect().Contains(screenPosition); }
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>The transform's position is in the viewport, its scale a share of the screen, the inset in pixels.</summary>
		public override Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.lossyScale;
			float w = s.x * Screen.width, h = s.y * Screen.height;
			return new Rect(p.x * Screen.width - w * 0.5f + pixelInset.x, p.y * Screen.height - h * 0.5f + pixelInset.y,
				w + pixelInset.width, h + pixelInset.height);
		}
	}

	public class GUIText : GUIElement
	{
		public string text = string.Empty;
		public Color color = Color.white;
		public int fontSize;
		public Vector2 pixelOffset;

		internal Vector2 ScreenPosition()
		{
			Vector3 p = transform.position;
			return new Vector2(p.x * Screen.width + pixelOffset.x, p.y * Screen.height + pixelOffset.y);
		}

		/// <summary>A box of the text's lines, about 0.6 of the font size wide a letter, above its corner.</summary>
		public override Rect GetScreenRect()
		{
			Vector2 at = ScreenPosition();
			string[] lines = text.Split('\n');
			int longest = 0;
			foreach (string line in lines) longest = Math.Max(longest, line.Length);
			float size = fontSize > 0 ? fontSize : 16;
			return new Rect(at.x, at.y - size * lines.Length, longest * size * 0.6f, size * lines.Length);
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f;
		public float fieldOfView = 60f;

		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go != null ? go.GetComponent<Camera>() : null;
			}
		}

		static float aspect { get { return (float)Screen.width / Screen.height; } }

		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }

		/// <summary>From the camera through a screen point along its forward axis (orthographic) or its view cone.</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 v = ScreenToViewportPoint(p);
			float halfHeight = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			Vector3 offset = transform.right * ((v.x - 0.5f) * 2f * halfHeight * aspect) + transform.up * ((v.y - 0.5f) * 2f * halfHeight);
			if (orthographic) return new Ray(transform.position + offset, transform.forward);
			return new Ray(transform.position, transform.forward + offset);
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 local = transform.InverseTransformDirection(world - transform.position);
			float halfHeight = orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad) * local.z;
			float vx = local.x / (halfHeight * aspect) * 0.5f + 0.5f, vy = local.y / halfHeight * 0.5f + 0.5f;
			return new Vector3(vx * Screen.width, vy * Screen.height, local.z);
		}

		/// <summary>Where a collider shows on the screen through the first orthographic camera that sees it.</summary>
		internal static Rect? ScreenRectOf(Collider collider)
		{
			foreach (Camera cam in (Camera[])FindObjectsOfType(typeof(Camera)))
			{
				if (!cam.enabled || !cam.orthographic) continue;
				Vector3 min = cam.WorldToScreenPoint(collider.bounds.min), max = cam.WorldToScreenPoint(collider.bounds.max);
				Rect r = new Rect(Math.Min(min.x, max.x), Math.Min(min.y, max.y), Math.Abs(max.x - min.x), Math.Abs(max.y - min.y));
				if (r.xMax > 0 && r.x < Screen.width && r.yMax > 0 && r.y < Screen.height && Math.Max(min.z, max.z) > 0) return r;
			}
			return null;
		}
	}
}
