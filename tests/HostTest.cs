using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>Tests that start the game as the host does: its build list and scene builders.</summary>
public abstract class HostTest : TestBase
{
	/// <summary>Loads scene 0 as the host does and runs frames until the title's first menu is up.</summary>
	protected static MenuLogic Boot()
	{
		Scenes.Register();
		SceneManager.LoadScene(0);
		SceneManager.RunPendingLoad();
		Engine.Step(240);
		MenuLogic menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();
		Assert.True(menu.beginPanel.activeSelf);
		return menu;
	}

	/// <summary>From the title, one player through the overworld's first pan and newspaper into level 1-1, run for a second.</summary>
	protected static MenuLogic BootToLevelOne()
	{
		MenuLogic menu = Boot();
		Click("OnePlayerButton");
		Engine.Step(9 * 60 + 3);
		InputDevice.Press("Use");
		Engine.Step(2);
		Assert.Equal("level 1-1", Scene());
		Engine.Run(1f);
		return menu;
	}

	/// <summary>Clicks the named button as the host's `click` does, then runs a frame.</summary>
	protected static void Click(string name)
	{
		Assert.True(Scenes.Click(name), name);
		Engine.Step();
	}

	/// <summary>True when an active object of that name is in the scene.</summary>
	protected static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	protected static string Scene()
	{
		return SceneManager.GetActiveScene().name;
	}
}
