/*
 * While something stays in the trigger, raises the platform at speed toward endPosition's height,
 * after a one-second delay from each entry. When nothing is inside, it sinks at one unit per
 * second while its local y is above zero.
 */
using UnityEngine;

public class RaiseFloor : MonoBehaviour
{
    public Transform platform;
    public Vector3 endPosition;
    public float speed = 5;

    public bool triggered;
    public float waitTime;

	public virtual void FixedUpdate ()
    {
        if (!triggered && platform.localPosition.y > 0) (platform.GetComponent(typeof(Rigidbody)) as Rigidbody).MovePosition(platform.position + -Vector3.up * Time.fixedDeltaTime);

        // Clearing after the check means the flag reflects only the previous step's OnTriggerStay.
        // If nothing stays, the platform starts sinking on the next step.
        triggered = false;
        waitTime = Mathf.Max(waitTime - Time.fixedDeltaTime, 0);
	}


    public virtual void OnTriggerEnter (Collider col)
    {
        waitTime = 1;
    }


    public virtual void OnTriggerStay (Collider col)
    {
        triggered = true;

        if (waitTime > 0) return;
        if (platform.localPosition.y < endPosition.y) (platform.GetComponent(typeof(Rigidbody)) as Rigidbody).MovePosition(platform.position + Vector3.up * Time.fixedDeltaTime * speed);
    }


    public virtual void Main ()
    {
    }


    public RaiseFloor()
    {
    }

}
