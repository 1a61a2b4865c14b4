using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty stand-in engine: no objects, time at zero, no scenes, no saved
/// preferences, the input device released.
/// </summary>
public abstract class TestBase : IDisposable
{
	protected TestBase()
	{
		Engine.Reset();
		PlayerPrefs.filePath = null;
		PlayerPrefs.Reload();
		SceneManager.buildList.Clear();
		SceneManager.builder = null;
		UnityEngine.Random.InitState(1);
	}

	public void Dispose()
	{
		Engine.Reset();
	}

	/// <summary>Makes an object with the given components while a scene is built, so Awake waits for it.</summary>
	protected static GameObject Make(string name, params Type[] components)
	{
		return new GameObject(name, components);
	}
}
