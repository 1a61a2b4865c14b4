using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;

/// <summary>Builds the common pieces of a level scene for the boss and level-piece tests.</summary>
public abstract class BossLevel : TestBase
{
	/// <summary>An object at a world position (under a parent when given) with a tag and components.</summary>
	protected static GameObject Put(string name, Vector3 at, Transform parent = null, string tag = "Untagged", params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.tag = tag;
		go.transform.SetParent(parent);
		go.transform.position = at;
		return go;
	}

	/// <summary>A trigger box at a world position, then the given components.</summary>
	protected static GameObject Trigger(string name, Vector3 at, params Type[] components)
	{
		GameObject go = Put(name, at, null, "Untagged", typeof(BoxCollider));
		go.GetComponent<BoxCollider>().isTrigger = true;
		foreach (Type t in components)
		{
			go.AddComponent(t);
		}
		return go;
	}

	/// <summary>A box on a kinematic rigidbody, as players, followers and cops have, that sets off triggers.</summary>
	protected static GameObject Body(string name, string tag, Vector3 at)
	{
		GameObject go = Put(name, at, null, tag, typeof(BoxCollider), typeof(Rigidbody));
		go.GetComponent<Rigidbody>().isKinematic = true;
		return go;
	}

	/// <summary>A blank prefab (an asset for Instantiate) with the given components.</summary>
	protected static GameObject Asset(string name, params Type[] components)
	{
		return Engine.Prefab(new GameObject(name, components));
	}

	/// <summary>
	/// The menu that lives on from the title screen ("MenuCanvasAndScript") with what its Start and
	/// Update read, and the "Cameraman" with its ScreenShake, which looks the menu up, and shaker.
	/// </summary>
	protected static MenuLogic Menu()
	{
		// A selection kept, as a player's menu has, so MenuLogic does not look for its panels.
		new GameObject("EventSystem", typeof(EventSystem)).GetComponent<EventSystem>().SetSelectedGameObject(new GameObject("Selected"));
		new GameObject("Language", typeof(LanguageEvents));
		MenuLogic menu = new GameObject("MenuCanvasAndScript", typeof(MenuLogic)).GetComponent<MenuLogic>();
		menu.requirementsFor3Gears = new int[25];
		menu.logo = new GameObject("Logo");
		menu.secondControllerWarning = new GameObject("Warning");
		menu.secondControllerWarning.SetActive(false);
		menu.mixer = new AudioMixer();
		Put("Cameraman", Vector3.zero, null, "Cameraman", typeof(ScreenShake), typeof(shaker));
		return menu;
	}
}

/// <summary>Stands in for receivers outside the job under test and records the messages they get.</summary>
public class Heard : MonoBehaviour
{
	public readonly List<string> got = new List<string>();

	void publicLevelEnder() { got.Add("publicLevelEnder"); }
	void _Escalate() { got.Add("_Escalate"); }
	void BeginVictory() { got.Add("BeginVictory"); }
	void ShowResults() { got.Add("ShowResults"); }
	void GoUp() { got.Add("GoUp"); }
	void AttackHit() { got.Add("AttackHit"); }
}
