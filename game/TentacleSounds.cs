/*
 * Plays tentacle sound effects as one-shots on the object's AudioSource. Each parameterless method
 * plays one assigned clip. Unity animation events call methods by name, so renaming a method
 * breaks its event.
 */
using UnityEngine;

public class TentacleSounds : MonoBehaviour
{
    AudioSource aS;

    //SFX
    public AudioClip swipeBackAppear;
    public AudioClip swipeBackDisappear;
    public AudioClip swipeBackLeft;
    public AudioClip swipeBackRight;
    public AudioClip swipeBackSlap;
    public AudioClip swipeBottom;
    public AudioClip swipeFront;

     // Start is called before the first frame update
    void Start()
    {
        aS = this.GetComponent<AudioSource>();
    }

    //animation events
    void SwipeBackAppear()
    {
        // PlayOneShot lets consecutive clips overlap instead of cutting each other off.
        aS.PlayOneShot(swipeBackAppear);
    }
    void SwipeBackDisappear()
    {
        aS.PlayOneShot(swipeBackDisappear);
    }
    void SwipeBackLeft()
    {
        aS.PlayOneShot(swipeBackLeft);
    }
    void SwipeBackRight()
    {
        aS.PlayOneShot(swipeBackRight);
    }
    void SwipeBackSlap()
    {
        aS.PlayOneShot(swipeBackSlap);
    }
    void SwipeBottom()
    {
        aS.PlayOneShot(swipeBottom);
    }
    void SwipeFront()
    {
        aS.PlayOneShot(swipeFront);
    }
}
