/*
 * One test checks a rat whose BehaviorTree runs HearsTarget and then FleeTarget: it stays still
 * until a layer-9 runner comes within its 4-unit hearing radius, then runs ahead of it.
 */
using BehaviorDesigner.Runtime;
using UnityEngine;
using Xunit;

public class J38_Critters : TestBase
{
	/// <summary>
	/// Unlike TestBase.Body, this adds a Rigidbody without gravity to an existing object and sets
	/// its position and velocity.
	/// </summary>
	static Rigidbody Body(GameObject go, Vector3 at, Vector3 velocity)
	{
		Rigidbody body = go.AddComponent<Rigidbody>();
		body.useGravity = false;
		body.velocity = velocity;
		go.transform.position = at;
		return body;
	}

	[Fact]
	public void J38_ACritterThatHearsARunnerFleesFromIt()
	{
		GameObject critter = Make("Rat", typeof(tk2dSpriteAnimator), typeof(BehaviorTree));
		Rigidbody rat = Body(critter, Vector3.zero, Vector3.zero);
		HearsTarget hears = new HearsTarget();
		hears.hearingRadius = 4;
		hears.detectSpeed = 1;
		hears.enemyMask = 1 << 9;
		FleeTarget flee = new FleeTarget();
		flee.fleeAnimationName = "run";
		flee.maxSpeed = 5;
		critter.GetComponent<BehaviorTree>().tasks.AddRange(new BehaviorDesigner.Runtime.Tasks.Task[] { hears, flee });
		GameObject runner = Make("Follower", typeof(BoxCollider));
		runner.layer = 9;
		Body(runner, new Vector3(-8, 0, 0), new Vector3(3, 0, 0));

		// The runner starts at x=-8 and moves +3 a second, so at 0.5 s it is at -6.5, still beyond
		// 4 units, and by 1.5 s it is at -3.5, inside that range.
		Engine.Run(0.5f);
		Assert.Equal(Vector3.zero, rat.velocity);
		Engine.Run(1f);
		Assert.True(rat.velocity.x > 3);
		Assert.Equal(1f, critter.transform.localScale.x);
		Engine.Run(2f);
		Assert.Null(flee.target.Value);
		Assert.True(critter.transform.position.x - runner.transform.position.x > 5);
	}
}
