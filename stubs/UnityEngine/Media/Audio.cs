// Stand-in for the Unity engine (AudioClip, AudioSource, AudioLowPassFilter, AudioListener, AudioMixer): written from the game's calls; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>A blank clip: a name, a length in seconds and a sample rate; no sound data.</summary>
	[Serializable]
	public class AudioClip : Object
	{
		/// <summary>The length given to clips made without one (Resources.Load, missing art); the host or a test may set it.</summary>
		public static float defaultLength = 1f;

		[SerializeField] float lengthSeconds;
		[SerializeField] int sampleRate = 44100;

		static AudioClip()
		{
			Engine.Resetting += () => defaultLength = 1f;
		}

		public AudioClip()
		{
			lengthSeconds = defaultLength;
		}

		public AudioClip(string name, float length)
		{
			objectName = name;
			lengthSeconds = length;
		}

		public float length
		{
			get { return lengthSeconds; }
		}

		public int frequency
		{
			get { return sampleRate; }
		}
	}

	/// <summary>Plays its clip on the frame clock (unscaled, as audio ignores timeScale): the play head moves by
	/// the frames' time times pitch; a clip that does not loop stops when its length has passed.</summary>
	[Serializable]
	public class AudioSource : Behaviour
	{
		[SerializeField] AudioClip clipRef;
		[SerializeField] float volumeValue = 1f;
		[SerializeField] float pitchValue = 1f;
		public bool loop;
		public bool mute;
		public float panStereo;
		public int priority = 128;
		public bool playOnAwake = true;

		/// <summary>Every clip given to PlayOneShot while the source could play, oldest first (for tests).</summary>
		public readonly List<AudioClip> oneShots = new List<AudioClip>();

		[NonSerialized] bool playing;
		[NonSerialized] float position;
		[NonSerialized] float stamp;
		[NonSerialized] bool paused;
		[NonSerialized] float oneShotEnd;

		public AudioClip clip
		{
			get { return clipRef; }
			set
			{
				if (!ReferenceEquals(clipRef, value))
				{
					// Changing the clip stops the source.
					playing = false;
					position = 0f;
				}
				clipRef = value;
			}
		}

		public float volume
		{
			get { return volumeValue; }
			set { volumeValue = Mathf.Clamp01(value); }
		}

		public float pitch
		{
			get { return pitchValue; }
			set { pitchValue = Mathf.Clamp(value, -3f, 3f); }
		}

		public bool isPlaying
		{
			get
			{
				Advance();
				return playing || Time.unscaledTime < oneShotEnd;
			}
		}

		public float time
		{
			get
			{
				Advance();
				return position;
			}
			set
			{
				Advance();
				position = clipRef == null ? 0f : Mathf.Clamp(value, 0f, clipRef.length);
			}
		}

		public int timeSamples
		{
			get { return clipRef == null ? 0 : (int)(time * clipRef.frequency); }
			set { time = clipRef == null ? 0f : value / (float)clipRef.frequency; }
		}

		bool CanPlay()
		{
			if (!isActiveAndEnabled)
			{
				Debug.LogWarning("Can not play a disabled audio source");
				return false;
			}
			return true;
		}

		/// <summary>Moves the play head to the current frame.</summary>
		void Advance()
		{
			float now = Time.unscaledTime;
			if (!playing)
			{
				stamp = now;
				return;
			}
			position += Math.Max(0f, now - stamp) * Math.Abs(pitchValue);
			stamp = now;
			float len = clipRef == null ? 0f : clipRef.length;
			if (len <= 0f)
			{
				playing = false;
				position = 0f;
			}
			else if (position >= len)
			{
				if (loop)
				{
					position %= len;
				}
				else
				{
					playing = false;
					position = 0f;
				}
			}
		}

		public void Play()
		{
			if (clipRef == null || !CanPlay())
			{
				return;
			}
			playing = true;
			position = 0f;
			stamp = Time.unscaledTime;
		}

		public void PlayOneShot(AudioClip clip)
		{
			PlayOneShot(clip, 1f);
		}

		public void PlayOneShot(AudioClip clip, float volumeScale)
		{
			if (clip == null || !CanPlay())
			{
				return;
			}
			oneShots.Add(clip);
			oneShotEnd = Math.Max(oneShotEnd, Time.unscaledTime + clip.length / Math.Max(Math.Abs(pitchValue), 0.01f));
		}

		public void Pause()
		{
			Advance();
			paused = playing;
			playing = false;
		}

		public void UnPause()
		{
			if (paused)
			{
				paused = false;
				playing = true;
				stamp = Time.unscaledTime;
			}
		}

		public void Stop()
		{
			paused = false;
			oneShotEnd = 0f;
			playing = false;
			position = 0f;
		}

		void OnEnable()
		{
			if (playOnAwake && clipRef != null)
			{
				Play();
			}
		}

		void OnDisable()
		{
			Stop();
		}
	}

	[Serializable]
	public class AudioLowPassFilter : Behaviour
	{
		public float cutoffFrequency = 5000f;
	}

	[Serializable]
	public class AudioListener : Behaviour
	{
		/// <summary>The master volume; nothing is heard here, the value is only kept.</summary>
		public static float volume = 1f;

		static AudioListener()
		{
			Engine.Resetting += () => volume = 1f;
		}
	}
}

namespace UnityEngine.Audio
{
	/// <summary>Keeps the exposed floats that were set; nothing is mixed.</summary>
	public class AudioMixer : Object
	{
		readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public bool SetFloat(string name, float value)
		{
			floats[name] = value;
			return true;
		}

		/// <summary>False, with 0, for a name never set.</summary>
		public bool GetFloat(string name, out float value)
		{
			return floats.TryGetValue(name, out value);
		}
	}
}
