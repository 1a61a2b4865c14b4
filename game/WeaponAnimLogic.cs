/*
 * Drives a held weapon's visuals and hit effects. SetWeaponAnim is private, so outside code can
 * only reach it by message. It loads the animator controller from Resources by weapon name and
 * toggles the sprite, the chainsaw object and the riot shield collider to match. The public effect
 * methods each sample an overlap sphere on the whoToHurt layers around this object, play a whoosh
 * or hit sound, and push or damage what they find through AttackHit messages. Chainsaw_Effect
 * hands off to the chainsaw object instead.
 */
using UnityEngine;

public class WeaponAnimLogic : MonoBehaviour
{
    private Animator animator;
    public GameObject decalDrawer;
    public LayerMask whoToHurt;
    public GameObject riotShieldCollider;

    public GameObject chainsaw;

    public AudioClip wrenchHit, wrenchWoosh, batHit, batWoosh, batCrack;



    private AudioSource audioS;


    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        audioS = GetComponent<AudioSource>();
        // Any inspector value is replaced by the object named Decals; Wrench_Effect sends blood
        // splatters to it.
        decalDrawer = GameObject.Find("Decals");
    }
    void SetWeaponAnim(string selectedWeapon)
    {
        // The chainsaw object is toggled before the animator check, so it follows the weapon name
        // even on a call that only fetches the animator.
        if (selectedWeapon == "Chainsaw")
        {
            chainsaw.SetActive(true);
        }
        else
        {
            chainsaw.SetActive(false);
        }

        // If the animator was not cached yet, this call only fetches it; the controller is set on
        // the next call.
        if (animator == null)
        {
            animator = GetComponent<Animator>();
        }
        else
        {
            if (selectedWeapon == "Bat")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                // Each controller comes from a Resources asset named Weapon_<name>_Anim_Control;
                // the as-cast yields null if the asset is missing or is not a controller.
                animator.runtimeAnimatorController = Resources.Load("Weapon_Bat_Anim_Control") as RuntimeAnimatorController;
            }

            else if (selectedWeapon == "Wrench")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                animator.runtimeAnimatorController = Resources.Load("Weapon_Wrench_Anim_Control") as RuntimeAnimatorController;
            }

            else if (selectedWeapon == "Brick")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                animator.runtimeAnimatorController = Resources.Load("Weapon_Brick_Anim_Control") as RuntimeAnimatorController;
            }

            else if (selectedWeapon == "Chainsaw")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                animator.runtimeAnimatorController = Resources.Load("Weapon_Chainsaw_Anim_Control") as RuntimeAnimatorController;
            }

            else if (selectedWeapon == "Anchor")
            {
                // The anchor is the only listed weapon that hides this sprite.
                GetComponent<SpriteRenderer>().enabled = false;
                animator.runtimeAnimatorController = Resources.Load("Weapon_Anchor_Anim_Control") as RuntimeAnimatorController;
            }

            else if (selectedWeapon == "Snowball")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                animator.runtimeAnimatorController = Resources.Load("Weapon_Snowball_Anim_Control") as RuntimeAnimatorController;
            }

            else if (selectedWeapon == "Axe")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                animator.runtimeAnimatorController = Resources.Load("Weapon_Axe_Anim_Control") as RuntimeAnimatorController;
            }

            else if (selectedWeapon == "Spanner")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                animator.runtimeAnimatorController = Resources.Load("Weapon_Spanner_Anim_Control") as RuntimeAnimatorController;
            }

            else if (selectedWeapon == "Racket")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                animator.runtimeAnimatorController = Resources.Load("Weapon_Racket_Anim_Control") as RuntimeAnimatorController;
            }

            else if (selectedWeapon == "FishingNet")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                animator.runtimeAnimatorController = Resources.Load("Weapon_FishingNet_Anim_Control") as RuntimeAnimatorController;
            }

            else if (selectedWeapon == "PopsiCan")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                animator.runtimeAnimatorController = Resources.Load("Weapon_PopsiCan_Anim_Control") as RuntimeAnimatorController;
            }

            else if (selectedWeapon == "RiotShield")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                animator.runtimeAnimatorController = Resources.Load("Weapon_RiotShield_Anim_Control") as RuntimeAnimatorController;
            }


            else if (selectedWeapon == "Molotov")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                animator.runtimeAnimatorController = Resources.Load("Weapon_Molotov_Anim_Control") as RuntimeAnimatorController;
            }

            else if (selectedWeapon == "Haymarket_Bomb")
            {
                GetComponent<SpriteRenderer>().enabled = true;
                animator.runtimeAnimatorController = Resources.Load("Weapon_Haymarket_Bomb_Anim_Control") as RuntimeAnimatorController;
            }
            else
            {
                // Unknown names hide the sprite and clear the controller.
                GetComponent<SpriteRenderer>().enabled = false;
                animator.runtimeAnimatorController = null;
            }

            // The shield collider is optional; when assigned, it is active only for RiotShield.
            if (riotShieldCollider != null)
            {
                if (selectedWeapon == "RiotShield")
                {
                    riotShieldCollider.SetActive(true);
                }
                else
                {
                    riotShieldCollider.SetActive(false);
                }
            }

        }

    }

    public void Bat_Effect()
    {
        // Radius 1.3 around this object, limited to the whoToHurt layers.
        Collider[] hitColliders = Physics.OverlapSphere(gameObject.transform.position, 1.3f, (int)whoToHurt);
        if (hitColliders.Length == 0)//nothing was hit, it was a whoosh
        {
            audioS.PlayOneShot(batWoosh);
        }
        else if (Random.value < .5f)
        {
            // Any hit picks the plain hit or the crack sound with equal chance.
            audioS.PlayOneShot(batHit);

        }
        else
        {
            audioS.PlayOneShot(batCrack);
        }
        int i = 0;

        while (i < hitColliders.Length)
        {
            // dir points from the target to the weapon. Its length is measured to the target's
            // transform, not its nearest surface, so it can exceed the 1.3 radius.
            Vector3 dir = gameObject.transform.position - hitColliders[i].gameObject.transform.position;
            float magnitude = dir.magnitude;
            Vector3 normalized = dir / magnitude;
            if (hitColliders[i].GetComponent<Rigidbody>() != null)
            {
                //explode unless target is a dozer
                if (hitColliders[i].name.Contains("dozer") == false)
                {
                    // Non-dozer bodies get an explosion velocity change of 10 with upward modifier
                    // 0.75; a radius of 0 applies the full force regardless of distance.
                    hitColliders[i].GetComponent<Rigidbody>().AddExplosionForce(10, gameObject.transform.position, 0f, .75f, ForceMode.VelocityChange);
                }

                // Rigidbodies on layer 13 take an extra flat 50 on top of the distance damage.
                if (hitColliders[i].gameObject.layer == 13)
                {
                    hitColliders[i].BroadcastMessage("AttackHit", 50, SendMessageOptions.DontRequireReceiver);
                }
            }

            //hurt by distance
            float ogAtt = 25f / magnitude;
            // Damage is 25 divided by the distance: 0.5 units gives 50, 1.25 gives 20.
            // BroadcastMessage also reaches the target's children.
            if (ogAtt > 0f)
            {
                hitColliders[i].BroadcastMessage("AttackHit", ogAtt, SendMessageOptions.DontRequireReceiver);
            }


            i++;
        }
    }


    public void Racket_Effect()
    {
        // Radius 1.2; the racket deals no damage and only reverses the velocity of bodies on the
        // GacyLeader layer.
        Collider[] hitColliders = Physics.OverlapSphere(gameObject.transform.position, 1.2f, (int)whoToHurt);
        if (hitColliders.Length == 0)//nothing was hit, it was a whoosh
        {
            audioS.PlayOneShot(batWoosh);
        }
        else
        {
            for (int i = 0; i < hitColliders.Length; i++)
            {
                // GacyLeader bodies have their velocity reversed, which requires a Rigidbody on
                // them, and play a hit at 0.1 volume. Other hits play a crack only while the
                // source is silent, so several contacts don't stack sounds.
                if (hitColliders[i].gameObject.layer == LayerMask.NameToLayer("GacyLeader"))
                {
                    audioS.PlayOneShot(batHit, .1f);
                    hitColliders[i].GetComponent<Rigidbody>().velocity *= -1;

                }
                else
                {
                    if (audioS.isPlaying == false)
                    {
                        audioS.PlayOneShot(batCrack, .1f);
                    }
                }

            }
        }

    }

    public void Wrench_Effect()
    {
        // Shortest reach of the three, a 0.8 radius.
        Collider[] hitColliders = Physics.OverlapSphere(gameObject.transform.position, .8f, (int)whoToHurt);
        if (hitColliders.Length == 0)//nothing was hit, it was a whoosh
        {
            audioS.PlayOneShot(wrenchWoosh);
        }
        else
        {
            audioS.PlayOneShot(wrenchHit);
        }
        int i = 0;

        while (i < hitColliders.Length)
        {
            Vector3 dir = gameObject.transform.position - hitColliders[i].gameObject.transform.position;
            float magnitude = dir.magnitude;
            Vector3 normalized = dir / magnitude;
            if (hitColliders[i].GetComponent<Rigidbody>() != null)
            {
                // A light push: velocity change 2 with upward modifier 0.1.
                hitColliders[i].GetComponent<Rigidbody>().AddExplosionForce(2, gameObject.transform.position, 0f, .1f, ForceMode.VelocityChange);

            }
            // Every target is told the hit type before taking the flat 15 damage below.
            hitColliders[i].SendMessage("TypeHit", "wrench", SendMessageOptions.DontRequireReceiver);


            //hurt flat amount
            hitColliders[i].BroadcastMessage("AttackHit", 15, SendMessageOptions.DontRequireReceiver);

            // badguy-tagged targets also emit 30 particles and a blood splatter at the weapon's
            // position, once per such collider.
            if (hitColliders[i].gameObject.tag == "badguy")
            {
                GetComponent<ParticleSystem>().Emit(30);
                decalDrawer.SendMessage("BloodSplatter", gameObject.transform.position);
            }

            i++;
        }
    }

    public void Chainsaw_Effect()
    {
        // Needs the chainsaw object to carry PlayerChainsawCollision; SetWeaponAnim activates that
        // object only for Chainsaw.
        chainsaw.GetComponent<PlayerChainsawCollision>().TurnSawOn();
    }
}
