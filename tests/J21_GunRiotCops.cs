/*
 * Builds a gun cop eight units from a leader. Within 3.2 seconds it must walk into range and fire
 * one rubber bullet that deals its full 10 damage. A 30-damage hit must then kill it, trigger
 * IsDead and turn off its collider.
 */
using UnityEngine;
using Xunit;

public class J21_GunRiotCops : LevelTest
{
	[Fact]
	public void J21_GunCopWalksIntoRangeShootsTheLeaderAndDies()
	{
		GameObject cop = null, player = null;
		Engine.Build(() =>
		{
			Level();
			player = Solid("Leader", new Vector3(8f, 0.5f), Good, "Player", typeof(Heard));
			// This bullet becomes the Projectile template; with gravity off and a small box, it
			// flies straight at the leader's height.
			GameObject bullet = Solid("RiotRubberBullet", Vector3.zero, 0, "Untagged", typeof(RubberBulletScript));
			bullet.GetComponent<Rigidbody>().useGravity = false;
			bullet.GetComponent<BoxCollider>().size = Vector3.one * 0.2f;
			RubberBulletScript b = bullet.GetComponent<RubberBulletScript>();
			b.Damage = 10f;
			b.bloodSplatter = Prefab("Blood");
			cop = Solid("GunCop", new Vector3(0f, 0.5f), Bad, "enemy", typeof(Animator), typeof(SpriteRenderer), typeof(AudioSource), typeof(Damageable), typeof(FlashWhite), typeof(RiotCopGunScript));
			cop.GetComponent<FlashWhite>().additionalRenderers = new Renderer[0];
			RiotCopGunScript c = cop.GetComponent<RiotCopGunScript>();
			c.Health = 10;
			c.Speed = 2f;
			c.XDistance = 10f;
			c.Projectile = Engine.Prefab(bullet);
			c.SpawnPoint = Put("SpawnPoint", new Vector3(0.8f, 0.8f), cop.transform).transform;
			c.GunPop = new GameObject("GunPop");
			c.bulletCaseSpitter = Part<ParticleSystem>(cop);
			c.ExclaimationPoint = Part<SpriteRenderer>(cop);
			c.audioSource = cop.GetComponent<AudioSource>();
		});

		Engine.Run(3.2f);
		// Exactly 10 means one bullet landed during the run.
		Assert.Equal(10f, player.GetComponent<Heard>().taken);
		Assert.Contains("riotcop_gunshot", DarkTonic.MasterAudio.MasterAudio.Played);

		cop.SendMessage("AttackHit", 30);
		Engine.Run(0.3f);
		Assert.True(cop.GetComponent<RiotCopGunScript>().IsDead);
		Assert.Contains("IsDead", cop.GetComponent<Animator>().triggers);
		Assert.False(cop.GetComponent<BoxCollider>().enabled);
	}
}
