using UnityEngine;
using Rewired;

/// <summary>
/// The game-over screen: its children are shown once isGameOver is set. After inputDelay real
/// seconds, Jump retries the level and Punch goes back to the overworld, both through the crowd
/// manager's scene transition.
/// </summary>
public class gameOverScreen : MonoBehaviour
{
	public bool isGameOver;
	public float inputDelay = 1f;
	public string quitLevel = "Overworld";
	float shownFor;

	public void Update()
	{
		if (!isGameOver || CrowdManager.transitioning)
			return;
		foreach (Transform child in transform)
			if (!child.gameObject.activeSelf)
				child.gameObject.SetActive(true);
		shownFor += Time.unscaledDeltaTime;
		if (shownFor < inputDelay)
			return;
		Player player = ReInput.players.GetPlayer(0);
		if (player.GetButtonDown("Jump"))
		{
			// Game over slowed time to 0.3; the retried level runs at full speed.
			Time.timeScale = 1f;
			CrowdManager.transitioningToRetry = true;
			CrowdManager.transitioning = true;
		}
		else if (player.GetButtonDown("Punch"))
		{
			CrowdManager.transitioningToRetry = false;
			CrowdManager.TransitionTo(quitLevel);
			CrowdManager.transitioning = true;
		}
	}
}
