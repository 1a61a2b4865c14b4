/*
 * One test takes the final boss through both of its stages, in a scene where the Whipple Mech is
 * the parent of the core, four hand parts and chet, whose finalBoss and atControls flags are set.
 * The four parts are knocked out one at a time, and a hit on the core before each one must leave
 * armsGone and defeated false. Once all four parts are inactive, the core reports armsGone and
 * chet plays whipple_stunned. The next core hit defeats the boss: it freezes the mech's rigidbody,
 * removes the MusicBox, and unparents chet, which now has its own Rigidbody.
 */
using UnityEngine;
using Xunit;

public class J34_FinalBoss : TestBase
{
	[Fact]
	public void J34_ArmsGoneAfterGunsAndHandsExplodeThenTheCoreFallsAndWhippleIsEjected()
	{
		FinalBossSeaker mech = null;
		FinalStageFinalBossLogic core = null;
		AvoidPlayer chet = null;
		FinalHandScript[] parts = new FinalHandScript[4];
		GameObject player = null;
		Engine.Build(() =>
		{
			player = Put("Player", new Vector3(20, 0, 0), null, "Player");
			Make("MusicBox");
			mech = Put("Whipple Mech", new Vector3(5, 10, 0), null, "Untagged", typeof(Animator), typeof(Rigidbody), typeof(FinalBossSeaker)).GetComponent<FinalBossSeaker>();
			// With gravity off and no velocity, the mech stays at its starting height of y=10.
			mech.GetComponent<Rigidbody>().useGravity = false;
			mech.bodyAnim = mech.GetComponent<Animator>();
			mech.leftFlame = mech.rightFlame = Put("Flame", mech.transform.position, mech.transform, "Untagged", typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
			mech.laserRig = Put("Laser Rig", mech.transform.position, mech.transform);
			mech.bodyLogic = Put("Body", mech.transform.position, mech.transform, "Untagged", typeof(WhippleMechLogic)).GetComponent<WhippleMechLogic>();
			chet = Put("Whipple", mech.transform.position, mech.transform, "Untagged", typeof(BoxCollider), typeof(AudioSource), typeof(tk2dSpriteAnimator), typeof(AvoidPlayer)).GetComponent<AvoidPlayer>();
			chet.finalBoss = chet.atControls = true;
			chet.appearance = "whipple_";
			Put("Avatar", mech.transform.position, chet.transform, "Untagged", typeof(MeshRenderer));

			GameObject c = Put("Core", mech.transform.position, mech.transform, "Untagged", typeof(BoxCollider), typeof(Rigidbody), typeof(SpriteRenderer), typeof(FlashWhite), typeof(FinalStageFinalBossLogic));
			c.GetComponent<Rigidbody>().useGravity = false;
			c.GetComponent<FlashWhite>().additionalRenderers = new Renderer[0];
			core = c.GetComponent<FinalStageFinalBossLogic>();
			core.gibs = core.smallExplosionPrefab = Prefab("Gibs");
			// All five cup fields point at the core's own box collider.
			core.cup1 = core.cup2 = core.cup3 = core.cup4 = core.cup5 = c.GetComponent<BoxCollider>();
			core.cupBall = c.AddComponent<SphereCollider>();
			core.chet = chet.gameObject;
			for (int i = 0; i < 4; i++)
			{
				parts[i] = Put("Part" + i, mech.transform.position, mech.transform, "Untagged", typeof(FinalHandScript)).GetComponent<FinalHandScript>();
				// Parts 0 and 1 are shoulders and parts 2 and 3 are not, while even indices are
				// right-hand parts, so each shoulder-and-side pairing appears once.
				parts[i].actuallyAShoulder = i < 2;
				parts[i].rightHand = i % 2 == 0;
				parts[i].mechBodyAnim = mech.bodyAnim;
				parts[i].mechBodyCode = mech.bodyLogic;
				parts[i].wrist = Put("Wrist", mech.transform.position, parts[i].transform);
				parts[i].gibs = parts[i].bigExplosionPrefab = core.gibs;
				parts[i].chet = chet.gameObject;
			}
		});
		Engine.Step(1);
		// After one step, the body logic holds the Player-tagged object.
		Assert.Same(player, mech.bodyLogic.player);

		foreach (FinalHandScript part in parts)
		{
			// A hit on the core while any part is left must not set either flag.
			core.SendMessage("AttackHit", 30);
			Assert.False(core.armsGone);
			Assert.False(core.defeated);
			part.SendMessage("AttackHit", 30);
			Assert.False(part.gameObject.activeSelf);
		}
		Assert.True(core.armsGone);
		Assert.True(chet.anim.IsPlaying("whipple_stunned"));

		core.SendMessage("AttackHit", 30);
		Assert.True(core.defeated);
		Assert.Equal(RigidbodyConstraints.FreezeAll, mech.GetComponent<Rigidbody>().constraints);
		Assert.Null(GameObject.Find("MusicBox"));
		Assert.Null(chet.transform.parent);
		Assert.NotNull(chet.GetComponent<Rigidbody>());
	}
}
