using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts on an empty stand-in engine: no objects, time at zero, no scenes, no saved
/// preferences, the input device released, and none of the game's statics or layer names a level left.
/// Also builds the common pieces of a level scene with blank art.
/// </summary>
public abstract class TestBase : IDisposable
{
	protected TestBase()
	{
		Engine.Reset();
		Clear();
		PlayerPrefs.filePath = null;
		PlayerPrefs.Reload();
		SceneManager.buildList.Clear();
		SceneManager.builder = null;
		UnityEngine.Random.InitState(1);
	}

	public void Dispose()
	{
		Engine.Reset();
		Clear();
	}

	/// <summary>Clears the user layer names (8-31) a scene gives and the game's statics a level leaves set.</summary>
	static void Clear()
	{
		for (int i = 8; i < 32; i++)
			LayerMask.SetLayerName(i, null);
		GameManager.wait = false;
		GameManager.currentInstance = null;
		GameManager.currentLevel = 1f;
		CrowdManager.minX = Mathf.NegativeInfinity;
		CrowdManager.maxX = Mathf.Infinity;
		CrowdManager.transitioningToRetry = false;
		PoolMaster.Die();
	}

	/// <summary>Makes an object with the given components while a scene is built, so Awake waits for it.</summary>
	protected static GameObject Make(string name, params Type[] components)
	{
		return new GameObject(name, components);
	}

	/// <summary>An object at a world position (under a parent when given) with a tag and components.</summary>
	protected static GameObject Put(string name, Vector3 at, Transform parent = null, string tag = "Untagged", params Type[] components)
	{
		GameObject go = Make(name, components);
		go.tag = tag;
		go.transform.SetParent(parent);
		go.transform.position = at;
		return go;
	}

	/// <summary>A trigger box at a world position with the given components.</summary>
	protected static GameObject Trigger(string name, Vector3 at, params Type[] components)
	{
		GameObject go = Put(name, at, null, "Untagged", new[] { typeof(BoxCollider) }.Concat(components).ToArray());
		go.GetComponent<BoxCollider>().isTrigger = true;
		return go;
	}

	/// <summary>A box on a kinematic rigidbody, as players, followers and cops have, that sets off triggers.</summary>
	protected static GameObject Body(string name, string tag, Vector3 at, params Type[] components)
	{
		GameObject go = Put(name, at, null, tag, new[] { typeof(BoxCollider), typeof(Rigidbody) }.Concat(components).ToArray());
		go.GetComponent<Rigidbody>().isKinematic = true;
		return go;
	}

	/// <summary>A blank prefab (an asset for Instantiate) with the given components.</summary>
	protected static GameObject Prefab(string name, params Type[] components)
	{
		return Engine.Prefab(Make(name, components));
	}

	/// <summary>
	/// The menu that lives on from the title screen ("MenuCanvasAndScript"), on a fresh save with nothing
	/// unlocked, with what its Start and Update read, and the "Cameraman" with its ScreenShake, which looks
	/// the menu up, over the "Main Camera" with its shaker.
	/// </summary>
	protected static MenuLogic Menu()
	{
		// A selection kept, as a player's menu has, so MenuLogic does not look for its panels.
		Make("EventSystem", typeof(EventSystem)).GetComponent<EventSystem>().SetSelectedGameObject(Make("Selected"));
		Make("Language", typeof(LanguageEvents));
		MenuLogic menu = Make("MenuCanvasAndScript", typeof(MenuLogic)).GetComponent<MenuLogic>();
		menu.requirementsFor3Gears = Array.ConvertAll(new int[25], n => 10);
		menu.logo = Make("Logo");
		menu.secondControllerWarning = Make("Warning");
		menu.secondControllerWarning.SetActive(false);
		menu.mixer = new AudioMixer();
		GameObject cameraman = Put("Cameraman", new Vector3(0f, 2f), null, "Cameraman", typeof(ScreenShake));
		Put("Main Camera", cameraman.transform.position, cameraman.transform, "MainCamera", typeof(Camera), typeof(shaker));
		return menu;
	}
}

/// <summary>
/// Stands in for the receivers outside the job under test (players, followers, the music box, the
/// armory, ...): records the messages they get, and the damage of each hit.
/// </summary>
public class Heard : MonoBehaviour
{
	public readonly List<string> got = new List<string>();
	public readonly List<float> hits = new List<float>();
	public float taken;
	public bool died;

	void AttackHit(float damage)
	{
		got.Add("AttackHit");
		hits.Add(damage);
		taken += damage;
	}

	void JustFuckingDie() { died = true; }
	void SetTruckTo(float speed) { }
	void publicLevelEnder() { got.Add("publicLevelEnder"); }
	void _Escalate() { got.Add("_Escalate"); }
	void BeginVictory() { got.Add("BeginVictory"); }
	void ShowResults() { got.Add("ShowResults"); }
	void GoUp() { got.Add("GoUp"); }
	void HandleAchievement(string id) { got.Add(id); }
}
