/*
 * Tests the bulldozer. It advances toward the player, and its blade, one unit ahead, hits the
 * player once and hurls it left at more than 50 units per second. Three hits on the cab's damage
 * script then kill the 3-health dozer. About 2.5 seconds later the dozer is gone and copies of its
 * parts remain, with the burning child shown and the flicker enabled.
 */
using UnityEngine;
using Xunit;

public class J31_Bulldozer : TestBase
{
	[Fact]
	public void J31_BladeShovesThePlayerAndHitsOnTheCabBlowTheBulldozerUpLeavingItsWreck()
	{
		BulldozerScript dozer = null;
		GameObject weakSpot = null;
		Heard player = null;
		Engine.Build(() =>
		{
			Menu();
			// The leader flag sits far left at x -50, so "GoToPlayer" keeps the dozer moving left.
			Put("Flag", new Vector3(-50, 0, 0), null, "LeaderFlag");
			player = Put("Player", new Vector3(-2.2f, 0, 0), null, "Player", typeof(BoxCollider), typeof(Rigidbody), typeof(Heard)).GetComponent<Heard>();
			// The player starts just past the blade's reach, with gravity off, so the shove alone
			// sets its velocity.
			player.GetComponent<Rigidbody>().useGravity = false;
			GameObject d = Make("Bulldozer", typeof(SpriteRenderer), typeof(FlashWhite), typeof(BulldozerScript));
			d.GetComponent<FlashWhite>().additionalRenderers = new Renderer[0];
			dozer = d.GetComponent<BulldozerScript>();
			dozer.Health = 3;
			dozer.speed = 1;
			dozer.moveLengthSeconds = 3;
			dozer.GoToPlayer = true;
			dozer.BigExplosion = dozer.treadDirtMG = dozer.treadDirtFG = Prefab("Explosion");
			dozer.smokeParticle = Put("Smoke", Vector3.zero, d.transform, "Untagged", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
			dozer.TreadClips = new[] { new AudioClip(), new AudioClip() };
			dozer.Parts = new GameObject[6];
			for (int i = 0; i < 6; i++)
			{
				dozer.Parts[i] = Put("Part" + i, Vector3.zero, d.transform, "Untagged", typeof(SpriteRenderer), typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource));
				// All six parts start kinematic and stay inside the dozer until its death.
				dozer.Parts[i].GetComponent<Rigidbody>().isKinematic = true;
			}
			dozer.Parts[0].AddComponent<FlickerTest>().enabled = false;
			// Part 1 carries an inactive burning child and both tread sounds; its copy must show
			// the burning child once the dozer is gone.
			Put("GacyGangBurning", Vector3.zero, dozer.Parts[1].transform).SetActive(false);
			Put("killdozer_treads_02_FG", Vector3.zero, dozer.Parts[1].transform, "Untagged", typeof(AudioSource));
			Put("killdozer_treads_01_BG", Vector3.zero, dozer.Parts[1].transform, "Untagged", typeof(AudioSource));
			// Parts 0, 2 and 3 supply the three audio sources the dozer plays through.
			dozer.audioSources = new[] { dozer.Parts[0].GetComponent<AudioSource>(), dozer.Parts[2].GetComponent<AudioSource>(), dozer.Parts[3].GetComponent<AudioSource>() };
			Put("Blade", new Vector3(-1, 0, 0), d.transform, "Untagged", typeof(BoxCollider), typeof(BulldozerBladeScript));
			weakSpot = Put("Cab", Vector3.zero, d.transform, "Untagged", typeof(BulldozerDamageScript));
			weakSpot.GetComponent<BulldozerDamageScript>().bullDozer = dozer;
		});
		Engine.Run(1);
		Assert.True(dozer.transform.position.x < -0.9f);
		Assert.Equal(new[] { "AttackHit" }, player.got);
		Assert.True(player.GetComponent<Rigidbody>().velocity.x < -50);
		for (int i = 0; i < 3; i++)
		{
			Assert.False(dozer.IsDead);
			// Each hit is checked to leave the dozer alive before it, so exactly the third kills
			// it.
			weakSpot.SendMessage("AttackHit", 30);
		}
		Assert.True(dozer.IsDead);
		Engine.Run(1.5f);
		// 1.5 seconds after death the dozer still exists; one second later it has been destroyed
		// and the parts' copies remain.
		Assert.False(dozer == null);
		Engine.Run(1);
		Assert.True(dozer == null);
		Assert.True(GameObject.Find("Part1(Clone)").transform.Find("GacyGangBurning").gameObject.activeSelf);
		Assert.True(GameObject.Find("Part0(Clone)").GetComponent<FlickerTest>().enabled);
	}
}
