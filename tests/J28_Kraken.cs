using UnityEngine;
using Xunit;

public class J28_Kraken : TestBase
{
	[Fact]
	public void J28_KrakenBurstsOutAndDiesToThreeTanksThenTheLevelEnds()
	{
		KrakenLogic kraken = null;
		GameObject player = null, dock = null, mess = null;
		Heard music = null, armory = null;
		KrakanReveal second = null;
		Engine.Build(() =>
		{
			Menu();
			music = Make("MusicBox", typeof(Heard)).GetComponent<Heard>();
			armory = Make("ArmoryInstance", typeof(Heard)).GetComponent<Heard>();
			player = Body("Player", "Player", Vector3.zero);
			GameObject k = Put("Kraken", new Vector3(30, 0, 0), null, "Untagged", typeof(Animator), typeof(AudioSource), typeof(BoxCollider), typeof(KrakenLogic));
			k.GetComponent<BoxCollider>().size = new Vector3(10, 1, 2);
			kraken = k.GetComponent<KrakenLogic>();
			kraken.buttonSwattingTent = kraken.closeBGTent = kraken.farFGTent = Put("Tentacle", k.transform.position, k.transform, "Untagged", typeof(Animator)).GetComponent<Animator>();
			kraken.aS = k.GetComponent<AudioSource>();
			kraken.released = new AudioClip();
			kraken.deathSplash = new AudioClip();
			kraken.amory = armory.gameObject;

			GameObject peek = Trigger("Forshadow", Vector3.zero, typeof(AudioSource), typeof(Animator), typeof(KrackenForshaddowing));
			peek.GetComponent<KrackenForshaddowing>().anim = peek.GetComponent<Animator>();
			peek.GetComponent<KrackenForshaddowing>().triggerName = "peek";
			peek.GetComponent<KrackenForshaddowing>().musicUpper = true;
			dock = Put("Dock", k.transform.position);
			mess = Put("Wreck", k.transform.position);
			mess.SetActive(false);
			second = Trigger("Reveal", new Vector3(10, 0, 0), typeof(KrakanReveal)).GetComponent<KrakanReveal>();
			second.gameObject.SetActive(false);
			second.kraken = kraken;
			second.originalDock = dock;
			second.replacementMess = mess;
			KrakanReveal first = Trigger("Reveal", Vector3.zero, typeof(KrakanReveal)).GetComponent<KrakanReveal>();
			first.isFirstTrigger = true;
			first.revealRevealColider = second.gameObject;
		});
		Engine.Step(2);
		Assert.Equal(new[] { "_Escalate" }, music.got);
		Assert.True(second.gameObject.activeSelf);
		player.transform.position = new Vector3(10, 0, 0);
		Engine.Step(2);
		Assert.True(mess.activeSelf);
		Assert.False(dock.activeSelf);
		Assert.Equal("BurstOut", kraken.GetComponent<Animator>().triggers[0]);
		Assert.Equal(2, music.got.Count);

		// The tanks count only while it idles (IdleCycle is its idle animation's event).
		for (int i = 0; i < 3; i++)
		{
			kraken.SendMessage("IdleCycle");
			Put("Tank", new Vector3(27 + 3 * i, 1.2f, 0), null, "Propane Tank", typeof(BoxCollider), typeof(Rigidbody));
			Engine.Run(0.3f);
		}
		Assert.Equal(new[] { "BurstOut", "hurt", "hurt", "dead" }, kraken.GetComponent<Animator>().triggers);
		Engine.Run(0.5f);
		Assert.Contains(kraken.deathSplash, kraken.aS.oneShots);
		Assert.Empty(armory.got);
		Engine.Run(1.5f);
		Assert.Equal(new[] { "publicLevelEnder" }, armory.got);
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
