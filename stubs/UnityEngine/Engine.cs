// Stand-in for the game engine's player loop (a plain replacement: the engine is not served here).
// It keeps the live scene, runs the life cycle (Awake, Start, Update, LateUpdate, OnGUI, OnDestroy and
// coroutines) at 60 frames a second, copies prefabs, loads scenes through the game's own builder, and
// takes the touches and keys that the game's start hands it. Show prints what the screen holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal bool done;
		internal bool atEndOfFrame;
		internal float resumeAt;
		internal int steppedFrame;
		internal Coroutine waitingFor;
	}

	public static class Engine
	{
		public const float FrameTime = 1f / 60f;

		/// <summary>Builds scene n with the game's own code; the game's start sets it.</summary>
		public static Action<int> SceneBuilder;

		/// <summary>Set once Application.Quit is called.</summary>
		public static bool HasQuit;

		/// <summary>Every exception a script threw; each is also printed, and the game goes on.</summary>
		public static readonly List<string> Errors = new List<string>();

		static readonly List<GameObject> live = new List<GameObject>();
		static readonly List<Object> pendingDestroy = new List<Object>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
		static List<GameObject> assembled;
		static int pendingLevel = -1;
		static bool pendingAdditive;
		static Touch? nextTouch;
		static Touch heldTouch;
		static bool fingerHeld;
		static KeyCode? nextKey;

		internal static IEnumerable<GameObject> LiveObjects() { return live.ToArray(); }

		internal static void Register(GameObject go)
		{
			live.Add(go);
			if (assembled != null) assembled.Add(go);
		}

		internal static Component AddComponent(GameObject go, Type type)
		{
			Component c = (Component)Activator.CreateInstance(type, true);
			c.owner = go;
			go.components.Add(c);
			if (c is MonoBehaviour && assembled == null && !go.isPrefab && go.activeInHierarchy) Awake((MonoBehaviour)c);
			return c;
		}

		/// <summary>Takes an object and its children out of the live scene: a prefab, whose scripts never run.</summary>
		public static GameObject MakePrefab(GameObject go)
		{
			go.isPrefab = true;
			live.Remove(go);
			foreach (Transform child in go.transform) MakePrefab(child.gameObject);
			return go;
		}

		internal static void SetActive(GameObject go, bool value)
		{
			bool was = go.activeInHierarchy;
			go.active = value;
			if (go.isPrefab || assembled != null || was == go.activeInHierarchy) return;
			if (value) AwakeTree(go);
			else StopTree(go);
		}

		static void AwakeTree(GameObject go)
		{
			if (!go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
			{
				if (c is MonoBehaviour && !((MonoBehaviour)c).awoken) Awake((MonoBehaviour)c);
			}
			foreach (Transform child in go.transform) AwakeTree(child.gameObject);
		}

		static void StopTree(GameObject go)
		{
			foreach (Component c in go.components)
			{
				if (c is MonoBehaviour) StopCoroutines((MonoBehaviour)c);
			}
			foreach (Transform child in go.transform) StopTree(child.gameObject);
		}

		static void Awake(MonoBehaviour mb)
		{
			mb.awoken = true;
			// Only Awake is sent here; OnEnable, which Unity sends right after Awake and again on
			// each activation, is never called in this stub, and OnDisable is never sent either.
			Call(mb, "Awake");
		}

		internal static void KeepOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			go.transform.root.gameObject.keepOnLoad = true;
		}

		internal static void Destroy(Object obj)
		{
			if (!ReferenceEquals(obj, null) && !obj.destroyed && !pendingDestroy.Contains(obj)) pendingDestroy.Add(obj);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			GameObject go = obj as GameObject;
			if (go != null)
			{
				foreach (Transform child in go.transform) DestroyNow(child.gameObject);
				foreach (Component c in go.components.ToArray()) DestroyComponent(c);
				go.transform.SetParent(null);
				live.Remove(go);
				go.destroyed = true;
				go.transform.destroyed = true;
				return;
			}
			Component component = obj as Component;
			if (component == null) obj.destroyed = true;
			else if (!(component is Transform))
			{
				DestroyComponent(component);
				component.owner.components.Remove(component);
			}
		}

		static void DestroyComponent(Component c)
		{
			if (c is Transform) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				StopCoroutines(mb);
				if (mb.awoken) Call(mb, "OnDestroy");
			}
			c.destroyed = true;
		}

		static void FlushDestroy()
		{
			while (pendingDestroy.Count > 0)
			{
				Object obj = pendingDestroy[0];
				pendingDestroy.RemoveAt(0);
				DestroyNow(obj);
			}
		}

		// ---------------------------------------------------------------- copies of prefabs

		internal static Object Instantiate(Object original, Vector3? position, Quaternion? rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<GameObject> order = new List<GameObject>();
			GameObject copy = CloneTree(source, map, order);
			foreach (KeyValuePair<Object, Object> pair in map)
			{
				if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map);
			}
			copy.name = source.name + "(Clone)";
			if (position.HasValue) copy.transform.localPosition = position.Value;
			if (rotation.HasValue) copy.transform.localRotation = rotation.Value;
			if (assembled == null)
			{
				foreach (GameObject go in order)
				{
					if (go.activeInHierarchy && !go.isPrefab)
					{
						foreach (Component c in go.components.ToArray())
						{
							if (c is MonoBehaviour && !((MonoBehaviour)c).awoken) Awake((MonoBehaviour)c);
						}
					}
				}
			}
			return map[original];
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map, List<GameObject> order)
		{
			GameObject go = new GameObject(source.name, true);
			go.active = source.active;
			go.tag = source.tag;
			map[source] = go;
			order.Add(go);
			foreach (Component c in source.components)
			{
				Component n = (Component)Activator.CreateInstance(c.GetType(), true);
				n.owner = go;
				go.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in source.transform)
			{
				CloneTree(child.gameObject, map, order).transform.SetParent(go.transform);
			}
			return go;
		}

		/// <summary>
		/// Copies what the engine keeps of a component: its own fields, and the script's public or
		/// [SerializeField] fields. References into the copied hierarchy point at the copies.
		/// </summary>
		static void CopyFields(object from, object to, Dictionary<Object, Object> map)
		{
			for (Type t = from.GetType(); t != null && t != typeof(object); t = t.BaseType)
			{
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsNotSerialized || f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType)) continue;
					bool serialized = t.Assembly == typeof(Engine).Assembly || f.IsPublic || f.IsDefined(typeof(SerializeField), false);
					if (serialized) f.SetValue(to, CopyValue(f.GetValue(from), map));
				}
			}
		}

		static object CopyValue(object value, Dictionary<Object, Object> map)
		{
			// A null field stays null in the copy, unlike Unity, which serializes a null string as
			// an empty string and a null [Serializable] class field as a new instance.
			if (value == null) return null;
			Object obj = value as Object;
			if (!ReferenceEquals(obj, null))
			{
				Object copy;
				return map.TryGetValue(obj, out copy) ? copy : obj;
			}
			Type t = value.GetType();
			if (t.IsPrimitive || t.IsEnum || value is string) return value;
			Array array = value as Array;
			if (array != null)
			{
				Array copy = (Array)array.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
				return copy;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList list = (IList)Activator.CreateInstance(t);
				foreach (object item in (IList)value) list.Add(CopyValue(item, map));
				return list;
			}
			if (t.IsValueType || (t.IsSerializable && t.Assembly != typeof(object).Assembly))
			{
				object copy = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
				CopyFields(value, copy, map);
				return copy;
			}
			// Any other value, such as a Dictionary, is handed over by reference, so original and
			// copy share it. Unity does not serialize such fields, so its copy keeps the value its
			// own field initializer gave.
			return value;
		}

		// ---------------------------------------------------------------- scripts

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (candidate.Name == name && candidate.GetParameters().Length <= 1) { m = candidate; break; }
				}
			}
			methods[key] = m;
			return m;
		}

		internal static object Call(MonoBehaviour mb, string name, object argument = null)
		{
			MethodInfo m = Method(mb.GetType(), name);
			if (m == null) return null;
			try
			{
				return m.Invoke(mb, m.GetParameters().Length == 0 ? null : new object[] { argument });
			}
			catch (TargetInvocationException e)
			{
				Report(mb.GetType().Name + "." + name, e.InnerException);
				return null;
			}
		}

		static void Report(string where, Exception e)
		{
			string message = where + ": " + e.GetType().Name + ": " + e.Message;
			Errors.Add(message + "\n" + e.StackTrace);
			Console.Error.WriteLine(message);
		}

		/// <summary>Calls a message on every enabled script of an object, as OnTriggerEnter is sent.</summary>
		internal static void SendMessage(GameObject go, string name, object argument)
		{
			foreach (Component c in go.components.ToArray())
			{
				MonoBehaviour mb = c as MonoBehaviour;
				if (mb != null && mb.isActiveAndEnabled) Call(mb, name, argument);
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { owner = owner, routine = routine };
			coroutines.Add(co);
			Step(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in coroutines)
			{
				if (co.owner == owner || ReferenceEquals(co.owner, owner)) co.done = true;
			}
		}

		static void Step(Coroutine co)
		{
			bool more;
			try
			{
				more = co.routine.MoveNext();
			}
			catch (Exception e)
			{
				Report(co.owner.GetType().Name + " coroutine", e);
				more = false;
			}
			if (!more)
			{
				co.done = true;
				return;
			}
			co.steppedFrame = Time.frameCount;
			object current = co.routine.Current;
			co.atEndOfFrame = current is WaitForEndOfFrame;
			co.waitingFor = current as Coroutine;
			WaitForSeconds wait = current as WaitForSeconds;
			co.resumeAt = wait != null ? Time.time + wait.seconds : 0;
		}

		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done || co.atEndOfFrame != endOfFrame) continue;
				if (!endOfFrame && co.steppedFrame == Time.frameCount) continue;
				if (co.waitingFor != null && !co.waitingFor.done) continue;
				if (co.resumeAt > Time.time) continue;
				if (!co.owner.owner.activeInHierarchy) continue;
				Step(co);
			}
			coroutines.RemoveAll(c => c.done);
		}

		// ---------------------------------------------------------------- frames and scenes

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in live)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					if (c is MonoBehaviour) list.Add((MonoBehaviour)c);
				}
			}
			return list;
		}

		/// <summary>One frame: input, Start, physics, Update, coroutines, LateUpdate, OnGUI, end of frame.</summary>
		public static void Frame()
		{
			Time.Advance();
			if (nextTouch.HasValue)
			{
				heldTouch = nextTouch.Value;
				fingerHeld = heldTouch.phase != TouchPhase.Ended && heldTouch.phase != TouchPhase.Canceled;
				Input.touches = new Touch[] { heldTouch };
				heldTouch.phase = TouchPhase.Stationary;
				nextTouch = null;
			}
			else Input.touches = fingerHeld ? new Touch[] { heldTouch } : new Touch[0];
			Input.keyDown = nextKey;
			nextKey = null;

			List<MonoBehaviour> scripts = Behaviours();
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.isActiveAndEnabled && mb.awoken && !mb.started)
				{
					mb.started = true;
					IEnumerator routine = Call(mb, "Start") as IEnumerator;
					if (routine != null) StartCoroutine(mb, routine);
				}
			}
			// Physics is stepped once a frame by that frame's deltaTime, and no FixedUpdate is
			// sent, unlike Unity, which steps physics on a fixed timestep, possibly several times
			// a frame, and calls FixedUpdate before each step.
			Physics.Simulate(Time.deltaTime);
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.isActiveAndEnabled && mb.started) Call(mb, "Update");
			}
			RunCoroutines(false);
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.isActiveAndEnabled && mb.started) Call(mb, "LateUpdate");
			}
			foreach (MonoBehaviour mb in scripts)
			{
				if (mb.isActiveAndEnabled && mb.started) Call(mb, "OnGUI");
			}
			RunCoroutines(true);
			FlushDestroy();
			if (pendingLevel >= 0)
			{
				int level = pendingLevel;
				pendingLevel = -1;
				LoadLevel(level, pendingAdditive);
			}
		}

		/// <summary>Runs the frames of so many seconds.</summary>
		public static void Wait(float seconds)
		{
			int frames = (int)Math.Round(seconds / FrameTime);
			for (int i = 0; i < frames && !HasQuit; i++) Frame();
		}

		internal static void RequestLevel(int level, bool additive)
		{
			pendingLevel = level;
			pendingAdditive = additive;
		}

		/// <summary>
		/// Destroys what is not kept (unless additive), then assembles the scene with the game's builder;
		/// Awake runs once the whole scene stands.
		/// </summary>
		public static void LoadLevel(int level, bool additive = false)
		{
			if (!additive)
			{
				foreach (GameObject go in live.ToArray())
				{
					if (go.transform.parent == null && !go.keepOnLoad) DestroyNow(go);
				}
				Application.loadedLevel = level;
			}
			Assemble(() => SceneBuilder(level));
		}

		/// <summary>Creates objects without waking them, then wakes the active ones in creation order.</summary>
		public static void Assemble(Action build)
		{
			List<GameObject> created = new List<GameObject>();
			assembled = created;
			try
			{
				build();
			}
			finally
			{
				assembled = null;
			}
			foreach (GameObject go in created)
			{
				if (go.isPrefab || go.destroyed || !go.activeInHierarchy) continue;
				foreach (Component c in go.components.ToArray())
				{
					if (c is MonoBehaviour && !((MonoBehaviour)c).awoken) Awake((MonoBehaviour)c);
				}
			}
		}

		/// <summary>Destroys everything, kept objects too, and starts the clock and input afresh.</summary>
		public static void Reset()
		{
			foreach (GameObject go in live.ToArray())
			{
				if (go.transform.parent == null) DestroyNow(go);
			}
			pendingDestroy.Clear();
			coroutines.Clear();
			Errors.Clear();
			pendingLevel = -1;
			nextTouch = null;
			nextKey = null;
			fingerHeld = false;
			HasQuit = false;
			Input.touches = new Touch[0];
			Time.Reset();
			PlayerPrefs.Load();
		}

		// ---------------------------------------------------------------- input from the start

		/// <summary>The touch of the next frame; a finger that is not lifted stays down, Stationary.</summary>
		public static void Touch(TouchPhase phase, float x, float y)
		{
			Vector2 at = new Vector2(x, y);
			nextTouch = new Touch { position = at, phase = phase };
		}

		/// <summary>Lifts a held finger on the next frame.</summary>
		public static void Lift()
		{
			if (fingerHeld) Touch(TouchPhase.Ended, heldTouch.position.x, heldTouch.position.y);
		}

		public static void Key(KeyCode key) { nextKey = key; }

		// ---------------------------------------------------------------- the screen, in words

		/// <summary>
		/// The scene number, every visible GUIText's text, every visible GUITexture and every object a
		/// touch can hit, by name with its pixel rectangle (x y width height, from the bottom left);
		/// what lies off the screen is left out.
		/// </summary>
		public static string Show()
		{
			StringBuilder s = new StringBuilder();
			s.AppendLine("scene " + Application.loadedLevel);
			foreach (GameObject go in live)
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component c in go.components)
				{
					GUIText text = c as GUIText;
					if (text != null && text.enabled && text.color.a > 0 && !string.IsNullOrEmpty(text.text))
					{
						Vector2 at = text.ScreenPosition();
						if (at.x < 0 || at.x > Screen.width || at.y < 0 || at.y > Screen.height) continue;
						s.AppendLine("text \"" + text.text.Replace("\n", "\\n") + "\" at " + Math.Round(at.x) + " " + Math.Round(at.y));
					}
					GUITexture texture = c as GUITexture;
					if (texture != null && texture.enabled && texture.color.a > 0)
					{
						Rect r = texture.GetScreenRect();
						if (r.width > 0 && r.height > 0 && OnScreen(r)) s.AppendLine("texture " + go.name + " " + r);
					}
					Collider collider = c as Collider;
					if (collider != null && collider.enabled && !collider.isTrigger)
					{
						Rect? r = Camera.ScreenRectOf(collider);
						if (r.HasValue) s.AppendLine("object " + go.name + " " + r.Value);
					}
				}
			}
			return s.ToString();
		}

		static bool OnScreen(Rect r)
		{
			return r.xMax > 0 && r.x < Screen.width && r.yMax > 0 && r.y < Screen.height;
		}
	}
}
