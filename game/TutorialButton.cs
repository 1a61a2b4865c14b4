/*
 * Pressure button that stays down while a player or follower stands in its trigger. OnTriggerStay
 * raises colliderCount during physics steps, and LateUpdate reads and then clears it. The button
 * presses on contact, releases only after enough frames with no contact, and plays a sound on each
 * change.
 */
using UnityEngine;

public class TutorialButton : MonoBehaviour
{
    Animator anim;

    int colliderCount;
    int framesWithNoContact;
    public bool extraStickyButton;

    public bool down;

    public AudioClip buttonGoUp;
    public AudioClip buttonGoDown;

    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
    }

    void OnTriggerStay(Collider col)
    {
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "follower1" || col.gameObject.tag == "follower2")
        {
            colliderCount++;
        }
    }

    void LateUpdate()
    {
        if (colliderCount > 0)
        {
            framesWithNoContact = 0;
            if (down == false)
            {
                gameObject.GetComponent<AudioSource>().PlayOneShot(buttonGoDown);
                down = true;
                anim.SetBool("Up", false);
            }
        }
        else
        {
            if (down)
            {
                framesWithNoContact++;

                // The delay counts rendered frames, not seconds: more than 25 normally, or more
                // than 45 for extraStickyButton, since && binds tighter than ||. It also bridges
                // frames where no physics step ran and the count stayed 0.
                if(framesWithNoContact > 25 && !extraStickyButton || framesWithNoContact > 45 && extraStickyButton)
                {
                    anim.SetBool("Up", true);
                    down = false;
                    gameObject.GetComponent<AudioSource>().PlayOneShot(buttonGoUp);
                }
            }
        }
        colliderCount = 0;
    }

    public void IgnoreAfterDone()
    {
        // The corpse layer changes which colliders can touch the button, as set by the project's
        // layer collision settings.
        gameObject.layer = LayerMask.NameToLayer("corpse");
    }
}
