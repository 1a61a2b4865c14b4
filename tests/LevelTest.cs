using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Builds the level objects that enemies and bosses look up, with blank art, and clears the game's
/// static state that a level leaves behind.
/// </summary>
public abstract class LevelTest : TestBase, IDisposable
{
	protected const int Good = 8, Bad = 9, Floor = 10;

	protected LevelTest()
	{
		Clear();
		LayerMask.SetLayerName(Bad, "badguy");
		LayerMask.SetLayerName(Floor, "floor");
	}

	void IDisposable.Dispose()
	{
		Dispose();
		Clear();
	}

	static void Clear()
	{
		LayerMask.SetLayerName(Bad, null);
		LayerMask.SetLayerName(Floor, null);
		GameManager.wait = false;
		GameManager.currentInstance = null;
		GameManager.currentLevel = 1f;
		CrowdManager.minX = Mathf.NegativeInfinity;
		CrowdManager.maxX = Mathf.Infinity;
		PoolMaster.Die();
	}

	/// <summary>Records the hits and the death a crowd member takes, and takes the truck speed it rides at.</summary>
	public class Hits : MonoBehaviour
	{
		public float taken;
		public bool died;

		void AttackHit(float damage)
		{
			taken += damage;
		}

		void SetTruckTo(float speed)
		{
		}

		void JustFuckingDie()
		{
			died = true;
		}
	}

	/// <summary>Gives a script's unset object fields blank objects, as a scene sets its inspector references.</summary>
	protected static void Fill(Component c)
	{
		foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type t = f.FieldType;
			if (f.GetValue(c) != null)
				continue;
			if (t == typeof(GameObject))
				f.SetValue(c, new GameObject(f.Name));
			else if (t == typeof(AudioClip) || t == typeof(Sprite))
				f.SetValue(c, Activator.CreateInstance(t));
			else if (typeof(Component).IsAssignableFrom(t) && t != typeof(Transform))
				f.SetValue(c, new GameObject(f.Name, t).GetComponent(t));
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
		GameObject cam = At("Main Camera", 0f, 2f, typeof(Camera), typeof(shaker));
		cam.tag = "MainCamera";
		cam.transform.parent = cameraman.transform;
		MusicBox music = At("MusicBox", 0f, 0f, typeof(AudioSource), typeof(MusicBox)).GetComponent<MusicBox>();
		music.tracks = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
		music.sourceA = music.sourceB = music.noiseBus = music.GetComponent<AudioSource>();
		GameObject menu = At("MenuCanvasAndScript", 0f, 0f, typeof(EventSystem), typeof(LanguageEvents));
		MenuLogic logic = menu.AddComponent<MenuLogic>();
		logic.requirementsFor3Gears = Array.ConvertAll(new int[25], n => 10);
		logic.mixer = new UnityEngine.Audio.AudioMixer();
		foreach (FieldInfo f in typeof(MenuLogic).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
			if (f.FieldType == typeof(GameObject) && f.GetValue(logic) == null)
			{
				GameObject panel = new GameObject(f.Name);
				panel.SetActive(false);
				f.SetValue(logic, panel);
			}
		At("MasterAudio", 0f, 0f, typeof(DarkTonic.MasterAudio.MasterAudio), typeof(PELVELIA_Bridge));
		GameObject ground = At("Ground", 0f, -0.5f, typeof(BoxCollider));
		ground.GetComponent<BoxCollider>().size = new Vector3(200f, 1f, 40f);
		ground.layer = Floor;
		ground.tag = "floor";
		At("Decals", 0f, 0f, typeof(DecalDrawer));
	}

	/// <summary>A PoolMaster with one pool of copies of a prefab.</summary>
	protected static void Pool(string pool, GameObject prefab, int copies = 2)
	{
		PoolMaster master = At(pool, 0f, -50f, typeof(PoolMaster)).GetComponent<PoolMaster>();
		master.pools = new[] { new PoolMaster.Pool { name = pool, copies = copies, prefabs = new[] { Engine.Prefab(prefab) } } };
	}

	/// <summary>A pool per "pool/prefab" name; each prefab is a blank rigidbody.</summary>
	protected static void Pools(params string[] names)
	{
		foreach (string name in names)
			Pool(name.Split('/')[0], At(name.Split('/')[1], 0f, 0f, typeof(Rigidbody)));
	}

	/// <summary>A smart riot cop that looks for the good guys and routes to them.</summary>
	protected static GameObject SmartCop(float x)
	{
		GameObject cop = Body("SmartRiotCop", x, 0.5f, Bad, "enemy", typeof(AudioSource), typeof(Damageable), typeof(Seeker), typeof(EnemyNavigator), typeof(SmartCopBehavior));
		SmartCopBehavior c = cop.GetComponent<SmartCopBehavior>();
		c.health = 25f;
		c.anim = Part<tk2dSpriteAnimator>(cop);
		c.anim.Library = Clips("riotcop_throw", "riotcop_attack");
		c.bloodPs = Part<ParticleSystem>(cop);
		c.navigator = cop.GetComponent<EnemyNavigator>();
		c.sound = cop.GetComponent<AudioSource>();
		c.mask = 1 << Good;
		c.groundMask = 1 << Floor;
		c.friendlyMask = 1 << Bad;
		return cop;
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
