/*
 * Destructible tank that blows up some time after being shot down to zero health. Each
 * player-projectile collision takes 5 from Health. Reaching zero the first time lights the fire
 * and schedules DeathFunction after fuse seconds. DeathFunction hides the sprite, removes the fire
 * and collider, shakes the camera, spawns the explosion, plays the first SFX clip, triggers
 * damageAndRepel, and destroys the tank 1.5 s later.
 */
using UnityEngine;

public class ThrowableTankScript : MonoBehaviour
{  
    public int Health;
    public Color32 DamagedColor;
    public GameObject Fire;
    public GameObject BigExplosion;
    public AudioClip[] SFXClips;
    public DamageAndRepel damageAndRepel;
    public float fuse;

    bool IsDead = false;

    AudioSource audioSource;
    ScreenShake screenShake;

    Renderer spriteRenderer;

    // Start is called before the first frame update
    void Start()
    {
        audioSource = this.GetComponent<AudioSource>();
        screenShake = FindObjectOfType<ScreenShake>();
        spriteRenderer = this.GetComponent<SpriteRenderer>();
    }

    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "player_projectile")
        {
            AttackHit();
        }
    }

    void AttackHit(int damageTaken = 5)
    {
        Health -= damageTaken;
        // IsDead stops later hits from scheduling a second explosion; e.g. Health 10 needs two
        // hits to reach 0. DeathPreperation is public and sets IsDead itself when called directly.
        if (Health <= 0 && IsDead == false)
        {
            DeathPreperation();
            IsDead = true;
        }
    }

    public void DeathPreperation()
    {
        Fire.SetActive(true);
        Invoke("DeathFunction", fuse);
        IsDead = true;
    }

    void DeathFunction()
    {
        Destroy(this.gameObject, 1.5f);
        spriteRenderer.enabled = false;
        Destroy(Fire);

        ShakeScreen();

        this.GetComponent<SphereCollider>().enabled = false;
        GameObject exp = Instantiate(BigExplosion, transform.position, Quaternion.identity) as GameObject;

        //SFX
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
        screenShake.CameraShake(0.5f, 1.25f); 
    }
}
