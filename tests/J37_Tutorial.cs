/*
 * One test checks the tutorial crane, which starts inactive like its button; both are listed in
 * CheckIfTutorial's Tutorials on a tutorial level. After Up and Barrel the crane is active, but it
 * stays at x=10 while no one stands on the button. With the player on the button, the crane ends
 * between x=3.8 and 4.01 and its animator gets open. An Open message then clears up and leaves a
 * FireBarrel clone exactly at the crane's position.
 */
using UnityEngine;
using Xunit;

public class J37_Tutorial : TestBase
{
	[Fact]
	public void J37_CraneCarriesTheBarrelWhileTheButtonIsHeldAndDropsAFireBarrel()
	{
		GameObject button = null, crane = null;
		Engine.Build(() =>
		{
			button = Trigger("Button", Vector3.zero, typeof(Animator), typeof(AudioSource), typeof(TutorialButton));
			crane = Put("Crane", new Vector3(10, 5, 0), null, "Untagged", typeof(Animator), typeof(AudioSource), typeof(CraneLogic));
			CraneLogic logic = crane.GetComponent<CraneLogic>();
			logic.button = button.GetComponent<TutorialButton>();
			logic.farthestXPosition = 6;
			logic.barrelDroppingMinimumXPosition = 3;
			logic.speed = 6;
			logic.fireBarrelPrefab = Prefab("FireBarrel", typeof(Animator), typeof(FireBarrelScript));
			logic.barrelSprite = Make("Held");
			logic.barrelSprite.transform.SetParent(crane.transform, false);
			logic.barrelSprite.SetActive(false);
			button.SetActive(false);
			crane.SetActive(false);
			CheckIfTutorial check = Make("Tutorial", typeof(CheckIfTutorial)).GetComponent<CheckIfTutorial>();
			check.IsTutorialLevel = true;
			check.Tutorials = new[] { button, crane };
		});
		// The player is made after the Build at z=5, outside the button's unit box at the origin.
		Heard player = Body("Player", "Player", new Vector3(0, 0, 5), typeof(Heard)).GetComponent<Heard>();

		Engine.Step(2);
		crane.SendMessage("Up");
		crane.SendMessage("Barrel");
		Engine.Run(0.5f);
		Assert.True(crane.activeSelf);
		// The crane must not move while the button is not held.
		Assert.Equal(10f, crane.transform.position.x, 3);

		player.transform.position = button.transform.position;
		Engine.Run(1.5f);
		Assert.True(button.GetComponent<TutorialButton>().down);
		Assert.InRange(crane.transform.position.x, 3.8f, 4.01f);
		Assert.Contains("open", crane.GetComponent<Animator>().triggers);

		crane.SendMessage("Open");
		Assert.False(crane.GetComponent<CraneLogic>().up);
		Assert.True(crane.transform.position == GameObject.Find("FireBarrel(Clone)").transform.position);
	}
}
