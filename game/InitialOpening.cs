/*
 * After timeToWait seconds from Start, swaps startingBox for otherBox at the same position and
 * rotation, but only if startingBox is still active at that moment.
 */
using UnityEngine;

public class InitialOpening : MonoBehaviour {

    public GameObject startingBox;
    public GameObject otherBox;
    public float timeToWait;

	void Start () {
        Invoke("SwitchBoxes", timeToWait);
	}
	
	void SwitchBoxes()
    {
        if (startingBox.activeSelf)
        {
            startingBox.SetActive(false);
            otherBox.transform.position = startingBox.transform.position;
            otherBox.transform.rotation = startingBox.transform.rotation;
            otherBox.SetActive(true);
        }

	}
}
