using UnityEngine;

/// <summary>
/// The game-over screen: its children are shown once isGameOver is set.
/// </summary>
public class gameOverScreen : MonoBehaviour
{
	public bool isGameOver;

	public void Update()
	{
		if (!isGameOver)
			return;
		foreach (Transform child in transform)
			if (!child.gameObject.activeSelf)
				child.gameObject.SetActive(true);
	}
}
