// Stand-in for the Unity engine (UnityEngine): audio (AudioClip, AudioSource, AudioListener), Animation
// (AnimationState, AnimationClip, WrapMode) and NavMeshAgent. State only: what plays, where an agent is sent.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length { get; set; }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>Every sound started: "object: clip" (PlayClipAtPoint: "@(x, y, z): clip").</summary>
		public static readonly List<string> PlayLog = new List<string>();
		public AudioClip clip;
		public float pitch = 1f;
		public bool loop, mute;
		bool playing, paused;
		float startedAt;

		/// <summary>Playing until stopped, or until a clip of known length has run out (not looping).</summary>
		public bool isPlaying => playing && !paused && (loop || clip == null || clip.length <= 0f ||
			Time.realtimeSinceStartup - startedAt < clip.length / Math.Max(Math.Abs(pitch), 0.01f));

		public void Play()
		{
			if (clip == null) return;
			if (paused && playing) { paused = false; return; }
			playing = true; paused = false; startedAt = Time.realtimeSinceStartup;
			PlayLog.Add(name + ": " + clip.name);
		}
		public void Stop() { playing = false; paused = false; }
		public void PlayOneShot(AudioClip oneShot) => PlayOneShot(oneShot, 1f);
		public void PlayOneShot(AudioClip oneShot, float volumeScale) { if (oneShot != null) PlayLog.Add(name + ": " + oneShot.name); }
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position) => PlayClipAtPoint(clip, position, 1f);
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { if (clip != null) PlayLog.Add("@" + position + ": " + clip.name); }
	}

	public class AudioListener : Behaviour { }

	public class AnimationClip : Object
	{
	}

	public class AnimationState
	{
		public bool enabled;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		/// <summary>Every Play/CrossFade by name, in order.</summary>
		public readonly List<string> PlayLog = new List<string>();
		public AnimationClip clip;

		public AnimationState this[string name]
		{
			get
			{
				if (!states.TryGetValue(name, out AnimationState s))
					states[name] = s = new AnimationState();
				return s;
			}
		}

		public bool isPlaying { get { foreach (var s in states.Values) if (s.enabled) return true; return false; } }

		public bool Play() => clip != null ? Play(clip.name) : Play(states.Count > 0 ? new List<string>(states.Keys)[0] : "");
		public bool Play(string name)
		{
			foreach (var s in states.Values) s.enabled = false;
			this[name].enabled = true;
			PlayLog.Add(name);
			return true;
		}
		public void CrossFade(string name) => Play(name);
		public void Stop() { foreach (var s in states.Values) s.enabled = false; }
	}

	public class NavMeshAgent : Behaviour
	{
		Vector3 dest;
		public float acceleration = 8f, stoppingDistance;
		public Vector3 velocity;
		public bool hasPath { get; private set; }
		public Vector3 destination { get => hasPath ? dest : transform.position; set => SetDestination(value); }
		public bool SetDestination(Vector3 target) { dest = target; hasPath = true; return true; }
		/// <summary>The agent does not move here, so there is nothing to stop.</summary>
		public void Stop() { }
		public void Resume() { }
	}
}
