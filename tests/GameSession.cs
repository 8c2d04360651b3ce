using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the game as its start does, in this test process: one world, as the engine is, so each
/// launch clears the stand-in engine and sets the game's statics back to their first values, as a
/// new process would have them. Each session has its own save file and collects what is printed.
/// </summary>
public sealed class GameSession : IDisposable
{
	static Dictionary<FieldInfo, object> firstStatics;

	readonly string saveFile = Path.Combine(Path.GetTempPath(), "dragrace-test-" + Guid.NewGuid().ToString("N") + ".json");
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	public GameSession()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", saveFile);
		Console.SetOut(output);
	}

	/// <summary>What the game has printed so far.</summary>
	public string Output { get { return output.ToString(); } }

	/// <summary>A launch, as `dotnet run --project src` makes one: scene 0, then no frame yet.</summary>
	public void Launch()
	{
		Engine.Reset();
		RestoreStatics();
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadLevel(0);
	}

	/// <summary>Plays commands of the start, one a line.</summary>
	public void Play(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
	}

	public T Find<T>(string name)
	{
		GameObject go = GameObject.Find(name);
		Assert.True(go != null, name + " is not in scene " + Application.loadedLevel);
		return go.GetComponent<T>();
	}

	public Singleton Singleton { get { return Find<Singleton>("Singleton"); } }

	/// <summary>The text of the GUIText of that name.</summary>
	public string Text(string name)
	{
		return Find<GUIText>(name).text;
	}

	static void RestoreStatics()
	{
		Assembly game = typeof(Singleton).Assembly;
		if (firstStatics == null)
		{
			firstStatics = new Dictionary<FieldInfo, object>();
			foreach (Type t in game.GetTypes())
			{
				if (t.ContainsGenericParameters) continue;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (!f.IsLiteral && !f.IsInitOnly) firstStatics[f] = Copy(f.GetValue(null));
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> s in firstStatics) s.Key.SetValue(null, Copy(s.Value));
	}

	static object Copy(object value)
	{
		Array array = value as Array;
		return array != null ? array.Clone() : value;
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Engine.Reset();
		File.Delete(saveFile);
	}
}
