using UnityEngine;
using Xunit;

public class J27_VultureBombs : LevelTest
{
	static GameObject Tank()
	{
		GameObject tank = At("TankBomb", 0f, 0f, typeof(Rigidbody), typeof(SphereCollider), typeof(SpriteRenderer), typeof(AudioSource), typeof(DamageAndRepel), typeof(ThrowableTankScript));
		ThrowableTankScript t = tank.GetComponent<ThrowableTankScript>();
		t.fuse = 0.2f;
		t.Health = 12;
		t.damageAndRepel = tank.GetComponent<DamageAndRepel>();
		t.damageAndRepel.blastRadius = 4f;
		t.damageAndRepel.worstDamageAmount = 10f;
		t.SFXClips = new[] { new AudioClip() };
		t.BigExplosion = Engine.Prefab(new GameObject("BigExplosion"));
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
			Pools("isoSplode/isoSplode", "isoSplodeB/isoSplodeB", "isoSplodeC/isoSplodeC");
			player = Body("Leader", 0f, 0.5f, Good, "Player", typeof(Hits));
			GameObject zone = At("VultureZone", 10f, 1f, typeof(BoxCollider), typeof(VultureFollow));
			zone.GetComponent<BoxCollider>().isTrigger = true;
			vulture = At("Vulture", 18f, 12f, typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(VultureScript));
			vulture.transform.parent = zone.transform;
			vulture.GetComponent<Rigidbody>().useGravity = false;
			VultureScript v = vulture.GetComponent<VultureScript>();
			v.Health = 10f;
			v.speed = 2f;
			v.xMax = 100f;
			v.overlaySounds = vulture.GetComponent<AudioSource>();
			v.tankBombPrefab = Engine.Prefab(Tank());
			v.DeathClip = new AnimationClip("Death", 2f);
			v.gibs = v.bigExplosionPrefab = Engine.Prefab(new GameObject("Gibs"));
			v.VultureSpritesRenderers = new GameObject[6];
			for (int i = 0; i < 6; i++)
			{
				GameObject part = At(i == 0 ? "Body" : "Part", 18f, 12f, typeof(SpriteRenderer), typeof(Rigidbody), typeof(BoxCollider), typeof(SphereCollider));
				part.transform.parent = vulture.transform;
				part.GetComponent<Rigidbody>().isKinematic = true;
				part.GetComponent<BoxCollider>().enabled = part.GetComponent<SphereCollider>().enabled = false;
				v.VultureSpritesRenderers[i] = part;
			}
		});
		Engine.Step(3);
		player.transform.position = new Vector3(10f, 0.5f, 0f);
		Engine.Run(11.5f);
		Assert.NotNull(GameObject.Find("BigExplosion(Clone)"));
		Assert.True(player.GetComponent<Hits>().taken > 0f);

		vulture.SendMessage("AttackHit", 10f);
		Engine.Run(1.2f);
		Assert.False(vulture.transform.Find("Body").GetComponent<SpriteRenderer>().enabled);
		Assert.NotNull(GameObject.Find("isoSplodeB"));
		Engine.Run(1f);
		Assert.True(vulture == null);
	}
}
