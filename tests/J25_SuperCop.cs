/*
 * Drives the super cop fight from start to death. The cop sits at x 0 with a start trigger
 * spanning x 3.5 to 6.5 and a narrow melee detector. The test walks the leader into the start
 * trigger and sends the cop's timing messages by hand. It checks that the jump, the landing
 * damage, the melee damage and the death happen in turn.
 */
using UnityEngine;
using Xunit;

public class J25_SuperCop : LevelTest
{
	[Fact]
	public void J25_SuperCopLeapsOnTheLeaderFightsAndDies()
	{
		GameObject player = null, cop = null;
		Engine.Build(() =>
		{
			Level();
			player = Solid("Leader", new Vector3(12f, 0.5f), Good, "Player", typeof(Heard));
			// The kinematic leader is not pushed by the landing, so it stays in reach for the
			// melee.
			player.GetComponent<Rigidbody>().isKinematic = true;
			cop = Put("SuperCop", new Vector3(0f, 1f), null, "Untagged", typeof(Rigidbody), typeof(CapsuleCollider), typeof(Animator), typeof(SpriteRenderer), typeof(AudioSource), typeof(Damageable), typeof(FlashWhite), typeof(SuperCopLogic));
			cop.layer = Bad;
			cop.GetComponent<Rigidbody>().mass = 3f;
			cop.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
			cop.GetComponent<FlashWhite>().additionalRenderers = new Renderer[0];
			SuperCopLogic c = cop.GetComponent<SuperCopLogic>();
			c.Health = 10;
			// A mask with only the Good layer's bit set, so the cop's hits go only to objects on
			// the player's layer.
			c.whoToHurt = 1 << Good;
			c.audioSource = cop.GetComponent<AudioSource>();
			// One two-clip array serves all four sound lists; each list just needs clips to pick
			// from.
			c.jumpAndLandClips = c.meleeClips = c.meleeMissClips = c.DeathClips = new[] { new AudioClip(), new AudioClip() };
			GameObject start = Trigger("StartTrigger", new Vector3(5f, 1f), typeof(SuperCopStartTrigger));
			// A 3-unit box centred at x 5 covers x 3.5 to 6.5, which the leader enters when moved
			// to x 5.
			start.GetComponent<BoxCollider>().size = new Vector3(3f, 3f, 3f);
			start.transform.parent = cop.transform;
			GameObject melee = Trigger("MeleeDetect", new Vector3(1f, 1f), typeof(SuperCopMeleeDetect));
			melee.GetComponent<BoxCollider>().size = new Vector3(0.4f, 1f, 1f);
			melee.transform.parent = cop.transform;
			c.meleeDetectorTransform = melee.transform;
		});
		Engine.Step(3);
		player.transform.position = new Vector3(5f, 0.5f, 0f);
		Engine.Step(2);
		Animator anim = cop.GetComponent<Animator>();
		Heard hits = player.GetComponent<Heard>();
		Assert.Contains("jump", anim.triggers);

		// The jump and melee steps wait for these messages, so the test sends them itself instead
		// of relying on animation playback.
		cop.SendMessage("DelayedJump");
		Engine.Run(1.2f);
		Assert.Contains("landing", anim.triggers);
		Assert.True(hits.taken > 0f);

		// The damage taken so far from the landing is kept, so the melee hit can be shown to add
		// to it.
		float landing = hits.taken;
		cop.SendMessage("MeleeDone");
		Engine.Run(1f);
		Assert.Contains("melee", anim.triggers);
		cop.SendMessage("FThemUp");
		Assert.True(hits.taken > landing);

		// 30 is more than the cop's health of 10, so one hit is enough to kill it.
		cop.SendMessage("AttackHit", 30);
		Engine.Run(0.3f);
		Assert.True(cop.GetComponent<SuperCopLogic>().IsDead);
		Assert.Contains("IsDead", anim.triggers);
		// Death comes in the recovery after the hit, and the body stops colliding.
		Assert.False(cop.GetComponent<CapsuleCollider>().enabled);
	}
}
