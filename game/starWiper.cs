/*
 * Over countDown seconds, slides this object from the wanderer's x,y to the camera's x,y at z 0,
 * growing its x,y scale from 1 to 100. The timer is never reset, so this runs only once.
 */
using UnityEngine;

public class starWiper : MonoBehaviour {

    public Transform cameraTransform;
    public Transform wandererTransform;

    public float countDown;
    private float _actualCountDown;
	
	// Update is called once per frame
	void Update () {
        if (_actualCountDown < countDown)
        {
            _actualCountDown = _actualCountDown+Time.deltaTime;

            gameObject.transform.position = Vector3.Lerp(new Vector3(wandererTransform.position.x, wandererTransform.position.y, 0.0f),
                new Vector3(cameraTransform.position.x, cameraTransform.position.y, 0.0f),_actualCountDown/countDown);


            // Squaring the progress makes growth slow at first and fast at the end: halfway
            // through, t is 0.25, giving a scale of 1 + 99 × 0.25 = 25.75.
            gameObject.transform.localScale = Vector3.Lerp(new Vector3(1.0f, 1.0f, 1.0f),
                new Vector3(100.0f, 100.0f, 1.0f), (_actualCountDown / countDown) * (_actualCountDown / countDown));

        }
       
	}


}
