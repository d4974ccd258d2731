// Stand-in for the Unity engine's sound, animation, text and sprite components; there is no sound device or renderer.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public float pitch = 1f;

		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip)
		{
		}
	}

	public class AnimationEvent
	{
		public float time;
		public string functionName;
	}

	public class AnimationClip : Object
	{
		internal readonly List<AnimationEvent> events = new List<AnimationEvent>();

		public void AddEvent(AnimationEvent evt)
		{
			int index = events.FindIndex(e => e.time > evt.time);
			events.Insert(index < 0 ? events.Count : index, evt);
		}

		/// <summary>The time of the last event.</summary>
		public float length
		{
			get { return events.Count == 0 ? 0 : events[events.Count - 1].time; }
		}
	}

	public class AnimationState
	{
		public float speed = 1f;
	}

	/// <summary>
	/// Plays one clip at a time: each frame its time moves on and the events whose time has come
	/// are sent to the object; it stops at the clip's length.
	/// </summary>
	public class Animation : Behaviour
	{
		private readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
		private readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		private string playing;
		private float time;
		private int nextEvent;

		public void AddClip(AnimationClip clip, string newName)
		{
			clips[newName] = clip;
			states[newName] = new AnimationState();
		}

		public AnimationState this[string name]
		{
			get
			{
				AnimationState state;
				return states.TryGetValue(name, out state) ? state : null;
			}
		}

		public bool IsPlaying(string name)
		{
			return playing == name;
		}

		/// <summary>
		/// Starts the clip from its beginning unless it is already playing.
		/// </summary>
		public bool Play(string animation)
		{
			if (!clips.ContainsKey(animation))
			{
				Console.WriteLine("Animation " + name + ": no clip named " + animation);
				return false;
			}
			if (playing != animation)
			{
				playing = animation;
				time = 0;
				nextEvent = 0;
			}
			return true;
		}

		public void CrossFade(string animation)
		{
			Play(animation);
		}

		public void Stop()
		{
			playing = null;
		}

		internal override void Tick()
		{
			if (playing == null)
			{
				return;
			}
			string current = playing;
			AnimationClip clip = clips[current];
			time += Time.deltaTime * states[current].speed;
			while (nextEvent < clip.events.Count && clip.events[nextEvent].time <= time + 1e-6f)
			{
				gameObject.SendMessage(clip.events[nextEvent++].functionName);
				if (playing != current)
				{
					return;
				}
			}
			if (time >= clip.length)
			{
				playing = null;
			}
		}
	}

	public class Animator : Behaviour
	{
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Sprite : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}
}
