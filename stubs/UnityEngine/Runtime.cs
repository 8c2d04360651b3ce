// Stand-in for the game engine's time, input, screen, application, log and save store (a plain
// replacement: the engine and the phone are not here). Touches and keys come from Engine, which the
// game's start feeds; PlayerPrefs is a real key-value store kept in a JSON file whose path comes from
// the PLAYERPREFS_FILE environment variable.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
	public static class Time
	{
		static float scale = 1f;

		/// <summary>Seconds of the last frame, scaled by timeScale: 0 pauses.</summary>
		public static float deltaTime { get; private set; }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float time { get; private set; }
		public static float timeScale { get { return scale; } set { scale = value; } }
		internal static int frameCount { get; private set; }

		internal static void Advance()
		{
			frameCount++;
			deltaTime = Engine.FrameTime * scale;
			time += deltaTime;
		}

		internal static void Reset()
		{
			scale = 1f;
			deltaTime = 0;
			time = 0;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public enum KeyCode { Escape }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static Touch[] touches = new Touch[0];
		internal static KeyCode? keyDown;

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return keyDown == key; }

		/// <summary>A touch that begins counts as the left button going down, as on a phone.</summary>
		public static bool GetMouseButtonDown(int button)
		{
			return button == 0 && touches.Length > 0 && touches[0].phase == TouchPhase.Began;
		}
	}

	public static class Screen
	{
		public static int width { get { return 960; } }
		public static int height { get { return 640; } }
	}

	public static class Application
	{
		public static int targetFrameRate;
		public static int loadedLevel { get; internal set; }

		/// <summary>Loads at the end of the frame: what is not kept goes, and the scene is assembled.</summary>
		public static void LoadLevel(int index) { Engine.RequestLevel(index, false); }
		public static void LoadLevelAdditive(int index) { Engine.RequestLevel(index, true); }

		public static void OpenURL(string url) { Console.WriteLine("[app] open URL " + url); }

		public static void Quit()
		{
			Console.WriteLine("[app] quit");
			Engine.HasQuit = true;
		}
	}

	/// <summary>The phone has no console: messages are dropped, errors go to standard error.</summary>
	public static class Debug
	{
		public static void Log(object message) { }
		public static void LogWarning(object message) { }
		public static void LogError(object message, Object context) { Console.Error.WriteLine(message); }
	}

	public static class PlayerPrefs
	{
		class Store
		{
			public Dictionary<string, int> Ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, string> Strings { get; set; } = new Dictionary<string, string>();
		}

		static Store store;

		/// <summary>The save file: $PLAYERPREFS_FILE, else PlayerPrefs.json in the user's data folder.</summary>
		public static string FilePath
		{
			get
			{
				string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
				if (!string.IsNullOrEmpty(path)) return path;
				return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DragRace", "PlayerPrefs.json");
			}
		}

		internal static void Load()
		{
			store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
		}

		static Store Data
		{
			get
			{
				if (store == null) Load();
				return store;
			}
		}

		static void Save()
		{
			string dir = Path.GetDirectoryName(Path.GetFullPath(FilePath));
			Directory.CreateDirectory(dir);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Data));
		}

		static T Get<T>(Dictionary<string, T> values, string key, T defaultValue)
		{
			T value;
			return values.TryGetValue(key, out value) ? value : defaultValue;
		}

		static void Set<T>(Dictionary<string, T> values, string key, T value)
		{
			Data.Ints.Remove(key);
			Data.Strings.Remove(key);
			values[key] = value;
			Save();
		}

		public static int GetInt(string key) { return Get(Data.Ints, key, 0); }
		public static void SetInt(string key, int value) { Set(Data.Ints, key, value); }
		public static string GetString(string key) { return Get(Data.Strings, key, string.Empty); }
		public static void SetString(string key, string value) { Set(Data.Strings, key, value); }

		public static void DeleteAll()
		{
			store = new Store();
			Save();
		}
	}
}
