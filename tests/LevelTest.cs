using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Builds the level objects that enemies and bosses look up, with blank art, and clears the game's
/// static state that a level leaves behind.
/// </summary>
public abstract class LevelTest : TestBase
{
	protected const int Good = 8, Bad = 9, Floor = 10, Decoration = 11;

	protected LevelTest()
	{
		GameManager.wait = false;
		GameManager.currentInstance = null;
		GameManager.currentLevel = 1f;
		PoolMaster.Die();
		LayerMask.SetLayerName(Bad, "badguy");
		LayerMask.SetLayerName(Floor, "floor");
		LayerMask.SetLayerName(Decoration, "decoration");
	}

	/// <summary>Records the hits an object takes, as a crowd member's AttackHit would.</summary>
	public class Hits : MonoBehaviour
	{
		public float taken;

		void AttackHit(float damage)
		{
			taken += damage;
		}
	}

	protected static GameObject At(string name, float x, float y, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	/// <summary>A child object with one component, at its parent's place.</summary>
	protected static T Part<T>(GameObject parent) where T : Component
	{
		GameObject go = new GameObject(typeof(T).Name, typeof(T));
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		return go.GetComponent<T>();
	}

	/// <summary>A solid box with a rigidbody on a layer, with a tag.</summary>
	protected static GameObject Body(string name, float x, float y, int layer, string tag, params Type[] more)
	{
		GameObject go = At(name, x, y, more);
		go.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		go.AddComponent<BoxCollider>();
		go.layer = layer;
		go.tag = tag;
		return go;
	}

	/// <summary>The camera, the Cameraman with its shake, the music box, the menu and the ground.</summary>
	protected static void Level()
	{
		GameObject cameraman = At("Cameraman", 0f, 2f, typeof(ScreenShake));
		cameraman.tag = "Cameraman";
		GameObject cam = At("Main Camera", 0f, 2f, typeof(Camera));
		cam.tag = "MainCamera";
		cam.transform.parent = cameraman.transform;
		MusicBox music = At("MusicBox", 0f, 0f, typeof(AudioSource), typeof(MusicBox)).GetComponent<MusicBox>();
		music.tracks = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
		music.sourceA = music.sourceB = music.noiseBus = music.GetComponent<AudioSource>();
		GameObject menu = At("MenuCanvasAndScript", 0f, 0f, typeof(EventSystem), typeof(LanguageEvents));
		MenuLogic logic = menu.AddComponent<MenuLogic>();
		logic.requirementsFor3Gears = new int[25];
		logic.mixer = new UnityEngine.Audio.AudioMixer();
		foreach (FieldInfo f in typeof(MenuLogic).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			if (f.FieldType == typeof(GameObject) && f.GetValue(logic) == null)
			{
				GameObject panel = new GameObject(f.Name);
				panel.SetActive(false);
				f.SetValue(logic, panel);
			}
		GameObject ground = At("Ground", 0f, -0.5f, typeof(BoxCollider));
		ground.GetComponent<BoxCollider>().size = new Vector3(200f, 1f, 40f);
		ground.layer = Floor;
		ground.tag = "floor";
		At("Decals", 0f, 0f, typeof(DecalDrawer));
	}

	/// <summary>A PoolMaster with one pool per "pool/prefab" name; each prefab is a blank rigidbody.</summary>
	protected static void Pools(params string[] names)
	{
		PoolMaster master = At("PoolMaster", 0f, -50f, typeof(PoolMaster)).GetComponent<PoolMaster>();
		master.pools = new PoolMaster.Pool[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			string[] parts = names[i].Split('/');
			master.pools[i] = new PoolMaster.Pool { name = parts[0], copies = 2, prefabs = new[] { Engine.Prefab(At(parts[1], 0f, 0f, typeof(Rigidbody))) } };
		}
	}

	/// <summary>A sprite animation library whose clips each raise an event on their first frame and end after 0.2 s.</summary>
	protected static tk2dSpriteAnimation Clips(params string[] names)
	{
		tk2dSpriteAnimation library = new tk2dSpriteAnimation();
		library.clips = Array.ConvertAll(names, n => new tk2dSpriteAnimationClip
		{
			name = n,
			fps = 10f,
			wrapMode = tk2dSpriteAnimationClip.WrapMode.Once,
			frames = new[] { new tk2dSpriteAnimationFrame { triggerEvent = true }, new tk2dSpriteAnimationFrame() },
		});
		return library;
	}
}
