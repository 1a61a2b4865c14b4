// Stand-in for the Spine runtime (skeleton data, skeleton, animation state, events): written from the game's calls; not Esoteric Software's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
	public class EventData
	{
		public string Name;

		public EventData(string name)
		{
			Name = name;
		}

		public override string ToString()
		{
			return Name;
		}
	}

	// An event key of an animation: the handlers match it by its name (ToString).
	public class Event
	{
		public readonly EventData Data;
		public readonly float Time;

		public Event(float time, EventData data)
		{
			Time = time;
			Data = data;
		}

		public override string ToString()
		{
			return Data.Name;
		}
	}

	public class Animation
	{
		public string Name;
		public float Duration;
		public List<Event> Events = new List<Event>();

		public Animation(string name, float duration)
		{
			Name = name;
			Duration = duration;
		}
	}

	// The animations a skeleton has, with their lengths and event keys. Missing art: a name it does
	// not have is an animation of one second with no events.
	public class SkeletonData
	{
		public List<Animation> Animations = new List<Animation>();

		public Animation FindAnimation(string name)
		{
			foreach (Animation a in Animations)
			{
				if (a.Name == name)
				{
					return a;
				}
			}
			return null;
		}
	}

	public class Skeleton
	{
		public float R = 1f, G = 1f, B = 1f, A = 1f;

		public void SetColor(Color color)
		{
			R = color.r;
			G = color.g;
			B = color.b;
			A = color.a;
		}
	}

	public class TrackEntry
	{
		public readonly Animation Animation;
		public readonly bool Loop;
		public float Time;
		internal float lastTime = -1f;
		internal bool ended;

		internal TrackEntry(Animation animation, bool loop)
		{
			Animation = animation;
			Loop = loop;
		}

		public override string ToString()
		{
			return Animation.Name;
		}
	}

	// Tracks of animations advanced by Update. Event is raised when an animation's time passes one of
	// its event keys (at each pass when looping); End is raised once when a non-looping animation's
	// time is up. The ended animation stays on its track.
	public class AnimationState
	{
		public delegate void StartEndDelegate(AnimationState state, int trackIndex);
		public delegate void EventDelegate(AnimationState state, int trackIndex, Spine.Event e);

		public event EventDelegate Event;
		public event StartEndDelegate End;

		readonly SkeletonData data;
		readonly List<TrackEntry> tracks = new List<TrackEntry>();

		public AnimationState(SkeletonData data)
		{
			this.data = data;
		}

		internal TrackEntry GetCurrent(int trackIndex)
		{
			return trackIndex < tracks.Count ? tracks[trackIndex] : null;
		}

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			Animation animation = data != null ? data.FindAnimation(animationName) : null;
			if (animation == null)
			{
				animation = new Animation(animationName, 1f);
			}
			while (tracks.Count <= trackIndex)
			{
				tracks.Add(null);
			}
			TrackEntry entry = new TrackEntry(animation, loop);
			tracks[trackIndex] = entry;
			return entry;
		}

		internal void ClearTrack(int trackIndex)
		{
			if (trackIndex < tracks.Count)
			{
				tracks[trackIndex] = null;
			}
		}

		public void Update(float delta)
		{
			for (int i = 0; i < tracks.Count; i++)
			{
				TrackEntry entry = tracks[i];
				if (entry == null || entry.ended)
				{
					continue;
				}
				float from = entry.lastTime;
				entry.Time += delta;
				// The small margin keeps frame-time sums (60 × 1/60 s) from falling just short of a key.
				float to = entry.Time + 0.0001f;
				float duration = entry.Animation.Duration;
				if (!entry.Loop && to > duration)
				{
					to = duration;
				}
				entry.lastTime = to;
				foreach (Spine.Event e in entry.Animation.Events.ToArray())
				{
					if (!Passes(e.Time, from, to, entry.Loop ? duration : 0f))
					{
						continue;
					}
					if (Event != null)
					{
						Event(this, i, e);
					}
					if (tracks[i] != entry)
					{
						break;
					}
				}
				if (tracks[i] == entry && !entry.Loop && to >= duration)
				{
					entry.ended = true;
					if (End != null)
					{
						End(this, i);
					}
				}
			}
		}

		// Whether a key at time t lies in (from, to]; a looping animation repeats its keys each period.
		// The first update (from = -1) includes a key at 0.
		static bool Passes(float t, float from, float to, float period)
		{
			if (period <= 0f)
			{
				return t > from && t <= to;
			}
			float first = from < 0f ? -1f : from;
			for (float k = (float)Math.Floor(Math.Max(first, 0f) / period) * period; k + t <= to; k += period)
			{
				if (k + t > first)
				{
					return true;
				}
			}
			return false;
		}

		public override string ToString()
		{
			List<string> names = new List<string>();
			foreach (TrackEntry entry in tracks)
			{
				if (entry != null)
				{
					names.Add(entry.Animation.Name);
				}
			}
			return names.Count == 0 ? "<none>" : string.Join(", ", names);
		}
	}
}
