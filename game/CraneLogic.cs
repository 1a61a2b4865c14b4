/*
 * Moves a crane along the x axis in a loop that runs only while up is true. With a barrel it
 * slides left while the button is held or buttonOverride is set. Past a drop threshold it triggers
 * "open"; otherwise it stops in place with a stop sound. Without a barrel it slides right back
 * past startingXPosition and triggers "goDown". Open, Up, Barrel and Down flip up and hasBarrel to
 * move through that loop, and Open drops a fire barrel where the carried sprite was. The
 * alreadyPlayed flags keep each movement or stop clip from restarting every frame.
 */
using UnityEngine;

public class CraneLogic : MonoBehaviour
{

    public TutorialButton button;
    /// <summary>
    /// When true, the leftward move proceeds even if button.down is false.
    /// </summary>
    public bool buttonOverride;
    public float startingXPosition;
    /// <summary>
    /// This and farthestXPosition are offsets subtracted from startingXPosition, not world
    /// positions. For example, start 10, minimum 3 and farthest 8 give a drop zone left of x = 7
    /// and a travel limit at x = 2.
    /// </summary>
    public float barrelDroppingMinimumXPosition;
    public float farthestXPosition;
    public float speed;
    private Animator anim;
    public bool up;
    public bool hasBarrel;
    /// <summary>
    /// These flags make each clip play once per run of movement rather than every frame, and they
    /// are reset when that movement ends or changes.
    /// </summary>
    public bool alreadyPlayedHorzStop;
    public bool alreadyPlayedHorz;
    public bool alreadyPlayedVert;

    public GameObject fireBarrelPrefab;
    public GameObject barrelSprite;

    //AUDIOCLIPS
    private AudioSource aS;
    public AudioClip close;
    public AudioClip down;
    public AudioClip grab;
    public AudioClip movingLeft;
    public AudioClip movingRight;
    public AudioClip open;
    public AudioClip stopMovingHorizontal;
    public AudioClip stopMovingVertical;
    public AudioClip movingUp;

    private void PlayClose()
    {
        aS.PlayOneShot(close);
    }

    private void PlayDown()
    {
        aS.PlayOneShot(down);
    }

    private void PlayGrab()
    {
        aS.PlayOneShot(grab);
    }

    private void PlayMovingLeft()
    {
        aS.PlayOneShot(movingLeft);
    }

    private void PlayMovingRight()
    {
        aS.PlayOneShot(movingRight);
    }

    private void PlayOpen()
    {
        aS.PlayOneShot(open);
    }

    private void PlayStopHorizontal()
    {
        aS.PlayOneShot(stopMovingHorizontal);
    }

    private void PlayStopVertical()
    {
        aS.PlayOneShot(stopMovingVertical);
    }

    private void PlayMovingUp()
    {
        aS.PlayOneShot(movingUp);
    }



    void Start()
    {
        aS = GetComponent<AudioSource>();
        anim = GetComponent<Animator>();
        // Records the resting x before any movement; every limit in Update is measured from this
        // value.
        startingXPosition = transform.position.x;
    }

    void Update()
    {
        if(up == true)
        {
            if (hasBarrel == true)
            {
                if (button.down == true || buttonOverride == true)
                {
                    //Move Left If Barrel Loaded
                    if (this.transform.position.x > (startingXPosition - farthestXPosition))
                    {
                        if(alreadyPlayedHorz == false)
                        {
                            alreadyPlayedHorz = true;
                            aS.PlayOneShot(movingLeft);
                            alreadyPlayedHorzStop = false;
                        }

                       
                        // Speed is in units per second because it is scaled by Time.deltaTime, so
                        // travel does not depend on frame rate.
                        transform.position = new Vector3((transform.position.x - (speed * Time.deltaTime)), transform.position.y, transform.position.z);
                    } else
                    {
                        // At the travel limit with the button still held, the open trigger is set
                        // again on every frame until something clears up, as Open does.
                        alreadyPlayedHorz = false;
                        anim.SetTrigger("open");
                    }
                } else
                {
                    //Open
                    aS.Stop();
                    alreadyPlayedHorz = false;
                   

                    // Releasing inside the drop zone opens the crane. Releasing earlier leaves it
                    // parked where it is, plays the stop clip once, and waits for another press.
                    if (transform.position.x < (startingXPosition - barrelDroppingMinimumXPosition))
                    {
                        anim.SetTrigger("open");
                    } else if(alreadyPlayedHorzStop == false)
                    {
                        aS.Stop();
                        alreadyPlayedHorzStop = true;
                        aS.PlayOneShot(stopMovingHorizontal);
                    }
                    
                }
            } else
            {
                //Move Right
                if (transform.position.x < startingXPosition)
                {
                    // Within 1.5 units of home the stop clip plays once while the crane is still
                    // moving, so the sound lines up with its arrival.
                    if (transform.position.x > (startingXPosition - 1.5f))
                    {
                        if (alreadyPlayedHorzStop == false)
                        {
                            aS.Stop();
                            alreadyPlayedHorzStop = true;
                            aS.PlayOneShot(stopMovingHorizontal);
                        }
                    }
                    else if (alreadyPlayedHorz == false)
                    {
                        alreadyPlayedHorz = true;
                        aS.PlayOneShot(movingRight);
                        alreadyPlayedHorzStop = false;
                    }

                    transform.position = new Vector3((transform.position.x + (speed * Time.deltaTime)), transform.position.y, transform.position.z);
                } else
                {
                    // Once past home the crane keeps creeping right and setting goDown each frame
                    // until up is cleared, which Down does. Both flags are reset so the next run
                    // replays its clips.
                    alreadyPlayedHorz = false;
                    alreadyPlayedHorzStop = false;
                    transform.position = new Vector3((transform.position.x + (speed * Time.deltaTime)), transform.position.y, transform.position.z);
                    anim.SetTrigger("goDown");
                }
            }
        }
    }

    /// <summary>
    /// Clears both up and hasBarrel, so Update moves nothing until up is set again. The carried
    /// sprite is hidden and a fireBarrelPrefab instance is spawned at its last position.
    /// </summary>
    private void Open()
    {
        alreadyPlayedHorzStop = false;
        aS.Stop();
        aS.PlayOneShot(open);
        up = false;
        hasBarrel = false;
        barrelSprite.SetActive(false);
        GameObject fireBarrel = Instantiate(fireBarrelPrefab, barrelSprite.transform.position, Quaternion.identity);
    }

    private void Up()
    {
        if (up == false)
        {
            up = true;
        }
    }

    /// <summary>
    /// With hasBarrel set, the next Update in which up is true moves the crane left instead of
    /// right.
    /// </summary>
    private void Barrel()
    {
        aS.PlayOneShot(grab);
        hasBarrel = true;
        barrelSprite.SetActive(true);
    }

    private void Down()
    {
        // The guard makes the down clip play only on the change from up to down, not on repeated
        // calls.
        if(up == true)
        {
            up = false;
            aS.PlayOneShot(down);
        }
    }

 
}
