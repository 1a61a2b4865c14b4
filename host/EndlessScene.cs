using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "Endless Mode" scene: the crowd of the level scene with its cameras and crowd manager under
/// "AllCamerasAndCrowdManagerForEndless", and the "Endless Mode Manager" that sends waves of riot
/// cops from its spawn points (the mech mini-boss on every ninth wave past the list), lets out
/// followers every second wave, counts the waves and hands each count to the menu, which keeps
/// the best one.
/// </summary>
public static class EndlessScene
{
	public static void Build()
	{
		LevelScene.Layers();
		GameObject all = LevelScene.Obj("AllCamerasAndCrowdManagerForEndless", null);
		LevelScene.Common(all.transform);
		LevelScene.Crowd(all.transform, -1);

		GameObject hud = LevelScene.Obj("Endless HUD", null);
		GameObject best = LevelScene.Obj("High Score", hud.transform, typeof(Text), typeof(DisplayEndlessWave));
		best.GetComponent<DisplayEndlessWave>().prtFont = new Font();
		best.GetComponent<DisplayEndlessWave>().allOtherFont = new Font();

		GameObject go = LevelScene.Obj("Endless Mode Manager", null, typeof(AudioSource), typeof(EndlessModeManager));
		EndlessModeManager manager = go.GetComponent<EndlessModeManager>();
		manager._nextWaveThreshold = 10f;
		manager._followerLimit = 20;
		manager.waveText = LevelScene.Add<Text>("Wave", hud.transform);
		manager.waveText.text = "1";
		manager.finishText = LevelScene.Add<TextMesh>("FinishText", hud.transform);
		manager.newRecordText = LevelScene.Add<TextMesh>("NewRecordText", hud.transform);
		manager._apcWarning = LevelScene.Hidden("APC Warning", hud.transform);
		manager._arrows = new GameObject[] { LevelScene.Hidden("Arrow Left", hud.transform), LevelScene.Hidden("Arrow Right", hud.transform) };
		manager._enemySpawnPoints = Points(go.transform, "Enemy Spawn", 16f, 3);
		manager._followerSpawnPoints = Points(go.transform, "Follower Spawn", -4f, 4);
		manager._miniBossSpawnPoint = Points(go.transform, "Miniboss Spawn", 20f, 1)[0];
		GameObject cop = Cop();
		manager._enemyWaves = new WaveScript[6];
		for (int i = 0; i < manager._enemyWaves.Length; i++)
		{
			manager._enemyWaves[i] = new WaveScript();
			manager._enemyWaves[i].Enemies = i == 3 ? new GameObject[] { cop, cop, cop } : new GameObject[] { cop, cop };
		}
		manager._miniboss = Mech();
		SetPrivate(manager, "_alarmedFollower", LevelScene.Add<Animator>("Alarmed Follower", hud.transform));
		SetPrivate(manager, "_alarmHornAnimator", LevelScene.Add<Animator>("Alarm Horn", go.transform));
		SetPrivate(manager, "_alarmHorn", LevelScene.Add<AudioSource>("Alarm Horn Sound", go.transform));
		manager.followerSpawner = FollowerDoor(new Vector3(-4f, 0.5f, -3f));

		LevelScene.Pools();
	}

	static void SetPrivate(object target, string field, object value)
	{
		target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).SetValue(target, value);
	}

	static Transform[] Points(Transform parent, string name, float x, int count)
	{
		Transform[] points = new Transform[count];
		for (int i = 0; i < count; i++)
		{
			points[i] = LevelScene.Obj(name + " " + i, parent).transform;
			points[i].position = new Vector3(x + i * 0.5f, 0.5f, -3f - i * 1.5f);
		}
		return points;
	}

	/// <summary>A riot cop of the waves: SmartCopBehavior, told by EndlessModeVariableUpdates that it is in endless mode.</summary>
	static GameObject Cop()
	{
		GameObject go = LevelScene.Body("Endless Riot Cop", null, Vector3.zero, LevelScene.BadguyLayer);
		go.AddComponent<Seeker>();
		go.AddComponent<Damageable>();
		SmartCopBehavior cop = go.AddComponent<SmartCopBehavior>();
		cop.navigator = go.AddComponent<EnemyNavigator>();
		cop.seeker = go.GetComponent<Seeker>();
		cop.anim = go.GetComponentInChildren<tk2dSpriteAnimator>();
		cop.bloodPs = LevelScene.Add<ParticleSystem>("Blood", go.transform);
		cop.sound = go.GetComponent<AudioSource>();
		cop.chatterSounds = LevelScene.Clips(2);
		cop.hurtSounds = LevelScene.Clips(2);
		cop.swingSound = new AudioClip();
		cop.hitSound = new AudioClip();
		cop.shieldHitSound = new AudioClip();
		cop.health = 25f;
		cop.mask = (1 << LevelScene.PlayerLayer) | (1 << LevelScene.FriendlyLayer);
		cop.friendlyMask = 1 << LevelScene.BadguyLayer;
		cop.groundMask = 1 << LevelScene.FloorLayer;
		go.AddComponent<EndlessModeVariableUpdates>();
		return Engine.Prefab(go);
	}

	/// <summary>
	/// The mini-boss: the mech (AtlasBehavior) in endless mode, which holds back the next wave
	/// until it is wrecked and tells the manager RemoveMiniBoss. Its clips raise the events its
	/// moves wait for (jump, landed, step, grabbing, dropping); its wreck is a scene object.
	/// </summary>
	static GameObject Mech()
	{
		GameObject go = LevelScene.Obj("Endless Mech", null, typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(MeshRenderer), typeof(SkeletonAnimation), typeof(Damageable), typeof(AtlasBehavior));
		go.layer = LevelScene.BadguyLayer;
		go.tag = "enemy";
		go.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		go.GetComponent<Rigidbody>().mass = 20f;
		go.GetComponent<Rigidbody>().drag = 1f;
		go.GetComponent<BoxCollider>().size = new Vector3(1.5f, 2f, 1f);
		Spine.SkeletonData skeleton = new Spine.SkeletonData();
		skeleton.Animations.Add(Anim("main_claw_jump", 1f, "jump", 0.5f));
		skeleton.Animations.Add(Anim("main_claw_land", 0.5f, "landed", 0.3f));
		skeleton.Animations.Add(Anim("main_claw_walk", 1f, "step", 0.25f, "step", 0.75f));
		skeleton.Animations.Add(Anim("main_claw_attack", 2f, "grabbing", 0.4f, "dropping", 1.5f));
		go.GetComponent<SkeletonAnimation>().skeletonData = skeleton;
		AtlasBehavior mech = go.GetComponent<AtlasBehavior>();
		mech.endless = true;
		mech.health = 300f;
		mech.idleTimer = 2f;
		mech.sound = go.GetComponent<AudioSource>();
		mech.walkSounds = LevelScene.Clips(2);
		mech.jumpChargeSound = mech.jumpSound = mech.landSound = mech.grabSound = mech.grabChargeSound = new AudioClip();
		mech.landingPs = LevelScene.Add<ParticleSystem>("Dust", go.transform);
		mech.hurtPs = LevelScene.Add<ParticleSystem>("Sparks", go.transform);
		mech.destroyedPS = LevelScene.Add<ParticleSystem>("Smoke", go.transform);
		mech.groundMask = 1 << LevelScene.FloorLayer;
		mech.enemyMask = (1 << LevelScene.PlayerLayer) | (1 << LevelScene.FriendlyLayer);
		mech.rightGrip = LevelScene.Obj("RightGrip", go.transform).transform;
		mech.pilot = LevelScene.Body("Pilot", go.transform, Vector3.zero, 0);
		mech.pilot.SetActive(false);
		mech.wreckage = LevelScene.Hidden("Mech Wreckage", null);
		mech.explodeAnim = mech.bigExplosionPrefab = Engine.Prefab(LevelScene.Obj("Explosion", null));
		return Engine.Prefab(go);
	}

	/// <summary>A mech clip of the given length with its events (name, time, name, time, ...).</summary>
	static Spine.Animation Anim(string name, float seconds, params object[] events)
	{
		Spine.Animation animation = new Spine.Animation(name, seconds);
		for (int i = 0; i < events.Length; i += 2)
		{
			animation.Events.Add(new Spine.Event((float)events[i + 1], new Spine.EventData((string)events[i])));
		}
		return animation;
	}

	/// <summary>The door the wave followers come out of: LiberateBuildingRepeat takes "Liberate" with a count.</summary>
	static GameObject FollowerDoor(Vector3 position)
	{
		GameObject door = LevelScene.Obj("Follower Door", null, typeof(BoxCollider), typeof(AudioSource), typeof(LiberateBuildingRepeat));
		door.transform.position = position;
		LevelScene.Trigger(door, new Vector3(2f, 2f, 2f));
		LiberateBuildingRepeat repeat = door.GetComponent<LiberateBuildingRepeat>();
		repeat.animations = new tk2dSpriteAnimator[0];
		repeat.particleSystemsStop = new ParticleSystem[0];
		repeat.sound = door.GetComponent<AudioSource>();
		repeat.liberateTick = new AudioClip();
		repeat.liberateSound = new AudioClip();
		repeat.flagSound = new AudioClip();
		repeat.indicator = LevelScene.Add<tk2dSpriteAnimator>("Indicator", door.transform);
		repeat.doorSprite = LevelScene.Hidden("DoorSprite", door.transform);
		repeat.spawner = LevelScene.Add<spawnGoodGuy>("Spawner", door.transform);
		return door;
	}
}
