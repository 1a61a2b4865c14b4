// Stand-in for the Unity engine (Debug, Application, Screen, Cursor, PlayerPrefs, Resources, Gizmos and
// the inspector attributes): written from the game's calls; not Unity's code.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + message);
		}

		public static void LogError(object message)
		{
			Console.WriteLine("Error: " + message);
		}

		public static void LogException(Exception e)
		{
			Console.WriteLine("Exception: " + e);
		}
	}

	public enum SystemLanguage
	{
		Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
	}

	public static class Application
	{
		/// <summary>The machine's language; the host or a test may set it.</summary>
		public static SystemLanguage systemLanguage = SystemLanguage.English;
		public static bool isQuitting;
		public static string lastOpenedUrl;

		/// <summary>
		/// In this stub Quit only sets isQuitting and logs. Unlike Unity, the program does not
		/// close.
		/// </summary>
		public static void Quit()
		{
			isQuitting = true;
			Debug.Log("Application.Quit");
		}

		/// <summary>
		/// The address is only recorded and logged. Unlike Unity, nothing is opened.
		/// </summary>
		public static void OpenURL(string url)
		{
			lastOpenedUrl = url;
			Debug.Log("Application.OpenURL " + url);
		}
	}

	public struct Resolution
	{
		public int width;
		public int height;
		public int refreshRate;

		public override string ToString()
		{
			return width + " x " + height + " @ " + refreshRate + "Hz";
		}
	}

	public static class Screen
	{
		public static int width = 1920;
		public static int height = 1080;
		public static bool fullScreen = true;
		public static Resolution currentResolution = new Resolution { width = 1920, height = 1080, refreshRate = 60 };

		static Screen()
		{
			Engine.Resetting += () =>
			{
				width = 1920;
				height = 1080;
				fullScreen = true;
				currentResolution = new Resolution { width = 1920, height = 1080, refreshRate = 60 };
			};
		}

		public static void SetResolution(int w, int h, bool full)
		{
			width = w;
			height = h;
			fullScreen = full;
		}
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Gizmos
	{
		public static Color color;

		/// <summary>
		/// The gizmo calls draw nothing in this stub. Unity draws gizmos in the editor's Scene
		/// view.
		/// </summary>
		public static void DrawSphere(Vector3 center, float radius)
		{
		}

		public static void DrawWireSphere(Vector3 center, float radius)
		{
		}

		public static void DrawWireCube(Vector3 center, Vector3 size)
		{
		}
	}

	public static class Resources
	{
		/// <summary>Assets a scene builder or a test registered by path; anything else is a blank named placeholder.</summary>
		public static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			return Load(path, typeof(Object));
		}

		/// <summary>
		/// A path with no asset of the asked type gives a new blank asset named after the file,
		/// which is cached under the path and replaces a registered asset of another type. Unity
		/// returns null in that case.
		/// </summary>
		public static Object Load(string path, Type type)
		{
			Object found;
			if (assets.TryGetValue(path, out found) && type.IsInstanceOfType(found))
			{
				return found;
			}
			if (type == typeof(Object) || type == typeof(GameObject))
			{
				found = Engine.Prefab(new GameObject(Path.GetFileName(path)));
			}
			else
			{
				found = (Object)Activator.CreateInstance(type, true);
				found.name = Path.GetFileName(path);
			}
			assets[path] = found;
			return found;
		}

		public static T Load<T>(string path) where T : Object
		{
			return (T)Load(path, typeof(T));
		}

		/// <summary>
		/// Does nothing here, where Unity frees the asset from memory.
		/// </summary>
		public static void UnloadAsset(Object asset)
		{
		}
	}

	/// <summary>A key/value store kept in a file (PlayerPrefs.filePath, from the PLAYERPREFS_FILE setting) so progress outlives a restart.</summary>
	public static class PlayerPrefs
	{
		public static string filePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE");
		static Dictionary<string, string> values;

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (!string.IsNullOrEmpty(filePath) && File.Exists(filePath))
					{
						foreach (string line in File.ReadAllLines(filePath))
						{
							int tab = line.IndexOf('\t');
							if (tab > 0)
							{
								values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
							}
						}
					}
				}
				return values;
			}
		}

		/// <summary>Forgets what is in memory so the next read loads the file again (a restart).</summary>
		public static void Reload()
		{
			values = null;
		}

		public static void Save()
		{
			if (string.IsNullOrEmpty(filePath))
			{
				return;
			}
			string dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
			Directory.CreateDirectory(dir);
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> p in Values)
			{
				lines.Add(Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value));
			}
			File.WriteAllLines(filePath, lines);
		}

		/// <summary>
		/// Every change is written to the file at once. Unity writes PlayerPrefs to disk on Save
		/// and when the application quits.
		/// </summary>
		static void Set(string key, string value)
		{
			Values[key] = value;
			Save();
		}

		public static void SetInt(string key, int value)
		{
			Set(key, value.ToString(System.Globalization.CultureInfo.InvariantCulture));
		}

		public static void SetFloat(string key, float value)
		{
			Set(key, value.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
		}

		public static int GetInt(string key)
		{
			return GetInt(key, 0);
		}

		public static int GetInt(string key, int defaultValue)
		{
			string v;
			int result;
			return Values.TryGetValue(key, out v) && int.TryParse(v, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static float GetFloat(string key)
		{
			return GetFloat(key, 0f);
		}

		public static float GetFloat(string key, float defaultValue)
		{
			string v;
			float result;
			return Values.TryGetValue(key, out v) && float.TryParse(v, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out result) ? result : defaultValue;
		}

		public static bool HasKey(string key)
		{
			return Values.ContainsKey(key);
		}

		public static void DeleteAll()
		{
			Values.Clear();
			Save();
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	public sealed class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip)
		{
		}
	}

	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute(string header)
		{
		}
	}

	public sealed class SpaceAttribute : Attribute
	{
		public SpaceAttribute()
		{
		}

		public SpaceAttribute(float height)
		{
		}
	}

	public sealed class RangeAttribute : Attribute
	{
		public RangeAttribute(float min, float max)
		{
		}
	}

	public sealed class MultilineAttribute : Attribute
	{
		public MultilineAttribute()
		{
		}
	}

	public sealed class ExecuteInEditMode : Attribute
	{
	}

	public sealed class RequireComponent : Attribute
	{
		internal Type type;

		public RequireComponent(Type type)
		{
			this.type = type;
		}
	}
}
