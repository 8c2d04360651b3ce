using System;
using System.Globalization;
using UnityEngine;

/// <summary>
/// The game's start on this machine. It loads scene 0, as the engine does, then plays the commands
/// read from standard input, one a line, until the input ends or the game quits:
///   tap X Y            a tap at pixel (X, Y): Began, Stationary and Ended on three frames
///   down X Y  /  up    press and hold at (X, Y) / lift the finger
///   drag X1 Y1 X2 Y2   a swipe: Began, Moved, Ended
///   key NAME           a key press, e.g. key Escape (the phone's back key)
///   wait S             S seconds of frames
///   show               print the screen
/// Pixels count from the bottom left of the 960 x 640 screen.
/// </summary>
public static class Program
{
	public static void Main()
	{
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadLevel(0);
		string line;
		while (!Engine.HasQuit && (line = Console.ReadLine()) != null)
		{
			Run(line);
		}
	}

	/// <summary>Plays one command line.</summary>
	public static void Run(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		try
		{
			switch (words[0])
			{
			case "tap":
				Engine.Touch(TouchPhase.Began, Number(words[1]), Number(words[2]));
				Engine.Frame();
				Engine.Touch(TouchPhase.Stationary, Number(words[1]), Number(words[2]));
				Engine.Frame();
				Engine.Lift();
				Engine.Frame();
				break;
			case "down":
				Engine.Touch(TouchPhase.Began, Number(words[1]), Number(words[2]));
				Engine.Frame();
				break;
			case "up":
				Engine.Lift();
				Engine.Frame();
				break;
			case "drag":
				Engine.Touch(TouchPhase.Began, Number(words[1]), Number(words[2]));
				Engine.Frame();
				Engine.Touch(TouchPhase.Moved, Number(words[3]), Number(words[4]));
				Engine.Frame();
				Engine.Lift();
				Engine.Frame();
				break;
			case "key":
				Engine.Key((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true));
				Engine.Frame();
				break;
			case "wait":
				Engine.Wait(Number(words[1]));
				break;
			case "show":
				Console.Write(Engine.Show());
				break;
			default:
				Console.WriteLine("unknown command: " + words[0]);
				break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException)
		{
			Console.WriteLine("bad command: " + line.Trim());
		}
	}

	static float Number(string word)
	{
		return float.Parse(word, CultureInfo.InvariantCulture);
	}
}
