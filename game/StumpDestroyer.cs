/*
 * Breaks a stump or rock the first time a collider whose parent is tagged Player enters its
 * trigger. It sends NotSoFast to that collider, shows splinters and debris unless isARock is set,
 * hides the covering sprite, plays its sound and throws six gib bodies. After that, exposed blocks
 * a repeat. Because exposed is public, setting it beforehand disables the effect.
 */
using UnityEngine;

public class StumpDestroyer : MonoBehaviour {

	public bool exposed;
	public ParticleSystem WoodSplinters;
	public GameObject coveredSprite;

	public GameObject brokenWoodDebris;

	public GameObject gib1;
	public GameObject gib2;
	public GameObject gib3;
	public GameObject gib4;
	public GameObject gib5;
	public GameObject gib6;
    public bool isARock;

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.parent != null)
        {
            if (other.transform.parent.tag == "Player" && !exposed)
            {
                other.SendMessage("NotSoFast", SendMessageOptions.DontRequireReceiver);
                if (!isARock)
                {          
                    WoodSplinters.Emit(24);
                    brokenWoodDebris.SetActive(true);
                }
                coveredSprite.SetActive(false);
                this.GetComponent<AudioSource>().Play();
                exposed = true;

                gib1.SetActive(true);
                // VelocityChange adds these vectors straight to each gib's velocity regardless of
                // mass, so all six leave at the set speeds.
                gib1.GetComponent<Rigidbody>().AddForce(new Vector3(9.0f, 4.0f, 2.0f), ForceMode.VelocityChange);
                gib2.SetActive(true);
                gib2.GetComponent<Rigidbody>().AddForce(new Vector3(6.4f, 5.5f, -3.0f), ForceMode.VelocityChange);
                gib3.SetActive(true);
                gib3.GetComponent<Rigidbody>().AddForce(new Vector3(9.0f, 5.4f, 0.5f), ForceMode.VelocityChange);
                gib4.SetActive(true);
                gib4.GetComponent<Rigidbody>().AddForce(new Vector3(4.0f, 7.0f, 2.0f), ForceMode.VelocityChange);
                gib5.SetActive(true);
                gib5.GetComponent<Rigidbody>().AddForce(new Vector3(8.4f, 4.5f, -3.0f), ForceMode.VelocityChange);
                gib6.SetActive(true);
                gib6.GetComponent<Rigidbody>().AddForce(new Vector3(7.0f, 5.4f, 0.5f), ForceMode.VelocityChange);
            }

            // This check does not depend on exposed. It runs on every entry where the collider has
            // a parent and its own object is on the badguy layer, so such objects are hit each
            // time they enter.
            if (other.gameObject.layer == LayerMask.NameToLayer("badguy"))
            {
                    other.gameObject.SendMessage("BlowUp", false, SendMessageOptions.DontRequireReceiver);
                    other.gameObject.SendMessage("AttackHit", 150.0f, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

}
