// Stand-in for 2D Toolkit (sprite animator, clips, animation library): written from the game's calls; not Unikron's code.
using System;
using System.Collections.Generic;
using UnityEngine;

public class tk2dSpriteAnimationFrame
{
	// Null: the frame's id is in the sprite's own collection.
	public tk2dSpriteCollectionData spriteCollection;
	public int spriteId;
	public bool triggerEvent;
}

public class tk2dSpriteAnimationClip
{
	public enum WrapMode { Loop, LoopSection, Once, PingPong, RandomFrame, RandomLoop, Single }

	public string name = "";
	public float fps = 30f;
	public int loopStart;
	public WrapMode wrapMode = WrapMode.Loop;
	public tk2dSpriteAnimationFrame[] frames = new tk2dSpriteAnimationFrame[0];
}

// The animation library: an asset that copies of an object share.
public class tk2dSpriteAnimation
{
	public tk2dSpriteAnimationClip[] clips = new tk2dSpriteAnimationClip[0];

	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		foreach (tk2dSpriteAnimationClip clip in clips)
		{
			if (clip != null && clip.name == name)
			{
				return clip;
			}
		}
		return null;
	}
}

// Plays one clip at a time on the frame clock (Time.deltaTime). Playing the clip that is already
// playing does not restart it (the scripts call Play every step). A clip the library does not
// have (Play of an unknown name, or of the null that GetClipByName gave) plays as a clip of that
// name with no frames that plays once: it ends on the next frame and raises AnimationCompleted, so
// scripts waiting for the end of a hurt or door animation go on.
public class tk2dSpriteAnimator : MonoBehaviour
{
	public tk2dSpriteAnimation Library;
	public int DefaultClipId;
	public bool playAutomatically;

	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip> AnimationCompleted;
	public Action<tk2dSpriteAnimator, tk2dSpriteAnimationClip, int> AnimationEventTriggered;

	[NonSerialized] tk2dSpriteAnimationClip currentClip;
	[NonSerialized] bool playing;
	[NonSerialized] float clipTime;
	[NonSerialized] float clipFps;
	[NonSerialized] int lastStep;
	[NonSerialized] int randomFrame;
	[NonSerialized] tk2dBaseSprite sprite;
	[NonSerialized] Dictionary<string, tk2dSpriteAnimationClip> missingClips;

	// The sprite on the same object; one is added if the object has none.
	public tk2dBaseSprite Sprite
	{
		get
		{
			if (sprite == null)
			{
				sprite = GetComponent<tk2dBaseSprite>();
				if (sprite == null)
				{
					sprite = gameObject.AddComponent<tk2dSprite>();
				}
			}
			return sprite;
		}
	}

	tk2dSpriteAnimationClip DefaultClip
	{
		get { return Library != null && DefaultClipId >= 0 && DefaultClipId < Library.clips.Length ? Library.clips[DefaultClipId] : null; }
	}

	public tk2dSpriteAnimationClip GetClipByName(string name)
	{
		return Library == null ? null : Library.GetClipByName(name);
	}

	void Start()
	{
		if (playAutomatically)
		{
			Play(DefaultClip);
		}
	}

	public void Play()
	{
		Play(currentClip != null ? currentClip : DefaultClip);
	}

	public void Play(string name)
	{
		tk2dSpriteAnimationClip clip = GetClipByName(name);
		Play(clip != null ? clip : Missing(name));
	}

	public void Play(tk2dSpriteAnimationClip clip)
	{
		Play(clip, 0f, clip != null ? clip.fps : 0f);
	}

	public void Play(tk2dSpriteAnimationClip clip, float clipStartTime, float overrideFps)
	{
		if (clip == null)
		{
			clip = Missing("");
		}
		if (playing && clip == currentClip)
		{
			return;
		}
		currentClip = clip;
		playing = true;
		clipFps = overrideFps;
		clipTime = clipStartTime;
		int n = FrameCount(clip);
		randomFrame = n > 0 && (clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.RandomFrame || clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.RandomLoop) ? UnityEngine.Random.Range(0, n) : 0;
		// Events fire from the start frame on, at the next update, so handlers set just after Play
		// hear them.
		lastStep = StepAt(clipTime) - 1;
		ShowFrame(lastStep + 1);
	}

	public void Stop()
	{
		playing = false;
	}

	public bool IsPlaying(string name)
	{
		return playing && currentClip != null && currentClip.name == name;
	}

	public bool IsPlaying(tk2dSpriteAnimationClip clip)
	{
		return playing && clip != null && currentClip == clip;
	}

	tk2dSpriteAnimationClip Missing(string name)
	{
		if (missingClips == null)
		{
			missingClips = new Dictionary<string, tk2dSpriteAnimationClip>();
		}
		tk2dSpriteAnimationClip clip;
		if (!missingClips.TryGetValue(name, out clip))
		{
			clip = new tk2dSpriteAnimationClip();
			clip.name = name;
			clip.wrapMode = tk2dSpriteAnimationClip.WrapMode.Once;
			missingClips[name] = clip;
		}
		return clip;
	}

	static int FrameCount(tk2dSpriteAnimationClip clip)
	{
		return clip.frames == null ? 0 : clip.frames.Length;
	}

	int StepAt(float time)
	{
		tk2dSpriteAnimationClip.WrapMode mode = currentClip.wrapMode;
		if (clipFps <= 0f || mode == tk2dSpriteAnimationClip.WrapMode.Single || mode == tk2dSpriteAnimationClip.WrapMode.RandomFrame)
		{
			return 0;
		}
		return (int)Math.Floor(time * clipFps + 0.0001f);
	}

	// The frame shown at a step (a count of frame times since the clip started).
	int FrameAt(int step)
	{
		int n = FrameCount(currentClip);
		switch (currentClip.wrapMode)
		{
			case tk2dSpriteAnimationClip.WrapMode.Once:
				return Math.Min(step, n - 1);
			case tk2dSpriteAnimationClip.WrapMode.LoopSection:
				int start = Math.Max(0, Math.Min(currentClip.loopStart, n - 1));
				return step < n ? step : start + (step - start) % (n - start);
			case tk2dSpriteAnimationClip.WrapMode.PingPong:
				if (n == 1)
				{
					return 0;
				}
				int m = step % (2 * n - 2);
				return m < n ? m : 2 * n - 2 - m;
			case tk2dSpriteAnimationClip.WrapMode.Single:
				return 0;
			case tk2dSpriteAnimationClip.WrapMode.RandomFrame:
				return randomFrame;
			default:
				return (step + randomFrame) % n;
		}
	}

	void ShowFrame(int step)
	{
		if (FrameCount(currentClip) == 0)
		{
			return;
		}
		tk2dSpriteAnimationFrame frame = currentClip.frames[FrameAt(step)];
		if (frame == null)
		{
			return;
		}
		if (frame.spriteCollection != null)
		{
			Sprite.Collection = frame.spriteCollection;
		}
		Sprite.spriteId = frame.spriteId;
	}

	void Update()
	{
		if (!playing || currentClip == null)
		{
			return;
		}
		clipTime += Time.deltaTime;
		tk2dSpriteAnimationClip clip = currentClip;
		int n = FrameCount(clip);
		int step = StepAt(clipTime);
		bool ends = clip.wrapMode == tk2dSpriteAnimationClip.WrapMode.Once && step >= n;
		if (ends)
		{
			step = n - 1;
		}
		// A long jump in time fires each frame's event at most twice.
		for (int s = Math.Max(lastStep + 1, step - 2 * n); s <= step && n > 0; s++)
		{
			lastStep = s;
			int index = FrameAt(s);
			tk2dSpriteAnimationFrame frame = clip.frames[index];
			if (frame != null && frame.triggerEvent && AnimationEventTriggered != null)
			{
				AnimationEventTriggered(this, clip, index);
				if (!playing || currentClip != clip)
				{
					return;
				}
			}
		}
		lastStep = Math.Max(lastStep, step);
		ShowFrame(step);
		if (ends)
		{
			playing = false;
			if (AnimationCompleted != null)
			{
				AnimationCompleted(this, clip);
			}
		}
	}
}
