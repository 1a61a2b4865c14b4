using System.Collections;
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows the two Children markers for a player. They never show in a one-player game.
/// </summary>
public class PlayerVisibilityScript : MonoBehaviour
{

    [Range(1, 2)]
    public int PlayerNumber;
    public float SecondsToAppear;
    public float SecondsTillDissappear;

    public LayerMask LayersToDetect;
    public Collider[] hitColliders;
    public int EnemyDetectLimit;
    private GameObject Flag;
    private float AppearTimer;
    private bool InitialHasStopped;
    public GameObject[] Children;
    private GameObject ParentObject;
    private Animator anim;
    void Awake()
    {
        // This object must sit two levels below the player root. That grandparent supplies the
        // Rigidbody and the scale used here.
        ParentObject = transform.parent.parent.gameObject;
        AnimationChecker(PlayerNumber);
        StartCoroutine(StartingBlink(0f));
    }

    private void AnimationChecker(int PlayerID)
    {
        anim = GetComponent<Animator>();
        // Any PlayerNumber other than 1 triggers "P2".
        if (PlayerID == 1)
        {
            anim.SetTrigger("P1");
        }
        else
        {
            anim.SetTrigger("P2");
        }
    }

    private void BlinkInvoker(float Seconds)
    {
        StartCoroutine(StartingBlink(Seconds));
    }

    IEnumerator StartingBlink(float Seconds)
    {
        // Shows the markers and schedules their hiding after SecondsTillDissappear. Clearing
        // InitialHasStopped holds Update until that hiding.
        yield return new WaitForSeconds(Seconds);
        TurnOnVisibility();
        Invoke("TurnOffVisibility", SecondsTillDissappear);
        SwitchParent();
        InitialHasStopped = false;
        AppearTimer = 0;
    }
    void Update()
    {
        // TurnOffVisibility sets InitialHasStopped, so Update waits while a blink shows the markers
        // and runs the stillness timer once they are hidden.
        if (!InitialHasStopped)
        {
            return;
        }
        TimerFunction();
        SpriteChecker();
    }

    private void DetectEnemies()
    {
        if (ParentObject == null)
        {
            return;
        }
        hitColliders = Physics.OverlapSphere(new Vector3(transform.position.x, transform.position.y - 3, transform.position.z), 5, LayersToDetect);
        if (InitialHasStopped)
        {
            if (hitColliders.Length > EnemyDetectLimit)
            {
                TurnOnVisibility();
            }
            else
            {
                TurnOffVisibility();
            }
        }

    }

    private void TimerFunction()
    {
        // Standing still means a velocity of exactly zero. After SecondsToAppear of stillness the
        // markers are shown.
        if (ParentObject.GetComponent<Rigidbody>().velocity.magnitude == 0f && InitialHasStopped)
        {
            if (AppearTimer <= SecondsToAppear)
            {
                AppearTimer += Time.deltaTime;
                TurnOffVisibility();
            }
            else
            {
                TurnOnVisibility();
            }
        }
        if (InitialHasStopped)
        {
            if (ParentObject.GetComponent<Rigidbody>().velocity.magnitude != 0f && hitColliders.Length < EnemyDetectLimit)
            {
                AppearTimer = 0;
                TurnOffVisibility();
            }
        }
        RotationChecker();
    }

    private void SpriteChecker()
    {
        // flipX always follows the sign of the parent's x scale, whatever its current value.
        if (ParentObject.transform.localScale.x < 0)
        {
            if (!Children[0].GetComponent<SpriteRenderer>().flipX)
            {
                SpriteFlipper(true);
            }
            else
            {
                SpriteFlipper(true);
            }
        }
        else
        {
            if (Children[0].GetComponent<SpriteRenderer>().flipX)
            {
                SpriteFlipper(false);
            }
            else
            {
                SpriteFlipper(false);
            }
        }

    }

    private void SpriteFlipper(bool XFlip)
    {
        Children[0].GetComponent<SpriteRenderer>().flipX = XFlip;
        Children[1].GetComponent<SpriteRenderer>().flipX = XFlip;
    }
    /// <summary>
    /// If the grandparent lookup throws, the old ParentObject is kept, the flips are matched, and
    /// the blink is retried after 0.1 s.
    /// </summary>
    private void SwitchParent()
    {
        try
        {
            ParentObject = transform.parent.parent.gameObject;
        }
        catch
        {
            if (ParentObject.transform.localScale.x < 0)
            {
                if (!Children[0].GetComponent<SpriteRenderer>().flipX)
                {
                    SpriteFlipper(true);
                }
                else
                {
                    SpriteFlipper(true);
                }
            }
            else
            {
                if (Children[0].GetComponent<SpriteRenderer>().flipX)
                {
                    SpriteFlipper(false);
                }
                else
                {
                    SpriteFlipper(false);
                }
            }
            StartCoroutine(StartingBlink(0.1f));
        }
    }

    private void RotationChecker()
    {
        // Any z component in the parent's local rotation hides the markers.
        if (transform.parent.localRotation.z != 0f)
        {
            TurnOffVisibility();
        }
    }

    private void TurnOnVisibility()
    {
        if (GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>().numPlayers == 1)
        {
            return;
        }
        if (ParentObject != null)
        {
            Children[0].SetActive(true);
            Children[1].SetActive(true);
        }
        // Moving while shown restarts the stillness timer.
        if (ParentObject.GetComponent<Rigidbody>().velocity.magnitude != 0f)
        {
            ResetTimer();
        }
    }

    private void TurnOffVisibility()
    {
        InitialHasStopped = true;
        Children[0].SetActive(false);
        Children[1].SetActive(false);
    }
    private void ResetTimer()
    {
        AppearTimer = 0;
    }
}
