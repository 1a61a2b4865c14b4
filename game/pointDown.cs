/*
 * In edit mode and in play, holds this object distance below its parent, facing straight down with
 * its top toward the parent's forward. It destroys itself once unparented.
 */
using UnityEngine;

[ExecuteInEditMode]
public class pointDown : MonoBehaviour
{
    public float distance = 0.85f;

	public virtual void Start () {
	}


	public virtual void Update ()
    {
        if (transform.parent == null) Destroy(gameObject);
        else
        {
            transform.position = transform.parent.position - Vector3.up * distance;
            transform.rotation = Quaternion.LookRotation(-Vector3.up, transform.parent.forward);
        }
	}


    public virtual void Main ()
    {
    }


    public pointDown()
    {
    }

}
