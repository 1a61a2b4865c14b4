// Stand-in for the Unity engine (ParticleSystem, ParticleSystemRenderer): written from the game's calls; not Unity's code.
using System;

namespace UnityEngine
{
	/// <summary>Plays (on enable when playOnAwake, or by Play) until Stop, until its object is disabled, or, when not
	/// looping, until duration plus startLifetime has passed on the game clock. Emit counts the particles asked for;
	/// SetParticles keeps a copy of the particles handed in; none are simulated or drawn. It is a Behaviour here only so the engine's OnEnable/OnDisable reach it.</summary>
	[Serializable]
	[RequireComponent(typeof(ParticleSystemRenderer))]
	public class ParticleSystem : Behaviour
	{
		public bool playOnAwake = true;
		public bool loop = true;
		public float duration = 5f;
		public float startLifetime = 5f;

		[NonSerialized] bool playing;
		[NonSerialized] float playStart;
		[NonSerialized] int emitted;
		[NonSerialized] Particle[] particles = new Particle[0];

		public struct Particle
		{
			public Vector3 position;
			public Color color;
			public float size;
		}

		public bool isPlaying
		{
			get
			{
				if (playing && !loop && Time.time - playStart >= duration + startLifetime)
				{
					playing = false;
				}
				return playing;
			}
		}

		public void Play()
		{
			if (isPlaying || gameObject == null || !gameObject.activeInHierarchy)
			{
				return;
			}
			playing = true;
			playStart = Time.time;
		}

		public void Stop()
		{
			playing = false;
		}

		public void Emit(int count)
		{
			if (count > 0)
			{
				emitted += count;
			}
		}

		public void SetParticles(Particle[] particles, int size)
		{
			this.particles = new Particle[size];
			Array.Copy(particles, this.particles, size);
		}

		void Awake()
		{
			// Unity gives every particle system a renderer; scripts look it up as the object's Renderer.
			if (GetComponent<ParticleSystemRenderer>() == null)
			{
				gameObject.AddComponent<ParticleSystemRenderer>();
			}
		}

		void OnEnable()
		{
			if (playOnAwake)
			{
				Play();
			}
		}

		void OnDisable()
		{
			playing = false;
		}
	}

	[Serializable]
	public class ParticleSystemRenderer : Renderer
	{
	}
}
