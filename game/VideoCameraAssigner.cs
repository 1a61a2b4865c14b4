using UnityEngine;
using UnityEngine.Video;

public class VideoCameraAssigner : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named "Camera" with a Camera component in the scene.
        GetComponent<VideoPlayer>().targetCamera = GameObject.Find("Camera").GetComponent<Camera>();
    }
}
