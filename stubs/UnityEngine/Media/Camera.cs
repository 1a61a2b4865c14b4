// Stand-in for the Unity engine (Camera): written from the game's calls; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>Keeps its settings; Render draws nothing but clears its target texture to the background colour.
	/// The point conversions use a plain perspective projection over Screen.width/height and the camera's rect.</summary>
	[Serializable]
	public class Camera : Behaviour
	{
		static List<Camera> enabledCameras = new List<Camera>();

		public float fieldOfView = 60f;
		public float nearClipPlane = 0.3f;
		public float farClipPlane = 1000f;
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

		Rect PixelRect()
		{
			float w = targetTexture != null ? targetTexture.width : Screen.width;
			float h = targetTexture != null ? targetTexture.height : Screen.height;
			return new Rect(rect.x * w, rect.y * h, rect.width * w, rect.height * h);
		}

		float HalfHeight()
		{
			return (float)Math.Tan(fieldOfView * 0.5 * Math.PI / 180.0);
		}

		/// <summary>Pixels from the bottom left of the screen; z is the distance in front of the camera.</summary>
		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			Rect p = PixelRect();
			float halfH = HalfHeight();
			float halfW = halfH * p.width / p.height;
			float nx = v.x / (v.z * halfW);
			float ny = v.y / (v.z * halfH);
			return new Vector3(p.x + (nx + 1f) * 0.5f * p.width, p.y + (ny + 1f) * 0.5f * p.height, v.z);
		}

		/// <summary>The point at screen pixel (x, y) and distance z in front of the camera.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			Rect p = PixelRect();
			float halfH = HalfHeight();
			float halfW = halfH * p.width / p.height;
			float nx = (position.x - p.x) / p.width * 2f - 1f;
			float ny = (position.y - p.y) / p.height * 2f - 1f;
			Vector3 v = new Vector3(nx * halfW * position.z, ny * halfH * position.z, position.z);
			return transform.position + transform.rotation * v;
		}

		/// <summary>From the near plane through the screen pixel.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 near = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
			return new Ray(near, near - transform.position);
		}
	}
}
