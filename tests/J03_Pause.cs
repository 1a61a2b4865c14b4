/*
 * Checks pausing inside a level: a pause press shows the panel and sets time scale to zero, so
 * stick input leaves the leader where it was. A second pause press or a Punch press hides the
 * panel and restores time scale one.
 */
using UnityEngine;
using Xunit;

public class J03_Pause : HostTest
{
	[Fact]
	public void J03_PauseInALevelFreezesTimeAndShowsThePanel_PauseOrBackResumes()
	{
		MenuLogic menu = BootToLevelOne();
		Transform leader = CrowdManager.currentLeader1;

		InputDevice.Press("pause");
		Engine.Step();
		Assert.True(Shown("PausePanel"));
		Assert.Equal(0f, Time.timeScale);
		// Frozen: the stick moves nobody while paused.
		float x = leader.position.x;
		InputDevice.SetAxis("Horizontal", 1f);
		Engine.Step(30);
		InputDevice.SetAxis("Horizontal", 0f);
		Assert.Equal(x, leader.position.x);

		InputDevice.Press("pause");
		Engine.Step();
		Assert.False(Shown("PausePanel"));
		Assert.Equal(1f, Time.timeScale);

		// Back (Punch) from the pause panel resumes as well.
		InputDevice.Press("pause");
		Engine.Step();
		// isPaused is checked first so the Punch press below is known to act on an open pause
		// panel.
		Assert.True(menu.isPaused);
		InputDevice.Press("Punch");
		Engine.Step();
		Assert.False(Shown("PausePanel"));
		Assert.Equal(1f, Time.timeScale);
		Assert.False(menu.isPaused);
	}
}
