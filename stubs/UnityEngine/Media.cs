// Stand-in for the game engine's sound, animation and particle components (a plain replacement: no
// sound is made and nothing is drawn). Each only records that it plays, so the game's code can ask.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool mute;
		public bool loop;

		public bool isPlaying { get; private set; }

		/// <summary>How many times Play was called.</summary>
		public int PlayCount { get; private set; }

		public void Play()
		{
			isPlaying = true;
			PlayCount++;
		}

		public void Stop() { isPlaying = false; }
	}

	public class AudioListener : Behaviour
	{
		public static bool pause;
	}

	public class AnimationClip : Object { }

	/// <summary>Holds named clips; playing one records its name.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip;
		readonly List<string> clips = new List<string>();
		string playing;

		public bool isPlaying { get { return playing != null; } }

		public void AddClip(AnimationClip clip, string newName)
		{
			if (!clips.Contains(newName)) clips.Add(newName);
			if (this.clip == null) this.clip = clip;
		}

		public bool Play()
		{
			playing = clip != null ? clip.name : "default";
			return true;
		}

		/// <summary>A clip that the component does not hold is not played, as in the engine.</summary>
		public void CrossFade(string name)
		{
			if (clips.Contains(name)) playing = name;
			else Debug.LogWarning("The animation state " + name + " could not be played because it couldn't be found!");
		}

		public void Stop() { playing = null; }
	}

	/// <summary>Runs the finish message's animation, which nothing draws.</summary>
	public class Animator : Behaviour
	{
		public void SetBool(string name, bool value) { }
	}

	public class ParticleEmitter : Component
	{
		public bool emit;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
