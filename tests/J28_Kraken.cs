using UnityEngine;
using Xunit;

public class J28_Kraken : CrowdLevelTest
{
	/// <summary>
	/// In the host's level 1-1, with its own music box, armory and camera (the kraken finds its
	/// ScreenShake on the object tagged "Cameraman"): the foreshadowing trigger raises the music and
	/// arms the reveal; the reveal wrecks the dock and the kraken bursts out; three propane tanks,
	/// each dropped while it idles, kill it, and its death ends the level.
	/// </summary>
	[Fact]
	public void J28_KrakenBurstsOutAndDiesToThreeTanksThenTheLevelEnds()
	{
		Load(Level);
		MusicBox music = Get<MusicBox>("MusicBox");
		ArmoryAnimationControlScript armory = Get<ArmoryAnimationControlScript>("ArmoryInstance");
		Vector3 start = CrowdManager.currentLeader1.position, at = start + new Vector3(-6, -0.5f, -7); // beside the street
		KrakenLogic kraken = null;
		GameObject dock = null, mess = null;
		KrakanReveal second = null;
		Engine.Build(() =>
		{
			GameObject k = Put("Kraken", at, null, "Untagged", typeof(Animator), typeof(AudioSource), typeof(BoxCollider), typeof(KrakenLogic));
			k.GetComponent<BoxCollider>().size = new Vector3(10, 1, 2);
			kraken = k.GetComponent<KrakenLogic>();
			kraken.buttonSwattingTent = kraken.closeBGTent = kraken.farFGTent = Put("Tentacle", at, k.transform, "Untagged", typeof(Animator)).GetComponent<Animator>();
			kraken.aS = k.GetComponent<AudioSource>();
			kraken.released = new AudioClip();
			kraken.hurt = new AudioClip();
			kraken.deathSplash = new AudioClip();
			kraken.amory = armory.gameObject;

			GameObject peek = Trigger("Forshadow", start, typeof(AudioSource), typeof(Animator), typeof(KrackenForshaddowing));
			peek.GetComponent<KrackenForshaddowing>().anim = peek.GetComponent<Animator>();
			peek.GetComponent<KrackenForshaddowing>().triggerName = "peek";
			peek.GetComponent<KrackenForshaddowing>().musicUpper = true;
			dock = Put("Dock", at);
			mess = Put("Wreck", at);
			mess.SetActive(false);
			second = Trigger("Reveal", start + new Vector3(3, 0, 0), typeof(KrakanReveal)).GetComponent<KrakanReveal>();
			second.gameObject.SetActive(false);
			second.kraken = kraken;
			second.originalDock = dock;
			second.replacementMess = mess;
			KrakanReveal first = Trigger("Reveal", start, typeof(KrakanReveal)).GetComponent<KrakanReveal>();
			first.isFirstTrigger = true;
			first.revealRevealColider = second.gameObject;
		});
		Engine.Step(2);
		Assert.Equal(1, music.currentTrack);
		Assert.True(second.gameObject.activeSelf);

		// The leader walks into the second trigger: the kraken bursts out and the music rises again.
		Walk(1f, 0.6f);
		Assert.True(mess.activeSelf);
		Assert.False(dock.activeSelf);
		Assert.Equal("BurstOut", kraken.GetComponent<Animator>().triggers[0]);
		Assert.Equal(2, music.currentTrack);
		Assert.Contains(kraken.released, kraken.aS.oneShots);

		// The tanks count only while it idles (IdleCycle is its idle animation's event).
		for (int i = 0; i < 3; i++)
		{
			kraken.SendMessage("IdleCycle");
			Put("Tank", at + new Vector3(-3 + 3 * i, 1.2f, 0), null, "Propane Tank", typeof(BoxCollider), typeof(Rigidbody));
			Engine.Run(0.3f);
		}
		Assert.Equal(new[] { "BurstOut", "hurt", "hurt", "dead" }, kraken.GetComponent<Animator>().triggers);
		Assert.Equal(2, kraken.aS.oneShots.FindAll(clip => clip == kraken.hurt).Count);
		Engine.Run(0.5f);
		Assert.Contains(kraken.deathSplash, kraken.aS.oneShots);
		Assert.False(armory.IsLevelDone);
		Engine.Run(1.5f);
		Assert.True(armory.IsLevelDone);
		Assert.True(GameObject.Find("AreaLiberated").activeSelf);
	}

	[Fact]
	public void J28_TentacleHitsHurtTheDockKrakenOnlyOutsideItsAttacksAndItSinksWhenDead()
	{
		KrakenAI kraken = null;
		TentacleCollider tentacle = null;
		Engine.Build(() =>
		{
			Menu();
			GameObject k = Make("Kraken", typeof(Animator), typeof(KrakenAI));
			kraken = k.GetComponent<KrakenAI>();
			kraken.Health = 10;
			kraken.EyeAnim = kraken.GetComponent<Animator>();
			kraken.splashLogic = Put("Splashes", Vector3.zero, k.transform, "Untagged", typeof(SpriteRenderer), typeof(SplashLogic)).GetComponent<SplashLogic>();
			kraken.splashLogic.Splashes = new[] { kraken.splashLogic.GetComponent<SpriteRenderer>() };
			kraken.splashLogic.WaveFrequency = 0.5f;
			kraken.TentacleObject01 = kraken.TentacleObject02 = Put("Tentacle", Vector3.zero, k.transform, "Untagged", typeof(SpriteRenderer), typeof(AudioSource), typeof(TentacleCollider));
			kraken.Tentacle01 = kraken.Tentacle02 = tentacle = kraken.TentacleObject01.GetComponent<TentacleCollider>();
			tentacle.Kraken = kraken;
			tentacle.HitSprite = tentacle.GetComponent<SpriteRenderer>();
		});
		Engine.Step(1);
		tentacle.SendMessage("AttackHit", 30);
		Assert.Equal(10, kraken.Health);
		kraken.SendMessage("TurnOffTentacleCollider");
		tentacle.SendMessage("AttackHit", 30);
		Assert.Equal(5, kraken.Health);
		tentacle.SendMessage("AttackHit", 30);
		Assert.True(kraken.IsDead);
		Assert.False(tentacle.gameObject.activeSelf);
		Engine.Run(1);
		Assert.True(kraken.transform.position.y < -9.5f);
		Assert.True(kraken.EyeAnim.GetBool("IsHurt"));
	}
}
