// Stand-in for the Unity engine (Camera): written from the game's calls; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Keeps its settings; Render draws nothing but clears its target texture to the background colour.</summary>
	[Serializable]
	public class Camera : Behaviour
	{
		static List<Camera> enabledCameras = new List<Camera>();

		public float fieldOfView = 60f;
		public Color backgroundColor = new Color(0.192f, 0.302f, 0.475f, 0f);
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public RenderTexture targetTexture;

		static Camera()
		{
			Engine.Resetting += () => enabledCameras.Clear();
		}

		/// <summary>The first enabled camera, in the order they were enabled, whose object is tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in enabledCameras)
				{
					if (c.CompareTag("MainCamera"))
					{
						return c;
					}
				}
				return null;
			}
		}

		void OnEnable()
		{
			enabledCameras.Add(this);
		}

		void OnDisable()
		{
			enabledCameras.Remove(this);
		}

		public void Render()
		{
			if (targetTexture != null)
			{
				targetTexture.Clear(backgroundColor);
			}
		}
	}
}
