/*
 * Tests the vulture boss and its tank bomb. Tank builds a bomb with a 0.2-second fuse, a 4-unit
 * blast doing at most 10 damage, and 12 health. That bomb is turned into the prefab the vulture
 * drops. The vulture, starting high at x 18, sits under a zone trigger at x 10. The test puts the
 * player in the zone and waits for the bomb's explosion to hurt it. It then kills the vulture and
 * checks that its body sprite hides, a pooled explosion appears, and the bird is destroyed.
 */
using UnityEngine;
using Xunit;

public class J27_VultureBombs : LevelTest
{
	static GameObject Tank()
	{
		GameObject tank = Make("TankBomb", typeof(Rigidbody), typeof(SphereCollider), typeof(SpriteRenderer), typeof(AudioSource), typeof(DamageAndRepel), typeof(ThrowableTankScript));
		ThrowableTankScript t = tank.GetComponent<ThrowableTankScript>();
		t.fuse = 0.2f;
		t.Health = 12;
		t.damageAndRepel = tank.GetComponent<DamageAndRepel>();
		t.damageAndRepel.blastRadius = 4f;
		t.damageAndRepel.worstDamageAmount = 10f;
		t.SFXClips = new[] { new AudioClip() };
		t.BigExplosion = Prefab("BigExplosion");
		t.Fire = new GameObject("Fire");
		t.Fire.transform.parent = tank.transform;
		return tank;
	}

	[Fact]
	public void J27_VultureDivesDropsATankBombThatBlowsUpAndFallsApartWhenShot()
	{
		GameObject player = null, vulture = null;
		Engine.Build(() =>
		{
			Level();
			// These explosion pools are set up before anything else, since the death test looks
			// for an "isoSplodeB" object.
			Pools("isoSplode/isoSplode", "isoSplodeB/isoSplodeB", "isoSplodeC/isoSplodeC");
			player = Solid("Leader", new Vector3(0f, 0.5f), Good, "Player", typeof(Heard));
			GameObject zone = Trigger("VultureZone", new Vector3(10f, 1f), typeof(VultureFollow));
			vulture = Put("Vulture", new Vector3(18f, 12f), zone.transform, "Untagged", typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(VultureScript));
			vulture.GetComponent<Rigidbody>().useGravity = false;
			VultureScript v = vulture.GetComponent<VultureScript>();
			v.Health = 10f;
			v.speed = 2f;
			v.xMax = 100f;
			v.overlaySounds = vulture.GetComponent<AudioSource>();
			// The built tank is turned into the prefab the vulture drops.
			v.tankBombPrefab = Engine.Prefab(Tank());
			v.DeathClip = new AnimationClip("Death", 2f);
			v.gibs = v.bigExplosionPrefab = Prefab("Gibs");
			v.VultureSpritesRenderers = new GameObject[6];
			for (int i = 0; i < 6; i++)
			{
				// Part 0 is named "Body" so the death check can find it under the vulture; all six
				// start kinematic with their colliders off.
				GameObject part = Put(i == 0 ? "Body" : "Part", new Vector3(18f, 12f), vulture.transform, "Untagged", typeof(SpriteRenderer), typeof(Rigidbody), typeof(BoxCollider), typeof(SphereCollider));
				part.GetComponent<Rigidbody>().isKinematic = true;
				part.GetComponent<BoxCollider>().enabled = part.GetComponent<SphereCollider>().enabled = false;
				v.VultureSpritesRenderers[i] = part;
			}
		});
		Engine.Step(3);
		player.transform.position = new Vector3(10f, 0.5f, 0f);
		// 11.5 seconds covers the dive, the drop and the fuse, after which a big explosion must
		// exist and the player must have taken damage.
		Engine.Run(11.5f);
		Assert.NotNull(GameObject.Find("BigExplosion(Clone)"));
		Assert.True(player.GetComponent<Heard>().taken > 0f);

		// 10 damage matches the vulture's health of 10, so this hit kills it.
		vulture.SendMessage("AttackHit", 10f);
		Engine.Run(1.2f);
		Assert.False(vulture.transform.Find("Body").GetComponent<SpriteRenderer>().enabled);
		Assert.NotNull(GameObject.Find("isoSplodeB"));
		Engine.Run(1f);
		// A destroyed Unity object compares equal to null, which is how its removal is checked.
		Assert.True(vulture == null);
	}
}
