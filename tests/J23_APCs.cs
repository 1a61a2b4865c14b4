/*
 * Builds an APC and an AC unit by hand. The APC starts at x 40 with its stop at x 10, and must
 * cover about twenty units in four seconds and release three pooled cops. A 2500-damage hit must
 * then blow it apart with a sound, a camera shake and loose wheels. The AC unit must show its
 * first damage sprite and lose its airflow after one rubber bullet, and reach its last sprite,
 * with duct and catcher off, after eight.
 */
using UnityEngine;
using Xunit;

public class J23_APCs : LevelTest
{
	/// <summary>
	/// Adds a kinematic wheel under the APC, joined by a spring to the given body, and returns its
	/// animator for the APC's wheel fields.
	/// </summary>
	static tk2dSpriteAnimator Wheel(GameObject apc, float x, Rigidbody body)
	{
		GameObject wheel = Put("Wheel", new Vector3(x, 0.5f), apc.transform, "Untagged", typeof(tk2dSpriteAnimator), typeof(Rigidbody), typeof(SphereCollider), typeof(Damageable), typeof(SpringJoint));
		wheel.GetComponent<Rigidbody>().isKinematic = true;
		wheel.GetComponent<SpringJoint>().connectedBody = body;
		return wheel.GetComponent<tk2dSpriteAnimator>();
	}

	[Fact]
	public void J23_APCDrivesToItsStopDropsItsCopsAndBlowsApart()
	{
		APC apc = null;
		Engine.Build(() =>
		{
			Level();
			Pool("Bad Guys", SmartCop(0f), 3);
			GameObject van = Solid("APC", new Vector3(40f, 1f), Bad, "Untagged", typeof(AudioSource), typeof(Damageable), typeof(APC));
			van.GetComponent<BoxCollider>().size = new Vector3(4f, 2f, 2f);
			apc = van.GetComponent<APC>();
			apc.body = Part<tk2dSpriteAnimator>(van);
			apc.frontWheel = Wheel(van, 38.8f, van.GetComponent<Rigidbody>());
			apc.rearWheel = Wheel(van, 41.2f, van.GetComponent<Rigidbody>());
			apc._audio = van.GetComponent<AudioSource>();
			apc._speedMultiplier = 1f;
			apc.explodeSound = new AudioClip();
			apc.badGuys = new GameObject[3];
			apc.target = Put("Stop", new Vector3(10f, 0f)).transform;
		});

		Engine.Run(4f);
		Assert.InRange(apc.transform.position.x, 18f, 22f);
		Assert.Equal(3, Object.FindObjectsOfType<SmartCopBehavior>().Length);

		apc.SendMessage("AttackHit", 2500f);
		Engine.Step();
		Assert.True(apc.dead);
		Assert.Contains(apc.explodeSound, apc._audio.oneShots);
		Assert.True(Camera.main.GetComponent<shaker>().currentOffset > 0f);
		Assert.Null(apc.frontWheel.transform.parent);
		Assert.NotNull(apc.rearWheel.GetComponent<DestructedWheel>());
	}

	[Fact]
	public void J23_ACUnitBreaksInStagesUnderRubberBullets()
	{
		ACLogic ac = null;
		Engine.Build(() =>
		{
			GameObject unit = Put("ACUnit", new Vector3(0f, 3f), null, "Untagged", typeof(SpriteRenderer), typeof(AudioSource), typeof(ACLogic));
			ac = unit.GetComponent<ACLogic>();
			ac.hitPoints = 8;
			ac.damagedSprites = new[] { new Sprite(), new Sprite(), new Sprite() };
			ac.bulletCatcher = Trigger("BulletCatcher", new Vector3(0f, 3f), typeof(ACDistructor));
			ac.bulletCatcher.transform.parent = unit.transform;
			Fill(ac);
		});
		for (int i = 0; i < 8; i++)
		{
			// Each bullet is a bare object named like a spawned rubber bullet clone, placed inside
			// the catcher; two steps per bullet let each hit count before the next.
			Put("RiotRubberBullet(Clone)", new Vector3(0f, 3f), null, "Untagged", typeof(Rigidbody), typeof(BoxCollider));
			Engine.Step(2);
			if (i == 0)
			{
				Assert.False(ac.airFlow.activeSelf);
				Assert.Same(ac.damagedSprites[0], ac.GetComponent<SpriteRenderer>().sprite);
			}
		}
		Assert.False(ac.duct.activeSelf);
		Assert.False(ac.bulletCatcher.activeSelf);
		Assert.Same(ac.damagedSprites[2], ac.GetComponent<SpriteRenderer>().sprite);
	}
}
