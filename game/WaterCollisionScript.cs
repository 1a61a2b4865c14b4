/*
 * Liquid projectile that bursts at most once, guarded by alreadyBurst. Water bursts through solid
 * collisions and pushes any Rigidbody it hits along x. Vomit and Mutagen burst only through
 * trigger contacts and damage Player- or follower-tagged objects with AttackHit. Either way a
 * splash is spawned and destroyed after half or all of the Splash clip, then the projectile
 * destroys itself; Zbounds contacts remove it with no splash.
 */
using UnityEngine;

public class WaterCollisionScript : MonoBehaviour
{
    public GameObject WaterSplash;
    private MenuLogic menu;

    public float Damage;
    /// <summary>
    /// When set, contacts above y = 1.5 are ignored, so the projectile keeps flying until it is
    /// low.
    /// </summary>
    public bool holdOffOnBurst;
    public AnimationClip Splash;
    /// <summary>
    /// Impulse along x given to rigidbodies that water hits; the negative default pushes toward -x.
    /// </summary>
    public int pushbackForce = -25;
    public LiquidType liquidType;

    public bool alreadyBurst;

    public enum LiquidType
    {
        Water,
        Vomit,
        Mutagen
    }

    private void Start()
    {
        menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();

        // Vomit gets an upward impulse of 10 on spawn.
        if (liquidType == LiquidType.Vomit)
        {
            GetComponent<Rigidbody>().AddForce(new Vector3(0, 10, 0), ForceMode.Impulse);
        }

        // When entry 14 of levelStates meets its requirementsFor3Gears value and unlockable 14 is
        // enabled, the push weakens from -25 to -7.
        if (menu.levelStates[14] >= menu.requirementsFor3Gears[14] && menu.unlockablesEnabled[14] == true)
        {
            pushbackForce = -7;
        }
    }

    private void OnCollisionEnter(Collision col)
    {
        if (alreadyBurst)
        {
            return;
        }
        // Vomit and Mutagen ignore solid collisions; they are handled in OnTriggerEnter.
        if (liquidType == LiquidType.Vomit || liquidType == LiquidType.Mutagen)
        {
            return;
        }
        else
        {
            if (holdOffOnBurst)
            {
                if (transform.position.y > 1.5f)
                {
                    return;
                }
            }

            // Hitting a Rigidbody uses a splash lasting half the clip; other surfaces get the full
            // clip, and Zbounds ends the projectile with no splash.
            if (col.gameObject.GetComponent<Rigidbody>() != null)
            {
                alreadyBurst = true;
                col.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(pushbackForce, 0, 0), ForceMode.Impulse);
                GameObject splosh = Instantiate(WaterSplash, transform.position, Quaternion.identity);
                Destroy(splosh, Splash.length * .5f);
                Destroy(gameObject);
            }
            else if (col.gameObject.tag != "Zbounds")
            {
                alreadyBurst = true;
                GameObject splosh = Instantiate(WaterSplash, transform.position, Quaternion.identity);
                Destroy(splosh, Splash.length);
                Destroy(gameObject);
            }
            else
            {
                Destroy(gameObject);
            }
        }


    }
    void OnTriggerEnter(Collider other)
    {

        if (alreadyBurst)
        {
            return;
        }
        // Water ignores triggers; it bursts only in OnCollisionEnter.
        if (liquidType == LiquidType.Water)
        {
            return;
        }

        if (holdOffOnBurst)
        {
            if (transform.position.y > 1.5f)
            {
                return;
            }
        }

        // Only these three tags take damage. SendMessage is used without DontRequireReceiver, so
        // the target is expected to have an AttackHit method.
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2")
        {
            alreadyBurst = true;
            other.gameObject.SendMessage("AttackHit", Damage);
            GameObject splosh = Instantiate(WaterSplash, transform.position, Quaternion.identity);
            Destroy(splosh, Splash.length * .5f);
            Destroy(gameObject);
        }
        else if (other.gameObject.tag != "Zbounds")
        {
            alreadyBurst = true;
            GameObject splosh = Instantiate(WaterSplash, transform.position, Quaternion.identity);
            Destroy(splosh, Splash.length);
            Destroy(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

    }


}
