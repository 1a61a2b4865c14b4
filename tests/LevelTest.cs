using System;
using System.Reflection;
using UnityEngine;

/// <summary>Builds the level objects that enemies and bosses look up, on the layers they mask, with blank art.</summary>
public abstract class LevelTest : TestBase
{
	protected const int Good = 8, Bad = 9, Floor = 10;

	protected LevelTest()
	{
		LayerMask.SetLayerName(Bad, "badguy");
		LayerMask.SetLayerName(Floor, "floor");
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

	/// <summary>A child object with one component, at its parent's place.</summary>
	protected static T Part<T>(GameObject parent) where T : Component
	{
		return Put(typeof(T).Name, parent.transform.position, parent.transform, "Untagged", typeof(T)).GetComponent<T>();
	}

	/// <summary>A solid box on a rigidbody that falls and collides, on a layer, with a tag.</summary>
	protected static GameObject Solid(string name, Vector3 at, int layer, string tag, params Type[] more)
	{
		GameObject go = Put(name, at, null, tag, more);
		go.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		go.AddComponent<BoxCollider>();
		go.layer = layer;
		return go;
	}

	/// <summary>The menu and the cameras, the music box, the master audio, the ground and the decals.</summary>
	protected static void Level()
	{
		Menu();
		MusicBox music = Make("MusicBox", typeof(AudioSource), typeof(MusicBox)).GetComponent<MusicBox>();
		music.tracks = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
		music.sourceA = music.sourceB = music.noiseBus = music.GetComponent<AudioSource>();
		Make("MasterAudio", typeof(DarkTonic.MasterAudio.MasterAudio), typeof(PELVELIA_Bridge));
		GameObject ground = Put("Ground", new Vector3(0f, -0.5f), null, "floor", typeof(BoxCollider));
		ground.GetComponent<BoxCollider>().size = new Vector3(200f, 1f, 40f);
		ground.layer = Floor;
		Make("Decals", typeof(DecalDrawer));
	}

	/// <summary>A PoolMaster with one pool of copies of a prefab.</summary>
	protected static void Pool(string pool, GameObject prefab, int copies = 2)
	{
		PoolMaster master = Put(pool, new Vector3(0f, -50f), null, "Untagged", typeof(PoolMaster)).GetComponent<PoolMaster>();
		master.pools = new[] { new PoolMaster.Pool { name = pool, copies = copies, prefabs = new[] { Engine.Prefab(prefab) } } };
	}

	/// <summary>A pool per "pool/prefab" name; each prefab is a blank rigidbody.</summary>
	protected static void Pools(params string[] names)
	{
		foreach (string name in names)
			Pool(name.Split('/')[0], Make(name.Split('/')[1], typeof(Rigidbody)));
	}

	/// <summary>A smart riot cop that looks for the good guys and routes to them.</summary>
	protected static GameObject SmartCop(float x)
	{
		GameObject cop = Solid("SmartRiotCop", new Vector3(x, 0.5f), Bad, "enemy", typeof(AudioSource), typeof(Damageable), typeof(Seeker), typeof(EnemyNavigator), typeof(SmartCopBehavior));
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
