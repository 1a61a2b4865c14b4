/*
 * Controls a flying enemy in one of two modes. With bombing set, FixedUpdate sweeps it back and
 * forth past the xMin–xMax strip. It turns by flipping localScale.x and drops a parented bomb for
 * every 0.7 s spent near the strip. Otherwise, once isGoingUpAndDown is set (as StartVulture
 * does), it alternates between UpAndDown, which trails the player and then climbs, and DiveAction,
 * which swoops down and releases a bomb; the isGoingUpAndDown and isDiving flags and their two
 * timers hand control back and forth. AttackHit lowers Health, and FixedUpdate turns Health at or
 * below zero into a one-time death that ends with SpawnParts scattering the body.
 */
using UnityEngine;

public class VultureScript : MonoBehaviour
{
    public GameObject tankBombPrefab;
    /// <summary>
    /// Last bomb instantiated; DiveAction releases it only while it is still parented to the
    /// vulture.
    /// </summary>
    public GameObject tankBombReady;
    /// <summary>
    /// upDownTimer and diveTimer are the phase clocks of UpAndDown and DiveAction, in seconds of
    /// fixed time; speed scales both the vertical moves and the Lerp fractions.
    /// </summary>
    public float Health, speed, upDownTimer, diveTimer;

    public GameObject player;
    public bool isGoingUpAndDown, isDiving, IsDead;
    /// <summary>
    /// Part objects used for the damage tint and the death break-up; SpawnParts clones indices 1 to
    /// 5 and needs each clone to carry a Rigidbody and a BoxCollider.
    /// </summary>
    public GameObject[] VultureSpritesRenderers;
    public AnimationClip DeathClip;
    public Sprite EngineCowlTurnOff;
    public GameObject gibs;
    public GameObject bigExplosionPrefab;

    /// <summary>
    /// Range the hover x is clamped to; in bombing mode the turn points lie 10 units beyond it and
    /// bombs drop within 8 units of it.
    /// </summary>
    public float xMin, xMax;

    public AudioSource overlaySounds;
    public AudioClip diveSound, deathWineSound, explosionSound;



    /// <summary>
    /// chasingLimo only chooses the x offset in Start; bombing switches FixedUpdate into the sweep
    /// pattern.
    /// </summary>
    public bool chasingLimo, bombing;

    private Rigidbody rigid;
    /// <summary>
    /// xDistance is the vulture's x minus the player's, so it is positive when the vulture is to
    /// the player's right; xDistanceTarget is the x offset it tries to keep from the player.
    /// </summary>
    private float xDistance;
    private float xDistanceTarget;
    private float dropTimer;
    private Animator anim;
    Color DamagedColor = new Color32(255, 141, 141, 255);

    private void Start()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        // Offset ahead of the player in x: 27 when chasing the limo, else 8. For example, a player
        // at x=3 gives a hover target of 11 before clamping.
        if (chasingLimo)
        {
            xDistanceTarget = 27;
        }
        else
        {
            xDistanceTarget = 8;
        }

        rigid = GetComponent<Rigidbody>();
        anim = GetComponent<Animator>();
    }

    public void StartVulture()
    {
        // Starts the hover cycle and looks the player up again, so a tagged object present now is
        // used even if none was found in Start.
        isGoingUpAndDown = true;
        player = GameObject.FindGameObjectWithTag("Player");
    }

    void FixedUpdate()
    {
        if (bombing)
        {
            // Velocity is reset every step, so the climb or descent added below lasts only while
            // its condition holds. With localScale.x = 1 the vulture moves along -right at 5
            // units/s; with -1 it moves along +right.
            rigid.velocity = transform.right * -5 * transform.localScale.x;

            // Left of xMin-10 the scale flips to -1, so the vulture heads back. Between xMin-10
            // and xMin it climbs at an extra 2 units/s while still heading out (scale > 0) and
            // sinks at the same rate after turning.
            if (transform.transform.position.x < xMin - 10)
            {
                transform.localScale = new Vector3(-1, 1, 1);

            }
            else if (transform.position.x < xMin)
            {
                if (transform.localScale.x > 0)
                {
                    rigid.velocity += transform.up * 2f;
                }
                else
                {
                    rigid.velocity += -transform.up * 2f;
                }
            }

            // The right-hand turn point only flips the scale; there is no height change on that
            // side.
            if (transform.transform.position.x > xMax + 10)
            {
                transform.localScale = new Vector3(1, 1, 1);
            }

            //check if we are within range so we may drop bombs
            if (transform.transform.position.x > xMin - 8)
            {
                if (transform.transform.position.x < xMax + 8)
                {
                    dropTimer += Time.fixedDeltaTime;
                }
            }

            // One bomb per 0.7 s of in-range time. Each bomb is placed 0.1 nearer in z and
            // parented so it travels with the vulture.
            if (dropTimer > .7f)
            {
                dropTimer = 0;
                tankBombReady = Instantiate(tankBombPrefab, new Vector3(transform.position.x, transform.position.y, transform.position.z - .1f), transform.rotation);
                tankBombReady.transform.parent = transform;
            }
        }

        // The bombing sweep above runs even without a player; everything below needs one.
        if (player == null)
        {
            return;
        }

        xDistance = transform.position.x - player.transform.position.x;
        // Movement stops once the animator's IsDead flag is set, but the death check below still
        // runs.
        if (!anim.GetBool("IsDead"))
        {
            if (isGoingUpAndDown)
            {
                UpAndDown();
            }
            // isGoingUpAndDown takes precedence, so a dive only runs after UpAndDown clears that
            // flag.
            if (isDiving && !isGoingUpAndDown)
            {
                DiveAction();
            }
        }

        // IsDead makes this block run once. The object is destroyed DeathClip.length - 0.3 s later
        // while SpawnParts is invoked after 1 s, so the break-up only happens when the clip is
        // longer than 1.3 s.
        if (Health <= 0 && !IsDead)
        {
            overlaySounds.PlayOneShot(deathWineSound);
            anim.SetBool("IsDead", true);
            Destroy(gameObject, DeathClip.length - .3f);
            IsDead = true;
            Invoke("SpawnParts", 1);
            foreach (GameObject g in VultureSpritesRenderers)
            {
                g.GetComponent<SpriteRenderer>().color = new Color32(255, 141, 141, 255);
            }
        }
    }

    void UpAndDown()
    {
        upDownTimer += 1 * Time.fixedDeltaTime;

        // Each step closes a fraction speed/2·dt of the gap to the clamped point ahead of the
        // player and keeps the current y. For example, speed 4 at dt 0.02 closes 4% of the gap per
        // step. z follows the player but stays within -7.83..-1.44.
        transform.position = Vector3.Lerp(transform.position, new Vector3(Mathf.Clamp(player.transform.position.x + xDistanceTarget, xMin, xMax), transform.position.y, Mathf.Clamp(player.transform.position.z, -7.83f, -1.44f)), speed / 2 * Time.fixedDeltaTime);

        // IsAttacking is on whenever the vulture is at or below y = 5.
        if (transform.position.y <= 5)
        {
            anim.SetBool("IsAttacking", true);
        }
        else
        {
            anim.SetBool("IsAttacking", false);
        }


        // Timeline of upDownTimer: for the first 5 s the vulture sinks at speed. During 5.3–6.3 s
        // and after 7 s it climbs while y ≤ 10. At other moments past 5 s it holds height and
        // starts a dive once y ≥ 10, which in practice happens as soon as a climb lifts it past
        // 10.
        if (upDownTimer < 5)
        {
            transform.position += Vector3.down * speed * Time.fixedDeltaTime;
        }

        //FIRST rise up attempt
        else if (upDownTimer > 5.3f && upDownTimer < 6.3f && transform.position.y <= 10f)
        {
            transform.position += Vector3.up * speed * Time.fixedDeltaTime;
        }
        //NEXT rise up attempt after a second
        else if (upDownTimer > 7 && transform.position.y <= 10)
        {
            transform.position += Vector3.up * speed * Time.fixedDeltaTime;
        }
        //lastly just dive if like this
        else if (upDownTimer > 5)
        {
            if (transform.position.y >= 10)
            {
                overlaySounds.PlayOneShot(diveSound);
                // Starting a dive resets the hover clock, swaps the flags and spawns the parented
                // bomb that DiveAction later drops.
                upDownTimer = 0;
                isGoingUpAndDown = false;
                isDiving = true;
                tankBombReady = Instantiate(tankBombPrefab, new Vector3(transform.position.x, transform.position.y, transform.position.z - .1f), transform.rotation);
                tankBombReady.transform.parent = transform;
            }
        }
    }

    void DiveAction()
    {
        diveTimer += 1 * Time.fixedDeltaTime;

        // After 0.9 s the still-parented bomb is released once: the parent check stops repeats,
        // and the bomb is told to prepare, detached and given a -20 x impulse.
        if (tankBombReady != null)
        {
            if (diveTimer > .9f)
            {
                if (tankBombReady.transform.parent != null)
                {
                    tankBombReady.SendMessage("DeathPreperation");
                    tankBombReady.transform.parent = null;
                    tankBombReady.GetComponent<Rigidbody>().AddForce(new Vector3(-20, 0, 0), ForceMode.Impulse);
                }
            }
        }

        //Going Down Phase
        if (diveTimer < 1)
        {
            // Each Lerp target is set relative to the current y, so it is never reached. With
            // speed 4 at dt 0.02 the fraction is 0.08, so y drops 0.4 per step (20 units/s) while
            // the body tilts toward 25°. The x target sits 8 left of the usual offset.
            transform.position = Vector3.Lerp(transform.position, new Vector3(player.transform.position.x + xDistanceTarget - 8, transform.position.y - 5, transform.position.z), speed * Time.fixedDeltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 25), 3 * Time.fixedDeltaTime);
        }
        else if (diveTimer > 1 && diveTimer < 2)//Going UP Phase
        {
            // Climbs toward a point 10 left of the usual offset while the tilt levels out.
            transform.position = Vector3.Lerp(transform.position, new Vector3(player.transform.position.x + xDistanceTarget - 10, transform.position.y + 5, transform.position.z), speed * Time.fixedDeltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), 3 * Time.fixedDeltaTime);
        }
        else if (diveTimer > 2 && diveTimer < 3)//Going UP Phase to max
        {
            // Returns toward the usual x offset, climbing more slowly and tilting to -25°.
            transform.position = Vector3.Lerp(transform.position, new Vector3(player.transform.position.x + xDistanceTarget, transform.position.y + 3, transform.position.z), speed * Time.fixedDeltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, -25), 3 * Time.fixedDeltaTime);
        }
        else if (diveTimer > 3 && diveTimer < 5)
        {
            // From 3 to 5 s the vulture sinks toward y = 2 and levels out. While it is no further
            // right of the player than the offset, a second Lerp toward the clamped hover x at y +
            // 0.8 counters that sink.
            transform.position = Vector3.Lerp(transform.position, new Vector3(player.transform.position.x + xDistanceTarget, 2, transform.position.z), speed * Time.fixedDeltaTime);
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(0, 0, 0), 3 * Time.fixedDeltaTime);

            if (xDistance <= xDistanceTarget)
            {
                transform.position = Vector3.Lerp(transform.position, new Vector3(Mathf.Clamp(player.transform.position.x + xDistanceTarget, xMin, xMax), transform.position.y + .8f, transform.position.z), speed * Time.fixedDeltaTime);
            }
        }
        // After 5 s control returns to UpAndDown with upDownTimer at 5.01, which skips the 5 s
        // descent and goes straight to the climbing windows; the player is looked up again.
        if (diveTimer > 5)
        {
            isDiving = false;
            isGoingUpAndDown = true;
            diveTimer = 0;
            upDownTimer = 5.01f;
            player = GameObject.FindGameObjectWithTag("Player");
        }
    }
    public void AttackHit(float damage)
    {
        // Each hit schedules its own DamageRecover 0.5 s later, so the tint clears 0.5 s after the
        // first of several quick hits. Health may go negative; FixedUpdate's death check reacts on
        // the next fixed step.
        Invoke("DamageRecover", .5f);

        Health -= damage;
        foreach (GameObject g in VultureSpritesRenderers)
        {
            g.GetComponent<SpriteRenderer>().color = new Color32(255, 141, 141, 255);
        }
    }

    void DamageRecover()
    {
        foreach (GameObject g in VultureSpritesRenderers)
        {
            g.GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
        }
    }

    void SpawnParts()
    {
        // Needs a child named Body with a SpriteRenderer; hiding it leaves the separate part
        // objects, all activated below, as the visible remains.
        transform.Find("Body").GetComponent<SpriteRenderer>().enabled = false;

        Instantiate(gibs, transform.position, Quaternion.identity);
        Instantiate(bigExplosionPrefab, transform.position, Quaternion.identity);

        foreach (GameObject g in VultureSpritesRenderers)
        {
            g.SetActive(true);
        }

        overlaySounds.PlayOneShot(explosionSound);

        // Indices 1 to 5 are each cloned at their world position, flung with a velocity change and
        // given enabled colliders so they tumble as loose debris. The array needs at least six
        // entries; entry 0 is activated but never cloned.
        GameObject leg = Instantiate(VultureSpritesRenderers[1], new Vector3(VultureSpritesRenderers[1].transform.position.x, VultureSpritesRenderers[1].transform.position.y, VultureSpritesRenderers[1].transform.position.z - 2.3f), Quaternion.identity);
        leg.GetComponent<Rigidbody>().AddForce(new Vector3(3, 6, 0), ForceMode.VelocityChange);
        leg.GetComponent<BoxCollider>().enabled = true;
        // Pooled explosions are parented to the flying pieces so they move with them.
        GameObject explo3 = PoolMaster.SpawnReference("isoSplodeB", "isoSplodeB", leg.transform.position);
        leg.transform.Rotate(0, 0, 70);
        explo3.transform.parent = leg.transform;

        GameObject wing = Instantiate(VultureSpritesRenderers[2], new Vector3(VultureSpritesRenderers[2].transform.position.x, VultureSpritesRenderers[2].transform.position.y + .5f, VultureSpritesRenderers[2].transform.position.z + .05f), Quaternion.identity);
        wing.GetComponent<Rigidbody>().AddForce(new Vector3(-4, 15, 0), ForceMode.VelocityChange);
        wing.transform.Rotate(0, 0, -98);
        wing.GetComponent<BoxCollider>().enabled = true;
        // The wing clone swaps to the EngineCowlTurnOff sprite.
        wing.GetComponent<SpriteRenderer>().sprite = EngineCowlTurnOff;
        GameObject explo = PoolMaster.SpawnReference("isoSplode", "isoSplode", wing.transform.position);
        explo.transform.position += Vector3.down * .5f;
        explo.transform.parent = wing.transform;

        GameObject tail = Instantiate(VultureSpritesRenderers[3], VultureSpritesRenderers[3].transform.position, Quaternion.identity);
        tail.GetComponent<Rigidbody>().AddForce(new Vector3(-18, 1, 0), ForceMode.VelocityChange);
        // The tail also spins about x and needs a SphereCollider as well as the BoxCollider.
        tail.GetComponent<Rigidbody>().AddTorque(new Vector3(20, 0, 0), ForceMode.VelocityChange);
        tail.GetComponent<BoxCollider>().enabled = true;
        tail.GetComponent<SphereCollider>().enabled = true;

        GameObject leg2 = Instantiate(VultureSpritesRenderers[4], new Vector3(VultureSpritesRenderers[4].transform.position.x, VultureSpritesRenderers[4].transform.position.y, VultureSpritesRenderers[4].transform.position.z - 1.6f), Quaternion.identity);
        leg2.GetComponent<Rigidbody>().AddForce(new Vector3(-15, .3f, .08f), ForceMode.VelocityChange);
        leg2.transform.Rotate(0, 0, 78);
        leg2.GetComponent<BoxCollider>().enabled = true;
        GameObject explo2 = PoolMaster.SpawnReference("isoSplodeC", "isoSplodeC", leg2.transform.position);
        explo2.transform.parent = leg2.transform;

        GameObject leg3 = Instantiate(VultureSpritesRenderers[5], new Vector3(VultureSpritesRenderers[5].transform.position.x, VultureSpritesRenderers[5].transform.position.y, VultureSpritesRenderers[5].transform.position.z - 1.1f), Quaternion.identity);
        leg3.GetComponent<Rigidbody>().AddForce(new Vector3(14, .5f, -.1f), ForceMode.VelocityChange);
        leg3.transform.Rotate(0, 0, 150);
        leg3.GetComponent<BoxCollider>().enabled = true;
    }
}
