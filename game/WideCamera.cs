using UnityEngine;

public class WideCamera : MonoBehaviour
{
    // Start is called before the first frame update
    void Awake()
    {
        GetComponent<Camera>().fieldOfView = 31.8f;
        // The viewport spans the full width and the bottom 60% of the screen height. Setting it in
        // Awake applies it before the first render.
        GetComponent<Camera>().rect = new Rect(0, 0, 1, 0.6f);
    }
}
