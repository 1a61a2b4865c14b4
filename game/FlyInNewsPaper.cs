/*
 * Slides this object up over countDown seconds, from 14.5 to 1.45 units below the camera, 0.57
 * units to its right and at z 0, recomputing both ends from the camera each frame.
 */
using UnityEngine;

public class FlyInNewsPaper : MonoBehaviour
{
   public Transform cameraTransform;
   public Transform wandererTransform;
   public float countDown;
   public float _actualCountDown;


    // Update is called once per frame
    void Update ()
    {
        // Once the countdown ends, the object stays where it last was and stops following the
        // camera.
        if(_actualCountDown < countDown)
        {

         _actualCountDown += Time.deltaTime;
         // For example, with countDown 2, at 1 s the object sits 7.975 units below the camera.
         gameObject.transform.position = Vector3.Lerp(new Vector3(cameraTransform.position.x + .57f, cameraTransform.position.y - 14.5f, 0), new Vector3(cameraTransform.position.x +.57f, cameraTransform.position.y - 1.45f, 0), _actualCountDown / countDown);
        }
    }
}
