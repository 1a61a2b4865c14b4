// Stand-in for the Unity engine (UnityEngine.SceneManagement): written from the game's calls; not Unity's code.
// Scenes are names in a build list that the host registers; the host's builder makes each scene's objects.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public enum LoadSceneMode { Single, Additive }

	public struct Scene
	{
		internal string sceneName;
		internal int index;

		public string name
		{
			get { return sceneName; }
		}

		public int buildIndex
		{
			get { return index; }
		}
	}

	public static class SceneManager
	{
		/// <summary>The build list: scene names by build index.</summary>
		public static List<string> buildList = new List<string>();
		/// <summary>Makes the objects of the named scene; the host sets it.</summary>
		public static Action<string> builder;
		public static event Action<Scene, LoadSceneMode> sceneLoaded;
		static Scene active;
		static AsyncOperation pending;
		static Scene pendingScene;

		public static Scene GetActiveScene()
		{
			return active;
		}

		static Scene ByName(string name)
		{
			int index = buildList.IndexOf(name);
			if (index < 0)
			{
				throw new ArgumentException("Scene '" + name + "' couldn't be loaded because it has not been added to the build list.");
			}
			return new Scene { sceneName = name, index = index };
		}

		static Scene ByIndex(int index)
		{
			if (index < 0 || index >= buildList.Count)
			{
				throw new ArgumentException("Cannot load scene: Invalid scene index " + index + ".");
			}
			return new Scene { sceneName = buildList[index], index = index };
		}

		public static void LoadScene(string sceneName)
		{
			Queue(ByName(sceneName));
		}

		public static void LoadScene(int sceneBuildIndex)
		{
			Queue(ByIndex(sceneBuildIndex));
		}

		public static void LoadScene(string sceneName, LoadSceneMode mode)
		{
			Queue(ByName(sceneName));
		}

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			return Queue(ByName(sceneName));
		}

		public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
		{
			return Queue(ByIndex(sceneBuildIndex));
		}

		static AsyncOperation Queue(Scene scene)
		{
			pending = new AsyncOperation();
			pendingScene = scene;
			return pending;
		}

		/// <summary>Loads the scene asked for, if any: the engine calls it at the end of each frame.</summary>
		public static void RunPendingLoad()
		{
			if (pending == null)
			{
				return;
			}
			if (!pending.allowSceneActivation)
			{
				pending.progressValue = 0.9f;
				return;
			}
			AsyncOperation op = pending;
			Scene scene = pendingScene;
			pending = null;
			foreach (GameObject go in Engine.AllObjects())
			{
				if (go.transform.parent == null && !go.keptOnLoad && !go.destroyed)
				{
					Engine.DestroyNow(go);
				}
			}
			bool first = active.sceneName == null;
			active = scene;
			Time.timeSinceLevelLoad = 0f;
			Debug.Log("Loaded scene " + scene.index + " " + scene.name);
			Engine.Build(() =>
			{
				if (builder != null)
				{
					builder(scene.name);
				}
			});
			if (!first)
			{
				Engine.MessageAll("OnLevelWasLoaded", scene.index);
			}
			if (sceneLoaded != null)
			{
				sceneLoaded(scene, LoadSceneMode.Single);
			}
			op.progressValue = 1f;
			op.done = true;
		}

		internal static void Reset()
		{
			pending = null;
			active = new Scene();
			sceneLoaded = null;
		}
	}
}
