/*
 * Sets the Animator trigger "FlingOpen" whenever a collider tagged Player enters this trigger.
 */
using UnityEngine;

public class DoorFlingerOpen : MonoBehaviour
{
    public Animator anim;
    private void OnTriggerEnter(Collider col)
    {
        if(col.tag == "Player")
        {
            anim.SetTrigger("FlingOpen");
        }
    }
}
