using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Stamps decals ("blood", "ash", "cop_corpse", "scorch") on the ground. It sits on the object
/// named "Decals", which also takes BloodSplatter messages. Only the newest maxDecals are kept.
/// </summary>
public class DecalDrawer : MonoBehaviour
{
	public struct Decal
	{
		public string kind;
		public Vector3 position;
		public Vector3 normal;
	}

	public static DecalDrawer instance;
	public int maxDecals = 200;
	public List<Decal> decals = new List<Decal>();

	public void Awake()
	{
		instance = this;
	}

	public void OnDestroy()
	{
		if (instance == this)
			instance = null;
	}

	public void Add(string kind, Vector3 position, Vector3 normal)
	{
		Decal decal = new Decal();
		decal.kind = kind;
		decal.position = position;
		decal.normal = normal;
		decals.Add(decal);
		if (decals.Count > maxDecals)
			decals.RemoveAt(0);
	}

	public void BloodSplatter(Vector3 position)
	{
		Add("blood", position, Vector3.up);
	}
}
