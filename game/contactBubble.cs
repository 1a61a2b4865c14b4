/*
 * A physics bubble that flags the first collision it gets. OnEnable makes it dynamic and clears
 * its parent and rotations, OnCollisionEnter stores the collision and sets shouldExplode, and
 * Reset clears motion, makes it kinematic and deactivates it so it can be enabled again.
 */
using UnityEngine;

[System.Serializable] public class contactBubble : MonoBehaviour
{
    public LayerMask explodeMask;
    public bool exploded;
    public bool shouldExplode;
    private Rigidbody _rigidbody;
    public player_projectile pp;
    public Collision hitCollision;

    public void OnEnable()
    {
        // The Rigidbody is cached here, so Reset relies on OnEnable having run first.
        _rigidbody = (Rigidbody) GetComponent(typeof(Rigidbody));
        _rigidbody.isKinematic = false;
        exploded = false;
        transform.parent = null;
        transform.rotation = Quaternion.identity;

        for(int i = 0; i < transform.childCount; i++)
        {
            // Zeroes each child's offset and rotation so any child moves with the bubble.
            transform.GetChild(i).localPosition = Vector3.zero;
            transform.GetChild(i).rotation = Quaternion.identity;
        }
    }

    public void Awake()
    {
        
    }

    public void OnCollisionEnter(Collision col)
    {
        if(exploded)
            return;
        // Collisions after exploded is set are ignored, so hitCollision keeps the one that set the
        // flag.
        shouldExplode = true;
        hitCollision = col;
    }

    public void Hit()
    {

    }

    public void Reset()
    {
        hitCollision = null;
        transform.parent = null;
        transform.position = Vector3.zero;
        transform.rotation = Quaternion.identity;

        for(int i = 0; i < transform.childCount; i++)
        {
            transform.GetChild(i).localPosition = Vector3.zero;
            transform.GetChild(i).rotation = Quaternion.identity;
        }

        _rigidbody.velocity = Vector3.zero;
        _rigidbody.angularVelocity = Vector3.zero;
        // Kinematic and inactive until the next enable, which makes it dynamic again.
        _rigidbody.isKinematic = true;
        gameObject.SetActive(false);
    }
}
