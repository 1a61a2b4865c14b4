using System.Collections.Generic;
using UnityEngine;

/// <summary>Objects a level scene gives the hazards, bosses and dialogue (J35-J39).</summary>
static class LevelBits
{
	/// <summary>The menu kept from the title; only its fields are read here, so it does not run.</summary>
	public static MenuLogic Menu()
	{
		MenuLogic menu = new GameObject("MenuCanvasAndScript", typeof(MenuLogic)).GetComponent<MenuLogic>();
		menu.requirementsFor3Gears = new int[25];
		menu.enabled = false;
		return menu;
	}

	/// <summary>The menu and the shaking camera that gates and explosions look up.</summary>
	public static void Camera()
	{
		Menu();
		new GameObject("Camera", typeof(ScreenShake)).tag = "Cameraman";
	}

	/// <summary>A tagged body with a unit box that records the hits sent to it.</summary>
	public static Hits Body(string tag, Vector3 at)
	{
		GameObject go = new GameObject(tag, typeof(BoxCollider), typeof(Rigidbody), typeof(Hits));
		go.tag = tag;
		go.transform.position = at;
		go.GetComponent<Rigidbody>().isKinematic = true;
		return go.GetComponent<Hits>();
	}

	public static GameObject Prefab(string name, params System.Type[] components)
	{
		return Engine.Prefab(new GameObject(name, components));
	}
}

/// <summary>Stands in for a crowd member's scripts: keeps the damage it is sent.</summary>
class Hits : MonoBehaviour
{
	public List<float> taken = new List<float>();

	void AttackHit(float damage)
	{
		taken.Add(damage);
	}
}
