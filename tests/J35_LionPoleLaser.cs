/*
 * One test raises a lion gate and checks that both lion poles must be destroyed before it drops.
 * Lion builds a pole whose laser is a trigger box under LaserParent, reaching 16 units along local
 * z, and links the pole to the gate and to a shared explosion prefab. The gate is a releasable
 * lion gate placed on the player. By 2.9 s it has risen without hurting anyone, and within the
 * next half second the player takes two hits of 7.
 */
using UnityEngine;
using Xunit;

public class J35_LionPoleLaser : TestBase
{
	static LionPoleLaserBehavior Lion(MiniBossBarrierScript gate, GameObject boom)
	{
		GameObject lion = Make("Lion", typeof(Animator), typeof(AudioSource), typeof(LionPoleLaserBehavior));
		new GameObject("Laser Spawnpoint").transform.SetParent(lion.transform, false);
		GameObject aim = new GameObject("LaserParent");
		aim.transform.SetParent(lion.transform, false);
		GameObject beam = new GameObject("Laser", typeof(BoxCollider), typeof(LaserCollider));
		beam.transform.SetParent(aim.transform, false);
		// Centred at z=8 with a length of 16, the beam covers local z from 0 to 16.
		beam.transform.localPosition = new Vector3(0, 0, 8);
		beam.GetComponent<BoxCollider>().size = new Vector3(1, 1, 16);
		beam.GetComponent<BoxCollider>().isTrigger = true;
		LionPoleLaserBehavior pole = lion.GetComponent<LionPoleLaserBehavior>();
		pole.Health = 10;
		pole.LaserParent = aim;
		pole.LaserChild = beam;
		pole.BigExplosion = boom;
		pole.Barrier = gate;
		pole.ChildrenRenderers = new SpriteRenderer[0];
		pole.Clips = new[] { new AudioClip(), new AudioClip() };
		return pole;
	}

	[Fact]
	public void J35_GateRisesLionsFireAtThePlayerAndBothDeadReleaseTheGate()
	{
		Menu();
		Make("Flag").tag = "LeaderFlag";
		Heard player = Body("Player", "Player", new Vector3(8, 0, 0), typeof(Heard)).GetComponent<Heard>();
		GameObject gate = Trigger("Gate", new Vector3(8, 0, 0), typeof(Animator), typeof(AudioSource), typeof(MiniBossBarrierScript));
		MiniBossBarrierScript barrier = gate.GetComponent<MiniBossBarrierScript>();
		barrier.gateType = MiniBossBarrierScript.GateType.BGELionGate;
		barrier.releaseable = true;
		GameObject boom = Prefab("Boom");
		barrier.Lion1 = Lion(barrier, boom);
		barrier.Lion2 = Lion(barrier, boom);
		// Each pole holds a reference to the other.
		barrier.Lion1.OtherLionPole = barrier.Lion2;
		barrier.Lion2.OtherLionPole = barrier.Lion1;
		// This hit is sent before any time has run, so it comes before the gate rises.
		barrier.Lion1.SendMessage("AttackHit", 30);

		Engine.Run(2.9f);
		Assert.Equal(new[] { "IsUp" }, gate.GetComponent<Animator>().triggers);
		Assert.Empty(player.hits);
		Engine.Run(0.5f);
		Assert.Equal(new[] { 7f, 7f }, player.hits);

		barrier.Lion1.SendMessage("AttackHit", 30);
		// Destroying one pole is not enough, because the gate gets IsDown only after the second
		// one goes.
		Assert.DoesNotContain("IsDown", gate.GetComponent<Animator>().triggers);
		barrier.Lion2.SendMessage("AttackHit", 30);
		Assert.Equal(new[] { "IsUp", "IsDown" }, gate.GetComponent<Animator>().triggers);
		Assert.NotNull(GameObject.Find("Boom(Clone)"));
	}
}
