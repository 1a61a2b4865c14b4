/*
 * Sets off a bomb that explodes at once on touching a player projectile, an untagged collider or
 * the floor. It also arms a fuse when AttackHit takes Health to zero. The explosion hides the
 * sprite and shadow, disables the collider, shakes the camera, spawns BigExplosion, plays the
 * first clip and runs DamageAndRepel.F_Em_Up. The object, or its parent if it has one, is
 * destroyed 1.5 seconds later so the sound can still play.
 */
using UnityEngine;

public class DropBomb : MonoBehaviour
{
    public int Health;
    public Color32 DamagedColor;
    public GameObject Fire, BigExplosion;
    public AudioClip[] SFXClips;
    public DamageAndRepel damageAndRepel;
    public float fuse;

    private bool IsDead;
    private AudioSource audioSource;
    private ScreenShake screenShake;
    private Renderer spriteRenderer;

    public GameObject shaddow;

    void Start()
    {
        audioSource = GetComponent<AudioSource>();
        screenShake = FindObjectOfType<ScreenShake>();
        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    void OnCollisionEnter(Collision col)
    {
        if(col.gameObject.tag == "player_projectile" || col.gameObject.tag == "Untagged" || col.gameObject.tag == "floor")
        {
            // Cancelling a pending fuse first stops the timed DeathFunction from setting off a
            // second explosion.
            CancelInvoke("DeathFunction");
            DeathFunction();
        }
    }

    /// <summary>
    /// The default of 5 applies when AttackHit arrives without an argument. IsDead keeps later hits
    /// from arming the fuse again.
    /// </summary>
    void AttackHit(int damageTaken = 5)
    {
        Health -= damageTaken;
        if (Health <= 0 && !IsDead)
        {
            DeathPreperation();
            IsDead = true;
        }
    }

    public void DeathPreperation()
    {
        if(Fire != null)
        {
            Fire.SetActive(true);
        }
        Invoke("DeathFunction", fuse);
		IsDead = true;
    }

    void DeathFunction()
    {

        // With a parent, the whole parent hierarchy is destroyed rather than just this object.
        if(transform.parent != null)
        {
            Destroy(transform.parent.gameObject, 1.5f);
        } else
        {
            Destroy(gameObject, 1.5f);
        }

        if(shaddow != null)
        {
            shaddow.SetActive(false);
        }

        spriteRenderer.enabled = false;
        if (Fire != null)
        {
            Destroy(Fire);
        }
        ShakeScreen();
        // Disabling the collider keeps further contacts from calling DeathFunction again during
        // the 1.5-second wait.
        gameObject.GetComponent<SphereCollider>().enabled = false;
        GameObject BigExplosionPrefab = Instantiate(BigExplosion, transform.position, Quaternion.identity);
        PlaySFX(SFXClips[0]);
        damageAndRepel.F_Em_Up();
        
    }

    void PlaySFX(AudioClip clip)
    {
        audioSource.clip = clip;
        audioSource.Play();
    }

    void ShakeScreen()
    {
        screenShake.CameraShake(0.2f, 0.2f);
    }
}
