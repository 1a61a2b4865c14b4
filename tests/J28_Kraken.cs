using UnityEngine;
using Xunit;

public class J28_Kraken : CrowdLevelTest
{
	/// <summary>The dock kraken's set: the kraken, the dock it wrecks, and the reveal trigger that wakes it.</summary>
	class Set
	{
		public KrakenLogic kraken;
		public GameObject dock, mess;
		public KrakanReveal second;
	}

	/// <summary>
	/// The kraken (its box 10 wide) at the given place and, at the start on the player's way, the
	/// foreshadowing trigger, which raises the music, and the first reveal trigger, which arms the
	/// second one, reveal units further along x. Its level end goes to the armory.
	/// </summary>
	static Set Kraken(Vector3 start, Vector3 at, float reveal, GameObject armory)
	{
		Set set = new Set();
		GameObject k = Put("Kraken", at, null, "Untagged", typeof(Animator), typeof(AudioSource), typeof(BoxCollider), typeof(KrakenLogic));
		k.GetComponent<BoxCollider>().size = new Vector3(10, 1, 2);
		KrakenLogic kraken = set.kraken = k.GetComponent<KrakenLogic>();
		kraken.buttonSwattingTent = kraken.closeBGTent = kraken.farFGTent = Put("Tentacle", k.transform.position, k.transform, "Untagged", typeof(Animator)).GetComponent<Animator>();
		kraken.aS = k.GetComponent<AudioSource>();
		kraken.released = new AudioClip();
		kraken.hurt = new AudioClip();
		kraken.deathSplash = new AudioClip();
		kraken.amory = armory;

		GameObject peek = Trigger("Forshadow", start, typeof(AudioSource), typeof(Animator), typeof(KrackenForshaddowing));
		peek.GetComponent<KrackenForshaddowing>().anim = peek.GetComponent<Animator>();
		peek.GetComponent<KrackenForshaddowing>().triggerName = "peek";
		peek.GetComponent<KrackenForshaddowing>().musicUpper = true;
		set.dock = Put("Dock", at);
		set.mess = Put("Wreck", at);
		set.mess.SetActive(false);
		KrakanReveal second = set.second = Trigger("Reveal", start + new Vector3(reveal, 0, 0), typeof(KrakanReveal)).GetComponent<KrakanReveal>();
		second.gameObject.SetActive(false);
		second.kraken = kraken;
		second.originalDock = set.dock;
		second.replacementMess = set.mess;
		KrakanReveal first = Trigger("Reveal", start, typeof(KrakanReveal)).GetComponent<KrakanReveal>();
		first.isFirstTrigger = true;
		first.revealRevealColider = second.gameObject;
		return set;
	}

	/// <summary>Drops three propane tanks on the kraken, each while it idles (IdleCycle is its idle animation's event).</summary>
	static void DropTanks(KrakenLogic kraken)
	{
		for (int i = 0; i < 3; i++)
		{
			kraken.SendMessage("IdleCycle");
			Put("Tank", kraken.transform.position + new Vector3(-3 + 3 * i, 1.2f, 0), null, "Propane Tank", typeof(BoxCollider), typeof(Rigidbody));
			Engine.Run(0.3f);
		}
		Assert.Equal(new[] { "BurstOut", "hurt", "hurt", "dead" }, kraken.GetComponent<Animator>().triggers);
		Assert.Equal(2, kraken.aS.oneShots.FindAll(clip => clip == kraken.hurt).Count);
	}

	[Fact]
	public void J28_KrakenBurstsOutAndDiesToThreeTanksThenTheLevelEnds()
	{
		GameObject player = null;
		Heard music = null, armory = null;
		Set set = null;
		Engine.Build(() =>
		{
			Menu();
			music = Make("MusicBox", typeof(Heard)).GetComponent<Heard>();
			armory = Make("ArmoryInstance", typeof(Heard)).GetComponent<Heard>();
			player = Body("Player", "Player", Vector3.zero);
			set = Kraken(Vector3.zero, new Vector3(30, 0, 0), 10, armory.gameObject);
		});
		KrakenLogic kraken = set.kraken;
		Engine.Step(2);
		Assert.Equal(new[] { "_Escalate" }, music.got);
		Assert.True(set.second.gameObject.activeSelf);
		player.transform.position = new Vector3(10, 0, 0);
		Engine.Step(2);
		Assert.True(set.mess.activeSelf);
		Assert.False(set.dock.activeSelf);
		Assert.Equal("BurstOut", kraken.GetComponent<Animator>().triggers[0]);
		Assert.Equal(2, music.got.Count);

		DropTanks(kraken);
		Engine.Run(0.5f);
		Assert.Contains(kraken.deathSplash, kraken.aS.oneShots);
		Assert.Empty(armory.got);
		Engine.Run(1.5f);
		Assert.Equal(new[] { "publicLevelEnder" }, armory.got);
	}

	/// <summary>
	/// The same in the host's level 1-1, with its own music box, armory and camera: the kraken
	/// finds its ScreenShake on the object tagged "Cameraman", as the game looks for it.
	/// </summary>
	[Fact]
	public void J28_InTheHostsLevelTheKrakenRaisesTheMusicAndItsDeathEndsTheLevel()
	{
		Load(Level);
		MusicBox music = Get<MusicBox>("MusicBox");
		ArmoryAnimationControlScript armory = Get<ArmoryAnimationControlScript>("ArmoryInstance");
		Vector3 start = CrowdManager.currentLeader1.position;
		Set set = null;
		// Off the crowd's way, beside the street.
		Engine.Build(() => set = Kraken(start, start + new Vector3(-6, -0.5f, -7), 3, armory.gameObject));
		KrakenLogic kraken = set.kraken;
		Engine.Step(2);
		Assert.Equal(1, music.currentTrack);
		Assert.True(set.second.gameObject.activeSelf);

		// The leader walks into the second trigger: the kraken bursts out and the music rises again.
		Walk(1f, 0.6f);
		Assert.True(set.mess.activeSelf);
		Assert.Equal("BurstOut", kraken.GetComponent<Animator>().triggers[0]);
		Assert.Equal(2, music.currentTrack);
		Assert.Contains(kraken.released, kraken.aS.oneShots);

		DropTanks(kraken);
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
