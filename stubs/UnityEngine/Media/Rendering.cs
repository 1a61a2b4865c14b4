// Stand-in for the Unity engine (renderers, materials, shaders, textures, sprites, fonts, TextMesh): written from the game's calls; not Unity's code.
// Nothing is drawn; every value set is kept so tests can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public class Shader : Object
	{
		static Dictionary<string, Shader> found = new Dictionary<string, Shader>();

		static Shader()
		{
			Engine.Resetting += () => found.Clear();
		}

		/// <summary>The same named shader object for the same name.</summary>
		public static Shader Find(string name)
		{
			Shader s;
			if (!found.TryGetValue(name, out s))
			{
				s = new Shader();
				s.objectName = name;
				found[name] = s;
			}
			return s;
		}
	}

	/// <summary>Keeps its shader, keywords and the colours, floats and textures set by property name.</summary>
	[Serializable]
	public class Material : Object
	{
		public Shader shader;
		Dictionary<string, Color> colors = new Dictionary<string, Color>();
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		List<string> keywords = new List<string>();

		Material()
		{
		}

		public Material(Shader shader)
		{
			this.shader = shader;
			objectName = shader == null ? "" : shader.name;
		}

		public Material(Material source)
		{
			objectName = source.name;
			shader = source.shader;
			colors = new Dictionary<string, Color>(source.colors);
			floats = new Dictionary<string, float>(source.floats);
			textures = new Dictionary<string, Texture>(source.textures);
			keywords = new List<string>(source.keywords);
		}

		public Color color
		{
			get { return GetColor("_Color"); }
			set { SetColor("_Color", value); }
		}

		public void SetColor(string name, Color value)
		{
			colors[name] = value;
		}

		/// <summary>Unset: white for _Color (the shaders' tint default), clear otherwise.</summary>
		public Color GetColor(string name)
		{
			Color c;
			if (colors.TryGetValue(name, out c))
			{
				return c;
			}
			return name == "_Color" ? Color.white : Color.clear;
		}

		public void SetFloat(string name, float value)
		{
			floats[name] = value;
		}

		public void SetTexture(string name, Texture value)
		{
			textures[name] = value;
		}

		public void EnableKeyword(string keyword)
		{
			if (!keywords.Contains(keyword))
			{
				keywords.Add(keyword);
			}
		}
	}

	[Serializable]
	public class Texture : Object
	{
		[SerializeField] internal int widthValue;
		[SerializeField] internal int heightValue;

		public int width
		{
			get { return widthValue; }
		}

		public int height
		{
			get { return heightValue; }
		}

		/// <summary>A width*height buffer, made on first use, rows from the bottom.</summary>
		[NonSerialized] Color[] pixelBuffer;

		internal Color[] Pixels
		{
			get
			{
				if (pixelBuffer == null)
				{
					pixelBuffer = new Color[Math.Max(0, widthValue * heightValue)];
				}
				return pixelBuffer;
			}
		}
	}

	/// <summary>A real Color[] image: SetPixels and ReadPixels write it, GetPixels reads it; Apply has nothing to upload.</summary>
	[Serializable]
	public class Texture2D : Texture
	{
		Texture2D()
		{
		}

		public Texture2D(int width, int height)
		{
			widthValue = width;
			heightValue = height;
		}

		public Color[] GetPixels()
		{
			return (Color[])Pixels.Clone();
		}

		public void SetPixels(Color[] colors)
		{
			if (colors.Length != Pixels.Length)
			{
				throw new ArgumentException("SetPixels: " + colors.Length + " colors for a " + width + "x" + height + " texture");
			}
			Array.Copy(colors, Pixels, colors.Length);
		}

		/// <summary>Copies the source rectangle of RenderTexture.active (the screen, black as nothing is drawn, when
		/// none is active) to (destX, destY) here; parts outside either image are left out.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			RenderTexture from = RenderTexture.active;
			int sx = (int)source.x;
			int sy = (int)source.y;
			int w = (int)source.width;
			int h = (int)source.height;
			int fromW = from == null ? Screen.width : from.width;
			int fromH = from == null ? Screen.height : from.height;
			Color[] dst = Pixels;
			Color black = new Color(0f, 0f, 0f, 1f);
			for (int y = 0; y < h; y++)
			{
				int fy = sy + y;
				int ty = destY + y;
				if (fy < 0 || fy >= fromH || ty < 0 || ty >= height)
				{
					continue;
				}
				for (int x = 0; x < w; x++)
				{
					int fx = sx + x;
					int tx = destX + x;
					if (fx < 0 || fx >= fromW || tx < 0 || tx >= width)
					{
						continue;
					}
					dst[ty * width + tx] = from == null ? black : from.Pixels[fy * fromW + fx];
				}
			}
		}

		public void Apply()
		{
		}
	}

	/// <summary>A target image: a camera's Render clears it to the camera's background colour.</summary>
	[Serializable]
	public class RenderTexture : Texture
	{
		public static RenderTexture active;
		public int depth;

		static RenderTexture()
		{
			Engine.Resetting += () => active = null;
		}

		RenderTexture()
		{
		}

		public RenderTexture(int width, int height, int depth)
		{
			widthValue = width;
			heightValue = height;
			this.depth = depth;
		}

		internal void Clear(Color c)
		{
			Color[] p = Pixels;
			for (int i = 0; i < p.Length; i++)
			{
				p[i] = c;
			}
		}
	}

	[Serializable]
	public class Sprite : Object
	{
	}

	[Serializable]
	public class Font : Object
	{
		public Font()
		{
		}

		public Font(string name)
		{
			objectName = name;
		}
	}

	[Serializable]
	public class Mesh : Object
	{
	}

	/// <summary>A component that would draw: enabled, sorting and materials are kept. isVisible is true while it is
	/// enabled and its object is active (no camera culling here).</summary>
	[Serializable]
	public class Renderer : Component
	{
		[SerializeField] bool enabledValue = true;
		[SerializeField] Material shared;
		[NonSerialized] bool ownsMaterial;
		public string sortingLayerName = "Default";
		public int sortingOrder;

		public bool enabled
		{
			get { return enabledValue; }
			set { enabledValue = value; }
		}

		public bool isVisible
		{
			get { return enabledValue && gameObject != null && gameObject.activeInHierarchy; }
		}

		/// <summary>The material shared with other renderers; a blank one when none was given (no art here).</summary>
		public Material sharedMaterial
		{
			get
			{
				if (shared == null)
				{
					shared = new Material(Shader.Find("Default"));
					shared.name = "Default-Material";
				}
				return shared;
			}
			set
			{
				shared = value;
				ownsMaterial = false;
			}
		}

		/// <summary>This renderer's own copy of the shared material, made on first use, as in Unity.</summary>
		public Material material
		{
			get
			{
				if (!ownsMaterial)
				{
					Material copy = new Material(sharedMaterial);
					copy.name = sharedMaterial.name + " (Instance)";
					shared = copy;
					ownsMaterial = true;
				}
				return shared;
			}
			set
			{
				sharedMaterial = value;
			}
		}
	}

	[Serializable]
	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public Color color = Color.white;
		public bool flipX;
	}

	[Serializable]
	public class MeshRenderer : Renderer
	{
	}

	/// <summary>3D text: keeps its text, colour and size.</summary>
	[Serializable]
	public class TextMesh : Component
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}
}
