/*
 * On start, moves the Rigidbody's centre of mass to the configured local point.
 */
using UnityEngine;

public class PunchingBag : MonoBehaviour
{
    public Vector3 center; 

	public virtual void Start () {
        ((Rigidbody) GetComponent(typeof(Rigidbody))).centerOfMass = center;
	}


    public virtual void Main ()
    {
    }


    public PunchingBag()
    {
    }

}
