using UnityEngine;

/// <summary>
/// On its first collision the net sweeps a sphere of blastRadius and pins every matching enemy
/// inside it.
/// </summary>
public class NetLogic : MonoBehaviour
{

    public float blastRadius;
    public Transform appliedNet;
    Collider[] hitColliders;

    private void OnCollisionEnter(Collision collision)
    {
        F_Em_Up();
    }

    public void F_Em_Up()
    {
        hitColliders = Physics.OverlapSphere(this.gameObject.transform.position, blastRadius);

        for (int i = 0; i < hitColliders.Length; i++)
        {
            // Only colliders with a Rigidbody and one of the three enemy tags are considered.
            if (hitColliders[i].GetComponent<Rigidbody>() != null)
            {
                if (hitColliders[i].tag == "enemy" || hitColliders[i].tag == "GacyLeader" || hitColliders[i].tag == "chatty")
                {

                    if (hitColliders[i].gameObject.layer != 21)//check to make sure the enemy touched by the net is not dead yet.
                    {
                        // A vulture takes 5 damage and ends the net at once, so any other enemies
                        // in range are left unpinned.
                        if(hitColliders[i].gameObject.name.Contains("Vulture") == true)
                        {
                            hitColliders[i].gameObject.SendMessage("AttackHit", 5f);
                            this.gameObject.SetActive(false);
                            return;
                        }

                            GetComponent<Animator>().SetTrigger("Hit");
                        // The stop is permanent. Enemies without AllStop still get the applied
                        // net.
                        hitColliders[i].SendMessage("AllStop", true, SendMessageOptions.DontRequireReceiver);

                        //NOTE: this is a naming hack since I was lazy and didn't want to go through 16 nested if statements, the scale is kept the same since I need to make sure that the net can find the enemy to le
                        //let go of it post attack.
                        if (hitColliders[i].name.Contains("SuperCop") == true)
                        {
                            // The SuperCop net is placed 0.3 to the right and 0.67 lower than the
                            // enemy's position.
                            Instantiate(appliedNet, new Vector3(hitColliders[i].gameObject.transform.position.x + 0.3f, hitColliders[i].gameObject.transform.position.y - 0.67f, hitColliders[i].gameObject.transform.position.z), Quaternion.identity);
                        }
                        else
                        {

                        Instantiate(appliedNet, hitColliders[i].gameObject.transform.position, Quaternion.identity);
                        }
                    }
                    

                }
            }
        }

        // The net deactivates after a single sweep, whether or not it hit anything.
        this.gameObject.SetActive(false);//the net finishes the attack, attaches a prefab to the enemy, and stops itself.

    }

}
