/*
 * One test throws a brick into a propane tank with 5 health; the brick is tagged player_projectile
 * and flies from x=-3 at 10 units a second. By 0.5 s the tank's fire is on and no one is hurt. By
 * 1.3 s the Player, 2 units away, has taken one 10-point hit, the follower 6 units away is outside
 * the 3-unit blast radius and unhurt, and a Top clone exists. By 2.8 s the Tank object is gone.
 */
using UnityEngine;
using Xunit;

public class J36_Hazards : TestBase
{
	[Fact]
	public void J36_PropaneTankHitByAThrowBurnsThenBlastsWhatIsNear()
	{
		Menu();
		GameObject tank = Make("Tank", typeof(AudioSource), typeof(SpriteRenderer), typeof(BoxCollider), typeof(DamageAndRepel), typeof(PropaneTankScript));
		PropaneTankScript propane = tank.GetComponent<PropaneTankScript>();
		propane.Health = 5;
		propane.burningCountdown = 1;
		propane.Fire = Make("Fire");
		propane.Fire.SetActive(false);
		propane.BigExplosion = Prefab("Boom");
		propane.DestroyedParts = new[] { Prefab("Top", typeof(Rigidbody)), Prefab("Bottom", typeof(Rigidbody)) };
		propane.SFXClips = new[] { new AudioClip() };
		propane.damageAndRepel = tank.GetComponent<DamageAndRepel>();
		propane.damageAndRepel.worstDamageAmount = 20;
		propane.damageAndRepel.blastRadius = 3;
		Heard near = Body("Player", "Player", new Vector3(0, 0, 2), typeof(Heard)).GetComponent<Heard>();
		Heard far = Body("follower1", "follower1", new Vector3(0, 0, 6), typeof(Heard)).GetComponent<Heard>();
		GameObject brick = Put("Brick", new Vector3(-3, 0, 0), null, "player_projectile", typeof(BoxCollider), typeof(Rigidbody));
		brick.GetComponent<Rigidbody>().useGravity = false;
		brick.GetComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);

		Engine.Run(0.5f);
		Assert.True(propane.Fire.activeSelf);
		Assert.Empty(near.hits);
		Engine.Run(0.8f);
		Assert.Equal(new[] { 10f }, near.hits);
		Assert.Empty(far.hits);
		Assert.NotNull(GameObject.Find("Top(Clone)"));
		Engine.Run(1.5f);
		Assert.Null(GameObject.Find("Tank"));
	}
}
