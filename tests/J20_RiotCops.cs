/*
 * Builds two riot cops by hand and checks their fights. The tear-gas cop throws a cannister toward
 * the leader, deals damage and, hit for 30, vanishes, leaving a shield drop and a corpse decal.
 * The smart cop lands a baton hit and, hit for 30, becomes a dead body on layer 21 with its shield
 * dropped.
 */
using UnityEngine;
using Xunit;

public class J20_RiotCops : LevelTest
{
	[Fact]
	public void J20_CopThrowsGasChasesHitsAndDiesLeavingItsShield()
	{
		GameObject cop = null, player = null;
		Engine.Build(() =>
		{
			Level();
			Pools("Projectiles/Cannister", "Decoration/ShieldDrop", "Explosions/Melee Hit");
			player = Solid("Leader", new Vector3(4f, 0.5f), Good, "Player", typeof(Damageable), typeof(Heard));
			// A kinematic leader stays put, so the distance and the damage taken depend only on
			// the cop.
			player.GetComponent<Rigidbody>().isKinematic = true;
			cop = Solid("RiotCop", new Vector3(0f, 0.5f), Bad, "enemy", typeof(AudioSource), typeof(Seeker), typeof(EnemyNavigator), typeof(CopBehavior));
			CopBehavior c = cop.GetComponent<CopBehavior>();
			c.anim = Part<tk2dSpriteAnimator>(cop);
			c.anim.Library = Clips("riotcop_throw", "riotcop_attack");
			c.shadow = Part<tk2dSpriteAnimator>(cop);
			c.bloodPs = Part<ParticleSystem>(cop);
			c.navigator = cop.GetComponent<EnemyNavigator>();
			c.sound = cop.GetComponent<AudioSource>();
			// The cop's masks are set to the leader's layer, the floor layer and its own layer.
			c.mask = 1 << Good;
			c.groundMask = 1 << Floor;
			c.friendlyMask = 1 << Bad;
			c.chatterSounds = c.hurtSounds = new[] { new AudioClip() };
			c.hasTeargas = true;
		});

		Engine.Run(2f);
		// A positive x velocity means the cannister flies from the cop at x 0 toward the leader at
		// x 4.
		Assert.True(GameObject.Find("Cannister").GetComponent<Rigidbody>().velocity.x > 0f);
		Assert.True(player.GetComponent<Heard>().taken >= 11f);

		cop.SendMessage("AttackHit", 30);
		Engine.Run(0.2f);
		Assert.False(cop.activeSelf);
		Assert.NotNull(GameObject.Find("ShieldDrop"));
		Assert.Contains(DecalDrawer.instance.decals, d => d.kind == "cop_corpse");
	}

	[Fact]
	public void J20_SmartCopChasesHitsAndDiesIntoACorpse()
	{
		GameObject cop = null, player = null;
		Engine.Build(() =>
		{
			Level();
			Pools("Decoration/ShieldDrop", "Explosions/Melee Hit");
			player = Solid("Leader", new Vector3(4f, 0.5f), Good, "Player", typeof(Damageable), typeof(Heard));
			player.GetComponent<Rigidbody>().isKinematic = true;
			cop = SmartCop(0f);
		});
		Engine.Run(2f);
		Assert.True(player.GetComponent<Heard>().taken >= 4f);
		Assert.Contains("baton_hit_1s", DarkTonic.MasterAudio.MasterAudio.Played);

		cop.SendMessage("AttackHit", 30);
		Engine.Run(0.2f);
		Assert.Equal(21, cop.layer);
		Assert.False(cop.GetComponent<Damageable>().alive);
		Assert.NotNull(GameObject.Find("ShieldDrop"));
	}
}
