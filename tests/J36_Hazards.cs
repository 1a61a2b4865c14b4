using UnityEngine;
using Xunit;

public class J36_Hazards : TestBase
{
	[Fact]
	public void J36_PropaneTankHitByAThrowBurnsThenBlastsWhatIsNear()
	{
		LevelBits.Camera();
		GameObject tank = Make("Tank", typeof(AudioSource), typeof(SpriteRenderer), typeof(BoxCollider), typeof(DamageAndRepel), typeof(PropaneTankScript));
		PropaneTankScript propane = tank.GetComponent<PropaneTankScript>();
		propane.Health = 5;
		propane.burningCountdown = 1;
		propane.Fire = Make("Fire");
		propane.Fire.SetActive(false);
		propane.BigExplosion = LevelBits.Prefab("Boom");
		propane.DestroyedParts = new[] { LevelBits.Prefab("Top", typeof(Rigidbody)), LevelBits.Prefab("Bottom", typeof(Rigidbody)) };
		propane.SFXClips = new[] { new AudioClip() };
		propane.damageAndRepel = tank.GetComponent<DamageAndRepel>();
		propane.damageAndRepel.worstDamageAmount = 20;
		propane.damageAndRepel.blastRadius = 3;
		Hits near = LevelBits.Body("Player", new Vector3(0, 0, 2));
		Hits far = LevelBits.Body("follower1", new Vector3(0, 0, 6));
		GameObject brick = Make("Brick", typeof(BoxCollider), typeof(Rigidbody));
		brick.tag = "player_projectile";
		brick.transform.position = new Vector3(-3, 0, 0);
		brick.GetComponent<Rigidbody>().useGravity = false;
		brick.GetComponent<Rigidbody>().velocity = new Vector3(10, 0, 0);

		Engine.Run(0.5f);
		Assert.True(propane.Fire.activeSelf);
		Assert.Empty(near.taken);
		Engine.Run(0.8f);
		Assert.Equal(new[] { 10f }, near.taken);
		Assert.Empty(far.taken);
		Assert.NotNull(GameObject.Find("Top(Clone)"));
		Engine.Run(1.5f);
		Assert.Null(GameObject.Find("Tank"));
	}
}
