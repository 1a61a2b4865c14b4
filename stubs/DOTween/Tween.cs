// Stand-in for DOTween (tweens, eases, path tweens): written from the game's calls; not Demigiant's code.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public delegate void TweenCallback();

	public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad }

	public enum LoopType { Restart, Yoyo }

	public enum PathType { Linear, CatmullRom }

	public enum PathMode { Ignore, Full3D, TopDown2D, Sidescroller2D }

	// A tween runs on the frame clock (Time.deltaTime, after LateUpdate): after its delay it takes its
	// start values, then moves the target from start to end over the duration for each loop (loops
	// -1: for ever), and calls OnComplete once at the end. A killed tween, or one whose target was
	// destroyed, stops. Engine.Reset clears them all.
	public class Tween
	{
		static readonly List<Tween> running = new List<Tween>();

		internal float duration;
		internal float delay;
		internal int loops = 1;
		internal LoopType loopType;
		internal Ease ease = Ease.OutQuad;
		internal bool autoKill = true;
		internal object target;
		internal Action startup;
		internal Action<float> apply;

		TweenCallback onComplete;
		float position;
		int completedLoops;
		float delayLeft;
		bool started;
		bool playing;
		bool backwards;
		bool complete;
		bool killed;

		static Tween()
		{
			Engine.FrameEnd += UpdateAll;
			Engine.Resetting += () => running.Clear();
		}

		internal Tween(object target, float duration, Action startup, Action<float> apply)
		{
			this.target = target;
			this.duration = duration;
			this.startup = startup;
			this.apply = apply;
			playing = true;
			running.Add(this);
		}

		internal void Begin(bool play)
		{
			delayLeft = delay;
			playing = play;
		}

		public Tween OnComplete(TweenCallback action)
		{
			onComplete = action;
			return this;
		}

		public void Play()
		{
			if (!killed && !(complete && !backwards))
			{
				Run();
			}
		}

		internal void PlayBackwards()
		{
			if (!killed)
			{
				backwards = true;
				complete = false;
				Run();
			}
		}

		void Run()
		{
			playing = true;
			if (!running.Contains(this))
			{
				running.Add(this);
			}
		}

		public void Restart(bool includeDelay = true)
		{
			if (killed)
			{
				return;
			}
			position = 0f;
			completedLoops = 0;
			backwards = false;
			complete = false;
			delayLeft = includeDelay ? delay : 0f;
			if (started)
			{
				Apply();
			}
			Run();
		}

		public void Kill()
		{
			killed = true;
			playing = false;
			running.Remove(this);
		}

		// Progress from 0 to 1 of the current loop, or of all loops when includeLoops (and the loops
		// are finite).
		public float ElapsedPercentage(bool includeLoops = true)
		{
			if (duration <= 0f)
			{
				return complete ? 1f : 0f;
			}
			if (!includeLoops || loops < 0)
			{
				return position / duration;
			}
			return (completedLoops * duration + position) / (Mathf.Max(loops, 1) * duration);
		}

		void Apply()
		{
			float p = duration > 0f ? Mathf.Clamp01(position / duration) : 1f;
			if (loopType == LoopType.Yoyo && completedLoops % 2 == 1)
			{
				p = 1f - p;
			}
			apply(Eased(ease, p));
		}

		static float Eased(Ease ease, float t)
		{
			switch (ease)
			{
				case Ease.Linear:
					return t;
				case Ease.InSine:
					return 1f - (float)Math.Cos(t * Math.PI / 2);
				case Ease.OutSine:
					return (float)Math.Sin(t * Math.PI / 2);
				case Ease.InOutSine:
					return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
				case Ease.InQuad:
					return t * t;
				case Ease.InOutQuad:
					return t < 0.5f ? 2f * t * t : 1f - 2f * (1f - t) * (1f - t);
				default:
					return 1f - (1f - t) * (1f - t);
			}
		}

		void Advance(float dt)
		{
			if (killed || !playing)
			{
				return;
			}
			UnityEngine.Object unityTarget = target as UnityEngine.Object;
			if (!ReferenceEquals(unityTarget, null) && unityTarget == null)
			{
				Kill();
				return;
			}
			if (!backwards && delayLeft > 0f)
			{
				delayLeft -= dt;
				if (delayLeft > 0f)
				{
					return;
				}
				dt = -delayLeft;
				delayLeft = 0f;
			}
			if (!started)
			{
				started = true;
				if (startup != null)
				{
					startup();
				}
			}
			if (backwards)
			{
				position -= dt;
				while (position <= 0f)
				{
					if (completedLoops == 0)
					{
						position = 0f;
						playing = false;
						break;
					}
					completedLoops--;
					position += duration;
				}
				Apply();
				return;
			}
			position += dt;
			// The small margin keeps frame-time sums (60 × 1/60 s) from falling just short of the end.
			if (position < duration && position > duration - 0.0001f)
			{
				position = duration;
			}
			bool done = false;
			while (position >= duration)
			{
				if (loops >= 0 && completedLoops >= loops - 1 || duration <= 0f)
				{
					position = duration;
					done = true;
					break;
				}
				completedLoops++;
				position = duration > 0f ? position - duration : 0f;
			}
			Apply();
			if (done)
			{
				complete = true;
				playing = false;
				if (autoKill)
				{
					Kill();
				}
				if (onComplete != null)
				{
					onComplete();
				}
			}
		}

		static void UpdateAll()
		{
			foreach (Tween t in running.ToArray())
			{
				t.Advance(Time.deltaTime);
			}
		}
	}

	public class Tweener : Tween
	{
		internal Tweener(object target, float duration, Action startup, Action<float> apply) : base(target, duration, startup, apply)
		{
		}
	}

	public static class ShortcutExtensions
	{
		// Moves along the waypoints from the transform's position when the tween starts, at an even
		// speed along the lines between them (CatmullRom is also followed as lines).
		public static Tweener DOPath(this Transform target, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null)
		{
			return PathTween(target, path, duration, false);
		}

		internal static Tweener PathTween(Transform target, Vector3[] path, float duration, bool local)
		{
			List<Vector3> points = new List<Vector3>();
			return new Tweener(target, duration, () =>
			{
				points.Add(local ? target.localPosition : target.position);
				if (path != null)
				{
					points.AddRange(path);
				}
			}, p =>
			{
				Vector3 at = PointAlong(points, p);
				if (local)
				{
					target.localPosition = at;
				}
				else
				{
					target.position = at;
				}
			});
		}

		static Vector3 PointAlong(List<Vector3> points, float p)
		{
			float total = 0f;
			for (int i = 1; i < points.Count; i++)
			{
				total += Vector3.Distance(points[i - 1], points[i]);
			}
			if (total <= 0f)
			{
				return points[points.Count - 1];
			}
			float left = Mathf.Clamp01(p) * total;
			for (int i = 1; i < points.Count; i++)
			{
				float length = Vector3.Distance(points[i - 1], points[i]);
				if (left <= length && length > 0f)
				{
					return Vector3.Lerp(points[i - 1], points[i], left / length);
				}
				left -= length;
			}
			return points[points.Count - 1];
		}
	}
}
