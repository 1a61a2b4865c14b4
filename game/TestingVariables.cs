using UnityEngine;

/// <summary>
/// Settings for testing a level on its own, on the object named "StandAloneTestingObjects":
/// MenuLogic reads them when the level starts without the title screen.
/// </summary>
public class TestingVariables : MonoBehaviour
{
	public int NumberOfPlayers = 1;
	public bool PlayMusic = true;
	public bool PlaySFX = true;
}
