/*
 * Scrolls this object up one unit per physics step. Above y 2300 it jumps back to −1500, so the
 * credits loop.
 */
using UnityEngine;

public class creditsScroll : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
        // Running in FixedUpdate ties speed to the fixed timestep, not frame rate: at the default
        // 50 steps per second that is 50 units per second.
        transform.position = new Vector3(transform.position.x, transform.position.y + 1, transform.position.z);

        if(transform.position.y > 2300)
        {
            transform.position = new Vector3(transform.position.x, -1500, transform.position.z);
        }
    }
}
