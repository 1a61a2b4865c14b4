/*
 * Models a covered dock section that can become a hole. Start shows the pit only when isATrap is
 * set. Smash, or the first Player or enemy-layer entry into a trap, breaks the cover: splinters
 * are emitted, sprites swapped, audio played and three gibs flung with fixed impulses. Every
 * qualifying entry into a trap, first or later, replays the splash and sends DisableBoth and
 * DropHeld to the entrant. A Player entry also reports FellOffDock to the menu object. Non-trap
 * sections ignore entries until Smash turns them into traps.
 */
using UnityEngine;

public class DockyardPitLogic : MonoBehaviour
{
    public bool isATrap;
    public bool exposed;

    public GameObject splash;
    public ParticleSystem WoodSplinters;
    public GameObject coveredSprite;
    public GameObject pit;

    public GameObject brokenWoodDebris;

    public AudioSource audioSource;

    public GameObject gib1;
    public GameObject gib2;
    public GameObject gib3;



    void Start()
    {
        if (isATrap == true)
        {
            pit.SetActive(true);
        } else
        {
            pit.SetActive(false);
        }
    }

    /// <summary>
    /// Turns any section into an exposed trap at once. It also unparents the section so it stops
    /// following its former parent's transform.
    /// </summary>
    public void Smash()
    {
        isATrap = true;
        pit.SetActive(true);
        WoodSplinters.Emit(24);
        coveredSprite.SetActive(false);
        brokenWoodDebris.SetActive(true);
        audioSource.Play();
        exposed = true;

        gib1.SetActive(true);
        gib1.GetComponent<Rigidbody>().AddForce(new Vector3(6f, 2f, 2f), ForceMode.Impulse);
        gib2.SetActive(true);
        gib2.GetComponent<Rigidbody>().AddForce(new Vector3(4.4f, 3.5f, -3f), ForceMode.Impulse);
        gib3.SetActive(true);
        gib3.GetComponent<Rigidbody>().AddForce(new Vector3(-7f, 2.4f, 0.5f), ForceMode.Impulse);
        transform.parent = null;
    }


    void OnTriggerEnter(Collider col)
    {
        if (col.tag == "Player" || col.gameObject.layer == 12) // 12 is Enemy
        {
            if (isATrap == true)
            {
                // The exposed flag limits the break effects and gib impulses to one time; later
                // falls only splash.
                if (exposed == false)
                {
                    WoodSplinters.Emit(24);
                    coveredSprite.SetActive(false);
                    brokenWoodDebris.SetActive(true);
                    audioSource.Play();
                    exposed = true;

                    gib1.SetActive(true);
                    gib1.GetComponent<Rigidbody>().AddForce(new Vector3(6f, 2f, 2f), ForceMode.Impulse);
                    gib2.SetActive(true);
                    gib2.GetComponent<Rigidbody>().AddForce(new Vector3(4.4f, 3.5f, -3f), ForceMode.Impulse);
                    gib3.SetActive(true);
                    gib3.GetComponent<Rigidbody>().AddForce(new Vector3(-7f, 2.4f, 0.5f), ForceMode.Impulse);

                    
                }


                // Turning the splash off and on again reruns whatever it does on enable for each
                // fall.
                splash.SetActive(false);
                splash.SetActive(true);
                if (col.tag == "Player")
                {
                    GameObject.Find("MenuCanvasAndScript").SendMessage("FellOffDock");
                }
                col.SendMessage("DisableBoth", SendMessageOptions.DontRequireReceiver);
                col.SendMessage("DropHeld",SendMessageOptions.DontRequireReceiver);
            }
        }

    }
}
