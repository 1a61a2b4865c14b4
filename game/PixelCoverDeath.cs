/*
 * Removes its own game object after a random delay of 0.3 to 1.5 seconds.
 */
using UnityEngine;

public class PixelCoverDeath : MonoBehaviour {

	void Start () {
        Destroy(gameObject, Random.Range(0.3f, 1.5f));
	}
}
