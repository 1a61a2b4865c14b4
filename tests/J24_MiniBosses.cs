/*
 * Tests for the two mini-boss mechs and the barrier gates that pen the player in with them. Gate
 * builds a releasable barrier trigger. Mech builds a mech of whichever behaviour type it is given
 * and fills both variants' shared fields the same way. The first test raises a gate by walking the
 * player into it. It then kills the mech with one hit and checks that the gate drops, the game
 * pauses and resumes, and the wreck appears. The second checks that a chainsaw mech's death and a
 * separate release trigger each drop only their own gate.
 */
using System;
using UnityEngine;
using Xunit;

public class J24_MiniBosses : LevelTest
{
	static MiniBossBarrierScript Gate(float x)
	{
		GameObject gate = Trigger("Gate", new Vector3(x, 1f), typeof(Animator), typeof(AudioSource), typeof(MiniBossBarrierScript));
		// Every gate built here has releaseable set, and both tests expect each gate to end with
		// an "IsDown" trigger.
		gate.GetComponent<MiniBossBarrierScript>().releaseable = true;
		return gate.GetComponent<MiniBossBarrierScript>();
	}

	static GameObject Mech(Type type, GameObject gate, GameObject wreckage)
	{
		GameObject go = Solid("Mech", new Vector3(10f, 0.5f), Bad, "enemy", typeof(MeshRenderer), typeof(SkeletonAnimation), typeof(AudioSource), typeof(Damageable), type);
		// Because the component is dynamic, these field assignments bind by name at run time, so
		// one body serves both AtlasBehavior and AtlasBehaviorChainsaw; a type lacking any of
		// these fields fails only when its line runs.
		dynamic m = go.GetComponent(type);
		m.health = 100f;
		m.miniBossTrap = gate;
		m.sound = go.GetComponent<AudioSource>();
		m.walkSounds = new[] { new AudioClip() };
		m.landingPs = Part<ParticleSystem>(go);
		m.hurtPs = Part<ParticleSystem>(go);
		m.destroyedPS = Part<ParticleSystem>(go);
		// Shifting 1 by the Floor layer index sets just that one bit, so the ground check sees
		// only the floor layer.
		m.groundMask = (LayerMask)(1 << Floor);
		m.pathBlockers = new GameObject("PathBlockers");
		m.wreckage = wreckage;
		m.pilot = Solid("Pilot", new Vector3(10f, 1f), Good, "Untagged");
		// The pilot starts hidden and parented to the mech; the first test expects it to lose that
		// parent once the mech dies.
		m.pilot.SetActive(false);
		m.pilot.transform.parent = go.transform;
		// Chained assignment makes the explosion animation and the big explosion the same prefab
		// object.
		m.explodeAnim = m.bigExplosionPrefab = Prefab("Boom");
		return go;
	}

	[Fact]
	public void J24_MechKilledInsideItsArenaDropsTheGateAndLeavesItsWreck()
	{
		GameObject player = null, mech = null, wreckage = new GameObject("Wreckage");
		MiniBossBarrierScript gate = null;
		// The wreck starts inactive so the test can tell that the mech's death switched it on.
		wreckage.SetActive(false);
		Engine.Build(() =>
		{
			Level();
			player = Solid("Leader", new Vector3(0f, 0.5f), Good, "Player");
			gate = Gate(4f);
			mech = Mech(typeof(AtlasBehavior), gate.gameObject, wreckage);
		});
		Engine.Step(3);
		// x 4 is the gate's own position, so this puts the player inside its trigger and the gate
		// should raise ("IsUp").
		player.transform.position = new Vector3(4f, 0.5f, 0f);
		Engine.Step(3);
		Assert.Contains("IsUp", gate.GetComponent<Animator>().triggers);

		// 150 damage is more than the 100 health Mech sets, so this single hit kills it.
		mech.SendMessage("AttackHit", 150f);
		Assert.Contains("IsDown", gate.GetComponent<Animator>().triggers);
		// Right after the death the game is paused through GameManager.wait; five seconds later it
		// must be unpaused and the time scale back to normal.
		Assert.True(GameManager.wait);
		Engine.Run(5f);
		Assert.False(GameManager.wait);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(wreckage.activeSelf);
		Assert.Null(mech.GetComponent<AtlasBehavior>().pilot.transform.parent);
	}

	[Fact]
	public void J24_ChainsawMechDeathAndTheReleaseTriggerBothDropTheirGates()
	{
		GameObject player = null, mech = null;
		MiniBossBarrierScript sawGate = null, trapGate = null;
		Engine.Build(() =>
		{
			Level();
			player = Solid("Leader", new Vector3(0f, 0.5f), Good, "Player");
			sawGate = Gate(4f);
			mech = Mech(typeof(AtlasBehaviorChainsaw), sawGate.gameObject, new GameObject("Wreckage"));
			trapGate = Gate(20f);
			// The release trigger sits at x 30, ten units past its gate, and is parented to it.
			Trigger("Release", new Vector3(30f, 1f), typeof(ReleaseTrap)).transform.parent = trapGate.transform;
		});
		Engine.Step(3);
		mech.SendMessage("AttackHit", 150f);
		Assert.Contains("IsDown", sawGate.GetComponent<Animator>().triggers);
		Engine.Run(2f);
		Assert.False(GameManager.wait);

		// The chainsaw mech's death must not touch the second gate; only reaching x 30 drops it.
		Assert.DoesNotContain("IsDown", trapGate.GetComponent<Animator>().triggers);
		player.transform.position = new Vector3(30f, 0.5f, 0f);
		Engine.Step(3);
		Assert.Contains("IsDown", trapGate.GetComponent<Animator>().triggers);
	}
}
