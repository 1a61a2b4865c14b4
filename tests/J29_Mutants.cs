/*
 * Tests the chain from a toxic barrel to a mutant. A brick fired at the barrel makes it leak. One
 * second later it sprays mutagen, which reaches a cop at x -4 and turns it into a prefab mutant of
 * the riot cop type. The test checks that the mutant stays put while transforming and that a cop
 * head then appears. One hit then kills it, making its collider a trigger and removing its
 * rigidbody.
 */
using UnityEngine;
using Xunit;

public class J29_Mutants : TestBase
{
	[Fact]
	public void J29_ShotBarrelSpraysMutagenThatTurnsACopIntoAMutantWhichDiesToHits()
	{
		ToxicBarrelScript barrel = null;
		Engine.Build(() =>
		{
			Menu();
			// The player is placed 30 units away, out of the barrel's and the mutant's reach.
			Put("Player", new Vector3(-30, 0.5f, 0), null, "Player");
			GameObject b = Put("ToxicBarrel", new Vector3(0, 0.5f, 0), null, "Untagged", typeof(SpriteRenderer), typeof(Animator), typeof(Rigidbody), typeof(BoxCollider), typeof(ToxicBarrelScript));
			b.GetComponent<Rigidbody>().isKinematic = true;
			// The flicker starts disabled, so the barrel can switch it on itself.
			b.AddComponent<FlickerTest>().enabled = false;
			barrel = b.GetComponent<ToxicBarrelScript>();
			// The barrel explodes one second after it starts leaking, so the cop is still there at
			// 0.5 seconds and gone by 1.5.
			barrel.secondsTillExplode = 1;
			barrel.Mutagen = Prefab("Mutagen", typeof(Rigidbody), typeof(BoxCollider));
			barrel.Mutagen.GetComponent<BoxCollider>().isTrigger = true;
			// Each mutagen blob is a small 0.5 trigger cube, so it can pass into the cop's
			// collider.
			barrel.Mutagen.GetComponent<BoxCollider>().size = Vector3.one * 0.5f;
			barrel.TopDamagePiece = Prefab("Lid", typeof(Rigidbody));
			barrel.BigExplosion = Prefab("Explosion");
			barrel._particleSystem = Put("Splash", b.transform.position, b.transform, "Untagged", typeof(ParticleSystem)).GetComponent<ParticleSystem>();
			barrel.TopMutagenProjectileSpawnPoint = Put("Top", new Vector3(0, 2, 0), b.transform).transform;
			barrel.LeftMutagenProjectileSpawnPoint = Put("Left", new Vector3(-1, 0.5f, 0), b.transform).transform;
			barrel.RightMutagenProjectileSpawnPoint = Put("Right", new Vector3(1, 0.5f, 0), b.transform).transform;

			GameObject mutant = Make("Mutant", typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(CapsuleCollider), typeof(SpriteRenderer), typeof(MutantAI));
			MutantAI ai = mutant.GetComponent<MutantAI>();
			ai.Health = 10;
			ai.DistanceThreshold = 6;
			ai.AudioClips = new AudioClip[10];
			ai.OtherAudioSource = Put("Moan", Vector3.zero, mutant.transform);
			ai.OtherAudioSource.SetActive(false);
			ai.RiotCopHead = Prefab("Cop Head", typeof(Rigidbody));
			// The configured mutant becomes the prefab that the cop's TurnIntoMutantScript spawns.
			Engine.Prefab(mutant);
			TurnIntoMutantScript cop = Body("Cop", "enemy", new Vector3(-4, 0.5f, 0)).AddComponent<TurnIntoMutantScript>();
			cop.MutantToTransform = mutant;
			cop.MutantTypeString = "RiotCopTransformation";
		});
		// The brick starts at x 2 moving at -10 with no gravity, so it reaches the barrel at x 0
		// well within the first half second.
		GameObject shot = Put("Brick", new Vector3(2, 0.5f, 0), null, "player_projectile", typeof(BoxCollider), typeof(Rigidbody));
		shot.GetComponent<Rigidbody>().useGravity = false;
		shot.GetComponent<Rigidbody>().velocity = new Vector3(-10, 0, 0);
		Engine.Run(0.5f);
		Assert.Contains("IsLeaking", barrel.anim.triggers);
		Assert.NotNull(GameObject.Find("Cop"));

		Engine.Run(1);
		Assert.Null(GameObject.Find("Cop"));
		MutantAI turned = Object.FindObjectOfType<MutantAI>();
		Assert.Equal("RiotCopTransformation", turned.MutantType);
		Assert.Contains("RiotCopTransformation", turned.GetComponent<Animator>().triggers);
		Vector3 at = turned.transform.position;
		// For 1.3 seconds the mutant keeps its position while it transforms; 0.4 seconds later the
		// cop head prefab has been spawned.
		Engine.Run(1.3f);
		Assert.Equal(at, turned.transform.position); // it stays put while it transforms
		Engine.Run(0.4f);
		Assert.NotNull(GameObject.Find("Cop Head(Clone)"));

		// 30 is more than the mutant's health of 10, so it dies within two steps.
		turned.SendMessage("AttackHit", 30);
		Engine.Step(2);
		Assert.Contains("Death", turned.GetComponent<Animator>().triggers);
		Assert.True(turned.GetComponent<CapsuleCollider>().isTrigger);
		Assert.Null(turned.GetComponent<Rigidbody>());
	}
}
