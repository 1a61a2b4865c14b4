/*
 * Handles a destructible truck. Each collision with a player_projectile while Health is above zero
 * deals 10 damage, sets the sprite to DamagedColor and schedules a color reset half a second
 * later. When Health reaches zero or below, DeathFunction runs once, guarded by IsDead. It swaps
 * in the wrecked sprite, detaches the children, plays the explosion clip and throws the body
 * upward and the two wheels apart. It also shakes the camera and moves the truck and roof to layer
 * 21.
 */
using UnityEngine;

public class CivilianTruckScript : MonoBehaviour
{
    ScreenShake screenShake;
    public GameObject roof;
    public float Health;
    public GameObject Explosion;
    public GameObject[] Wheels;
    public Sprite WreckedSprite;
    bool IsDead;
    public AudioClip ExplosionSFX;
    AudioSource audioSource;
    Color DamagedColor = new Color32(255, 255, 255, 255);

    void Start()
    {
        GetProperties();
    }
    void GetProperties()
    {
        screenShake = GameObject.FindGameObjectWithTag("Cameraman").GetComponent<ScreenShake>();
        audioSource = GetComponent<AudioSource>();
    }
    void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "player_projectile" && Health > 0)
        {
            AttackHit(10);
        }
    }
    void AttackHit(float damage)
    {
        // The reset is scheduled before Health changes, so it also fires on the killing hit.
        Invoke("DamageRecover", 0.5f);
        Health -= damage;
        GetComponent<SpriteRenderer>().color = DamagedColor;
        if (Health <= 0)
        {
            DeathFunction();
        }
    }
    void DamageRecover()
    {
        GetComponent<SpriteRenderer>().color = new Color32(255, 255, 255, 255);
    }

    void WheelsAddForce()
    {
        Wheels[0].SendMessage("TurnOnShittyWheelJSCode", SendMessageOptions.DontRequireReceiver);
        Wheels[0].transform.Translate(0, 0, -0.5f);//Move up so it doesn't clip into ground
        Wheels[0].GetComponent<CapsuleCollider>().enabled = true;
        Wheels[0].GetComponent<Rigidbody>().useGravity = true;
        Wheels[0].GetComponent<Rigidbody>().isKinematic = false;
        // VelocityChange ignores mass, so Wheels[0] gets about -8.6 on x and Wheels[1] about 7.9
        // on x, whatever their Rigidbody mass.
        Wheels[0].GetComponent<Rigidbody>().AddForce(new Vector3(-8.6f, 0, -3.0f), ForceMode.VelocityChange);
        Wheels[1].SendMessage("TurnOnShittyWheelJSCode", SendMessageOptions.DontRequireReceiver);
        Wheels[1].transform.Translate(0, 0, -0.5f);
        Wheels[1].GetComponent<CapsuleCollider>().enabled = true;
        Wheels[1].GetComponent<Rigidbody>().useGravity = true;
        Wheels[1].GetComponent<Rigidbody>().isKinematic = false;
        Wheels[1].GetComponent<Rigidbody>().AddForce(new Vector3(7.9f, 0, -2f), ForceMode.VelocityChange);
    }
    void DeathFunction()
    {
        if (!IsDead)
        {
            IsDead = true;
            Explosion.SetActive(true);
            GetComponent<SpriteRenderer>().sprite = WreckedSprite;
            // Children are detached first, so the wheels and other children move independently of
            // the body under the forces applied below.
            transform.DetachChildren();
            PlaySFX();
            Destroy(this.GetComponent<FlashWhite>());
            Invoke("MakeLighter", 0.5f);
            // The upward force of 225000 (2500 times 90) meets the current mass; MakeLighter sets
            // the mass to 100 only half a second later.
            GetComponent<Rigidbody>().AddForce(new Vector3(0, 2500, 0) * 90);
            WheelsAddForce();
            screenShake.CameraShake(0.35f, 1);
            gameObject.layer = 21;
            // The wreck's collider becomes a 3 by 0.6 by 0.75 box centered 0.1 below the origin.
            gameObject.GetComponent<BoxCollider>().center = new Vector3(0, -0.1f, 0);
            gameObject.GetComponent<BoxCollider>().size = new Vector3(3, 0.6f, 0.75f);
            roof.gameObject.layer = 21;
        }
    }
    void MakeLighter()
    {
        GetComponent<Rigidbody>().mass = 100;
    }
    void PlaySFX()
    {
        audioSource.clip = ExplosionSFX;
        audioSource.Play();
    }
}
