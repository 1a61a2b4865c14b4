using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The "Endless Mode" scene: the crowd of the level scene with its cameras and crowd manager under
/// "AllCamerasAndCrowdManagerForEndless", and the "Endless Mode Manager" that sends waves of riot
/// cops from its spawn points, lets out followers every second wave, counts the waves and hands
/// each count to the menu, which keeps the best one.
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
		manager._miniboss = cop;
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
