using DG.Tweening;
using UnityEngine;

/// <summary>
/// Plays the assigned DOTween path backwards once, at scene start.
/// </summary>
public class TweenTester : MonoBehaviour
{
    public DOTweenPath boxB;

    // Start is called before the first frame update
    void Start()
    {
        boxB.DOPlayBackwards();
    }

    // Update is called once per frame
    void Update()
    {
        // Local array rebuilt every frame and not passed on from here.
        Vector3[] waypointArray = {
new Vector3(13.41745f,2.978077f,0f),
new Vector3(9.493597f,8.510473f,0f),
new Vector3(-3.364944f,5.560371f,0f),
new Vector3(-13.00072f,12.0197f,0f),
new Vector3(-19.38708f,4.5597f,0f),
new Vector3(-15.27916f,-3.646319f,0f),
new Vector3(-4.123162f,-1.023359f,0f),
new Vector3(3.797987f,-4.504019f,0f)
    };
    }
}
