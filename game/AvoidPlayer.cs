/*
 * Runs a rigidbody NPC that keeps away from the nearest Player-tagged object, flees when scared,
 * and picks sprite clips named appearance plus a suffix. FixedUpdate counts stepTimer down,
 * retargets once it falls below -5, pushes the body away from target, and chooses run, jump, idle
 * or chat from velocity and grounded. Update keeps grounded from a short downward raycast. A final
 * boss starts at the controls: Eject detaches and launches it, FaceMeCowards turns on
 * finishHimMode, timed dialog runs, and the next AttackHit plays a slow-motion knock-away that
 * ends the level through DelayedEnd.
 */
using UnityEngine;
using System.Collections;

[System.Serializable] public class AvoidPlayer : MonoBehaviour
{
    Transform player;
    public bool BossMan;
    public float threshold;
    public tk2dSpriteAnimator anim;
    public string appearance;
    public bool idle;
    public bool atControls;
    public Rigidbody _rigidbody;
    public bool wary;
    public bool stopped;
    public bool chatty;
    public Transform target;
    public float stepTimer;
    public bool scared;
    public bool finalBoss;
    public GameObject keepFollowersAway;
    public bool grounded;
    public bool finishHimMode;
    public bool flyingDeath;
    public bool ejectButton;
    public LayerMask lookMask;
    public float direction = 1;
    public GameObject finalMusicBox;
    /// <summary>
    /// Dialog cycle index, moving 4 to 5 to 6 to 3 and back to 4; Start sets it to 4 whatever the
    /// inspector holds.
    /// </summary>
    public int bossDialogCycle = 4;

    public void Start () {
        _rigidbody = (Rigidbody) GetComponent (typeof(Rigidbody));
        // Needs a Player-tagged object in the scene, since .transform on a null find result
        // throws.
        player = GameObject.FindGameObjectWithTag ("Player").transform;
        anim = (tk2dSpriteAnimator) GetComponentInChildren(typeof(tk2dSpriteAnimator));

        bossDialogCycle = 4;
    }

    public void OnTriggerEnter(Collider col)
    {
        TutorialShow tb = (TutorialShow)col.gameObject.GetComponent(typeof(TutorialShow));
        if(tb != null) {
        }
    }

    public void OnTriggerExit(Collider col)
    {
        TutorialShow tb = (TutorialShow)col.gameObject.GetComponent(typeof(TutorialShow));
        if(tb != null) {
            // Leaving a TutorialShow trigger stops the chat state that FixedUpdate toggles at
            // random.
            chatty = false;
        }
    }

    public void DelayedEnd()
    {
        // Undoes the 0.1 slow motion set in AttackHit before the achievement and level-end
        // messages; both named objects must exist, or the call on the null find result throws.
        Time.timeScale = 1;
        GameObject.Find("MenuCanvasAndScript").SendMessage("HandleAchievement", "TWR_Yeet");
        GameObject.Find("ArmoryInstance").SendMessage("publicLevelEnder");
    }

    public void TurnOffBox()
    {
        ((BoxCollider) GetComponent(typeof(BoxCollider))).enabled = false;
        // Invoke runs on scaled time, and AttackHit has left timeScale at 0.1, so this 0.25 s wait
        // takes about 2.5 real seconds.
        Invoke("DelayedEnd", 0.25f);
    }

    public void AttackHit(float amount)
    {
        anim.Play((appearance) + ("hurt"));
        // The finish sequence runs once: flyingDeath is set below, and it also stops Update's
        // landing logic.
        if(finishHimMode && !flyingDeath) {
            GameObject.Find("TalkingHeadCanvasHolder").SendMessage("RightClear");
            if(finalMusicBox != null)
                finalMusicBox.SetActive(true);
            
            this._rigidbody.constraints = RigidbodyConstraints.FreezeRotation;

            GameObject[] heroMarkers = GameObject.FindGameObjectsWithTag("Player");
            // Keeps the closest Player-tagged object as target, storing the best distance cut down
            // to an int; only objects closer than 1000 can be picked.
            int lowestDist = 1000;
            
            foreach(GameObject go in heroMarkers)
            {
                if(lowestDist > Vector3.Distance(this.gameObject.transform.position, go.transform.position))
                {
                    lowestDist = (int)Vector3.Distance(this.gameObject.transform.position, go.transform.position);
                    target = go.transform;
                }
            }

            // Faces the target, then launches the other way: with the target to the left, scale x
            // becomes -1 and DelayedRight throws the body to the right.
            if(target.position.x < this.transform.position.x)
            {
                Vector3 vxx = this.transform.localScale;
                vxx.x = -1;
                this.transform.localScale = vxx;
                Invoke("DelayedRight", 0.14f);
            }
            else
            {
                Vector3 vxx = this.transform.localScale;
                vxx.x = 1;
                this.transform.localScale = vxx;
                Invoke("DelayedLeft", 0.14f);
            }

            ((AudioSource) this.gameObject.GetComponent(typeof(AudioSource))).Play();

            flyingDeath = true;

            Time.timeScale = 0.1f;

            // At timeScale 0.1 this 0.2 s delay takes about 2 real seconds, and the 0.14 s launch
            // delays above take about 1.4.
            Invoke("TurnOffBox", 0.2f);
        }
        scared = true;
    }

    public void DelayedLeft()
    {
        // The first normalize cancels the 2.4 factor: (-1,0,0)+(0,1,0) normalized and scaled by 17
        // gives a velocity change of about (-12.0, 12.0, 0).
        _rigidbody.AddForce((((Vector3.right * -2.4f).normalized + Vector3.up).normalized * 17), ForceMode.VelocityChange);
    }

    public void DelayedRight()
    {
        _rigidbody.AddForce((((Vector3.right * 2.4f).normalized + Vector3.up).normalized * 17), ForceMode.VelocityChange);
    }

    public void TurnOff()
    {
    }

    public void Stun()
    {
      anim.Play((appearance) + ("stunned"));
    }

    public void Eject()
    {
        // A Unity object converts to true when it exists, so Eject only goes on while no Rigidbody
        // is attached, and a second call after the body is added returns at once.
        if((bool) this.gameObject.GetComponent(typeof(Rigidbody)))
            return;

        ((MeshRenderer) transform.Find("Avatar").GetComponent(typeof(MeshRenderer))).sortingLayerName = "fg";

        this.transform.parent = null;
        this.transform.position = this.transform.position + new Vector3(-0.8f, 0.8f, -0.7f);
        _rigidbody = (Rigidbody) this.gameObject.AddComponent(typeof(Rigidbody));
        _rigidbody.mass = 2f;
        _rigidbody.drag = 0.02f;
        _rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
        atControls = false;
        

        // Launches toward larger x when at or left of x = 40, otherwise toward smaller x, each
        // with the same upward and -z parts.
        if(this.transform.position.x <= 40)
            _rigidbody.AddForce(new Vector3(4, 3, -0.5f), ForceMode.VelocityChange);
        else
            _rigidbody.AddForce(new Vector3(-4, 3, -0.5f), ForceMode.VelocityChange);

        player = GameObject.FindGameObjectWithTag("Player").transform;
        target = player;
        // Timed steps after ejecting: jump at 0.1 s, re-enable the box collider at 0.2 s, and
        // start finishHimMode at 1.3 s.
        Invoke("ForceJump", 0.1f);

        Invoke("GetColliderBack", 0.2f);

        Invoke("FaceMeCowards", 1.3f);
    }

    public void FaceMeCowards()
    {
        CrowdManager.TakeAllWeapons();
        finishHimMode = true;
        // Starting at 7, the timer drops below -5 after 12 s of fixed time, and FixedUpdate then
        // runs the first finalBoss dialog.
        stepTimer = 7;

        GameObject[] heroMarkers = GameObject.FindGameObjectsWithTag("Player");
        foreach(GameObject go in heroMarkers)
        {
            go.SendMessage("FinishHim");
        }
    }

    public void GetColliderBack()
    {
        ((BoxCollider) GetComponent(typeof(BoxCollider))).enabled = true;
    }

    public void AllStop(bool permanent)
    {
        // A final boss ignores AllStop; other callers need a Rigidbody present, because
        // GetComponent's result is used directly.
        if(finalBoss)
            return;
        stopped = true;
        ((Rigidbody) GetComponent(typeof(Rigidbody))).constraints = RigidbodyConstraints.FreezeAll;
        if(permanent)
            GameObject.Find("MenuCanvasAndScript").SendMessage("HandleAchievement", "TWR_Gains");
    }

    public void Update()
    {
        if(ejectButton)
        {
            ejectButton = false;
            Eject();
        }

        if(flyingDeath)
            return;

        // A hit within 0.6 units straight down counts as standing on ground.
        bool hit = (Physics.Raycast(transform.position, (Vector3.up * (-1)), 0.6f));
        if(hit)
        {
            if(grounded == false)
            {
                grounded = true;
                // A final boss that lands below y 1.6 with a body attached is frozen, spawns
                // keepFollowersAway and plays its stunned clip.
                if(finalBoss)
                {
                    if(transform.position.y < 1.6f && _rigidbody)
                    {
                        this._rigidbody.constraints = RigidbodyConstraints.FreezeAll;
                        Instantiate(keepFollowersAway, transform.position, Quaternion.identity);
                        anim.Play((appearance) + ("stunned"));
                    }
                }
            }
        }
        else
        {
            // Walking off ground switches to the jump clip, except while at the controls.
            if(grounded && !atControls)
            {
                anim.Play((appearance) + ("jump"));
                grounded = false;
            }
        }
    }

    public void FixedUpdate()
    {
        // A missing body is fetched and the step skipped. A final boss at the controls may have no
        // Rigidbody until Eject; its branches below never read _rigidbody.
        if(_rigidbody == null && !atControls)
            _rigidbody = (Rigidbody) GetComponent(typeof(Rigidbody));
        else
        {
            stepTimer -= Time.fixedDeltaTime;

            // When no avoid step keeps resetting the timer, it falls from -1 to below -5 in 4 s,
            // then target and facing are picked again. That happens when scared, with no target,
            // or as final boss. Otherwise the avoid step resets it to 0.05 and retargeting stops
            // after the first pick.
            if(stepTimer < -5f)
            {
                if(finishHimMode && !flyingDeath)
                {
                    // In finishHimMode each expiry sends "finalBoss" plus the cycle value, such as
                    // "finalBoss4", and sets the timer to 20. The next expiry is then 25 s later.
                    GameObject.Find("TalkingHeadCanvasHolder").SendMessage("RunDialogEvent", "finalBoss" + bossDialogCycle);
                    if(bossDialogCycle == 4)
                        bossDialogCycle = 5;
                    else if(bossDialogCycle == 5)
                        bossDialogCycle = 6;
                    else if(bossDialogCycle == 6)
                        bossDialogCycle = 3;
                    else
                        bossDialogCycle = 4;
                    stepTimer = 20;
                    return;
                }
                
                stepTimer = -1;
                GameObject[] heroMarkers = GameObject.FindGameObjectsWithTag("Player");
                int lowestDist = 1000;

                foreach(GameObject go in heroMarkers)
                {
                    // The facing is set on each new closest candidate, so it ends up on the final
                    // target.
                    if(lowestDist > Vector3.Distance(this.gameObject.transform.position, go.transform.position))
                    {
                        lowestDist = (int)Vector3.Distance(this.gameObject.transform.position, go.transform.position);
                        target = go.transform;
                        
                        if(target.position.x < this.transform.position.x)
                        {
                            Vector3 vicVec = this.transform.localScale;
                            vicVec.x = -1;
                            this.transform.localScale = vicVec;
                        }
                        else
                        {
                            Vector3 vicVec = this.transform.localScale;
                            vicVec.x = 1;
                            this.transform.localScale = vicVec;
                        }
                    }
                }
            }

            if(!finalBoss)
            {
                RaycastHit testHit = new RaycastHit();

                if(scared == false && stepTimer < 0 && target != null)
                {
                    // The timer is reset before the distance and speed checks, so while target is
                    // set and not scared it stays near zero.
                    stepTimer = 0.05f;

                    Vector3 CTarg = target.position - this.transform.position;
                    // Pushes only while farther than about 1.41 units (squared distance 2) and
                    // while x speed is under 4, which caps the speed this builds.
                    if(CTarg.sqrMagnitude > 2)
                    {
                        if(Mathf.Abs(_rigidbody.velocity.x) < 4)
                        {
                            {
                                CTarg.y = 0;
                                CTarg.Normalize();
                                // A non-trigger obstacle within 1.6 units swaps the move for a z
                                // move. For example, hit z = -3 gives Sign(2) = 1, so CTarg =
                                // (0,0,-1) and the force below is +z.
                                _rigidbody.SweepTest(CTarg.normalized, out testHit, 1.6f);
                                if(testHit.collider != null && testHit.collider.isTrigger == false)
                                {
                                    Debug.Log("hit");
                                    CTarg = Vector3.forward * -Mathf.Sign(5 + testHit.point.z);
                                }
                            }

                            // Past z -9.1 the z part of the direction is flipped before the push.
                            if(transform.position.z < -9.1f)
                                CTarg = new Vector3(CTarg.x, CTarg.y, -CTarg.z);

                            // CTarg points toward the target, so the negated force moves away,
                            // adding 2 units of velocity each time it fires.
                            _rigidbody.AddForce((-CTarg * 2f), ForceMode.VelocityChange);
                        }
                    }
                }

                if(CrowdManager.flagHeld(1))
                    scared = true;

                if(scared && !BossMan)
                {
                    wary = true;

                    Vector3 CTarg = Vector3.right;
                    CTarg.y = 0;
                    CTarg = Vector3.Normalize(CTarg);
                    this.chatty = false;

                    {
                        // Flee direction is +x unless a sweep along the current velocity finds a
                        // non-trigger obstacle, which swaps in a z direction as above.
                        _rigidbody.SweepTest(_rigidbody.velocity.normalized, out testHit, 1.6f);
                        if(testHit.collider != null && testHit.collider.isTrigger == false)
                            CTarg = Vector3.forward * -Mathf.Sign(5 + testHit.point.z);
                    }

            	    // An impulse, not a velocity change, so the speed gained each fixed step
            	    // depends on the body's mass.
            	    _rigidbody.AddForce((CTarg * 3.8f), ForceMode.Impulse);

                    if(!BossMan && !finalBoss)
                    {
                        Vector3 vicVec = this.transform.localScale;
                        // Turns the sprite against the flee direction: fleeing +x gives scale x
                        // -1.
                        vicVec.x = -Mathf.Sign(CTarg.x);
                        this.transform.localScale = vicVec;
                    }
                }
            }

            if(!finalBoss)
            {
                float vel = _rigidbody.velocity.magnitude;

                if(!(vel <= 0.01f) && !BossMan)
                {
                    anim.Play((appearance) + ("run"));

                    // Facing follows the x velocity only above 0.8 speed and while not chatting.
                    if(!this.chatty && vel > 0.8f && !BossMan)
                    {
                        Vector3 vicVec = this.transform.localScale;
                        vicVec.x = Mathf.Sign(_rigidbody.velocity.x);
                        this.transform.localScale = vicVec;
                    }

                    if(grounded)
                    {
                        float jump = Random.Range(0, 1f);
                        // While scared and grounded, each fixed step has a 3% chance of an upward
                        // 5 velocity hop.
                        if(scared && jump > 0.97f)
                        {
                            _rigidbody.AddForce(Vector3.up * 5, ForceMode.VelocityChange);
                            anim.Play((appearance) + ("jump"));
                        }
                    }
                    else
                        anim.Play((appearance) + ("jump"));
                }
                else
                {
                    idle = true;
                    // When still, each fixed step has a 0.5% chance to toggle chat and then face
                    // right, or left on a coin flip.
                    if(Random.Range(0, 1f) > 0.995f)
                    {
                        chatty = !chatty;

                        if(!BossMan)
                        {
                            Vector3 vicVec = this.transform.localScale;
                            vicVec.x = 1;
                            this.transform.localScale = vicVec;
                        }

                        if(Random.Range(0, 1f) > 0.5f)
                        {
                            Vector3 vicVec = this.transform.localScale;
                            vicVec.x = this.transform.localScale.x * -1;
                            this.transform.localScale = vicVec;
                        }

                        if(chatty)
                            anim.Play((appearance) + ("chat"));
                        else
                            anim.Play((appearance) + ("idle"));
                    }
                }
            }
            else
            {
                idle = true;
                // A final boss only idles or chats while at the controls.
                if(Random.Range(0, 1f) > 0.995f && atControls)
                {
                    chatty = !chatty;

                    if(chatty)
                        anim.Play((appearance) + ("chat"));
                    else
                        anim.Play((appearance) + ("idle"));
                }
            }
        }
    }
    
    public IEnumerator SetTarget(Transform t)
    {
        // Clearing target skips the avoid step for 0.5 s; a grounded body is stopped and hopped
        // first, and then the new target is set.
        target = null;
        if(grounded)
        {
            _rigidbody.velocity = Vector3.zero;
            _rigidbody.AddForce(Vector3.up * 3, ForceMode.VelocityChange);
        }
        yield return new WaitForSeconds(0.5f);
        target = t;
    }

    public void ForceJump()
    {
        // Velocity change (-1, 5, 0): a jump with a slight push toward -x.
        _rigidbody.AddForce(Vector3.up * 5 + Vector3.left, ForceMode.VelocityChange);
        anim.Play((appearance) + ("jump"));
    }
}
