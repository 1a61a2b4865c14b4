/*
 * Tests the boardroom boss from reveal to results. The player stands on the Boss Activate trigger,
 * which reveals the boss and raises the barrier. The two hands appear within about four seconds
 * and share a single path of ten nodes. The test checks that a player projectile takes 5 off a
 * hand and that killing the first hand sends nothing to AreaLiberated. Killing the second hand
 * must send "BeginVictory", switch the music to the victory theme, and then send "ShowResults".
 */
using UnityEngine;
using Xunit;

public class J32_Boardroom : TestBase
{
	[Fact]
	public void J32_RevealedBossLosesBothHandsThenSinksAndTheResultsShow()
	{
		BoardroomBossScript boss = null;
		HandAI[] hands = new HandAI[2];
		GameObject barrier = null;
		Heard liberated = null;
		Engine.Build(() =>
		{
			// A single-player game.
			Menu().numPlayers = 1;
			Body("Player", "Player", new Vector3(20, 0, 0));
			Put("Flag", new Vector3(20, 0, 0), null, "LeaderFlag");
			Make("boardroom_boss_background", typeof(Animator));
			Make("boardroom_boss_base_OFF", typeof(AudioSource));
			Put("DefeatNode", new Vector3(32, 5, 0));
			Put("DefeatNode (1)", new Vector3(32, 5, 0));
			GameObject body = Put("Boss_Body", new Vector3(30, 5, 0), null, "Untagged", typeof(Animator), typeof(AudioSource), typeof(BoardroomBossScript));
			boss = body.GetComponent<BoardroomBossScript>();
			boss.IntroClip = new AnimationClip();
			// One object stands in for the smoke, both sound objects and the top menu, since the
			// test only needs them to exist.
			boss.SmokeParticle = boss.IntroSFXObject = boss.DeathSFXObject = boss.UITopMenu = Make("Smoke And Sounds");
			// AreaLiberated carries Heard so the test can read which messages it got, in order.
			liberated = Make("AreaLiberated", typeof(Heard)).GetComponent<Heard>();
			boss.AreaLiberated = liberated.gameObject;
			boss.BigExplosion = Prefab("Explosion");
			boss.ExplosionSpawnPoint = body.transform;
			boss.backgroundRenderer = body.AddComponent<SpriteRenderer>();
			boss.BGMsource = body.GetComponent<AudioSource>();
			boss.VictoryTheme = new AudioClip();
			GameObject[] nodes = new GameObject[10];
			for (int i = 0; i < 10; i++)
				nodes[i] = Put("Node", new Vector3(26 + i, 5, 0));
			for (int i = 0; i < 2; i++)
			{
				hands[i] = Put("Hand", new Vector3(28 + 2 * i, 5, 0), null, "Untagged", typeof(Animator), typeof(AudioSource), typeof(AudioLowPassFilter), typeof(BoxCollider), typeof(Rigidbody), typeof(SpriteRenderer), typeof(FlashWhite), typeof(HandAI)).GetComponent<HandAI>();
				hands[i].GetComponent<Rigidbody>().isKinematic = true;
				hands[i].GetComponent<FlashWhite>().additionalRenderers = new Renderer[0];
				Put("Laser Hit", hands[i].transform.position, Put("Laser", hands[i].transform.position, hands[i].transform).transform);
				// Both tells are the same object.
				hands[i].BoardRoomTargetTell = hands[i].LaserTell = Make("Tell");
				hands[i].BossRoom = body;
				hands[i].Nodes = hands[i].LaserPathNodes = nodes;
				hands[i].OffScreenNode = Make("Off Screen").transform;
				hands[i].MetalGibs = new[] { Prefab("Gib", typeof(Rigidbody)) };
				hands[i].Explosion = boss.BigExplosion;
				hands[i].explosion = Prefab("Hit");
				hands[i].Health = 10;
			}
			hands[0].otherHand = hands[1];
			// Each hand points at the other.
			hands[1].otherHand = hands[0];
			boss.Hand1 = hands[0].gameObject;
			boss.Hand2 = hands[1].gameObject;
			GameObject trigger = Trigger("Boss Activate", new Vector3(20, 0, 0), typeof(AudioSource), typeof(BossActivate));
			trigger.GetComponent<BossActivate>().audioclips = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
			barrier = trigger.GetComponent<BossActivate>().Barrier = Make("Barrier");
		});
		Engine.Step(2);
		Assert.True(boss.IsRevealed);
		Assert.True(barrier.activeSelf);
		Assert.False(boss.Hand1.activeSelf);
		// The hands are hidden at reveal and both active after 4.1 seconds.
		Engine.Run(4.1f);
		Assert.True(boss.Hand1.activeSelf && boss.Hand2.activeSelf);

		// A player projectile that reaches a hand takes 5 off it.
		GameObject brick = Put("Brick", hands[0].transform.position, null, "player_projectile", typeof(BoxCollider), typeof(Rigidbody));
		brick.GetComponent<Rigidbody>().isKinematic = true;
		brick.GetComponent<BoxCollider>().isTrigger = true;
		Engine.Step();
		// The brick is switched off after one step so it cannot hit the hand a second time; health
		// 10 becomes 5.
		brick.SetActive(false);
		Assert.Equal(5, hands[0].Health);
		Engine.Run(1.2f);

		boss.Hand1.SendMessage("AttackHit", 30);
		Engine.Run(1.2f);
		Assert.False(boss.Hand1.activeSelf);
		// One dead hand must not start the victory.
		Assert.Empty(liberated.got);
		boss.Hand2.SendMessage("AttackHit", 30);
		Engine.Run(1);
		Assert.False(boss.Hand2.activeSelf);
		Assert.Equal(new[] { "BeginVictory" }, liberated.got);
		// 2.7 seconds after "BeginVictory" the music source holds the victory theme, and 3.5
		// seconds later "ShowResults" follows.
		Engine.Run(2.7f);
		Assert.Same(boss.VictoryTheme, boss.BGMsource.clip);
		Engine.Run(3.5f);
		Assert.Equal(new[] { "BeginVictory", "ShowResults" }, liberated.got);
	}
}
