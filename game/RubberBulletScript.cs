using UnityEngine;

public class RubberBulletScript : MonoBehaviour
{
    // Use this for initialization
    MenuLogic menu;
    void Start () {
        menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();
        // When entry 11 meets its three-gear requirement and its unlockable is enabled, damage is
        // halved, for example 10 becomes 5.
        if (menu.levelStates[11] >= menu.requirementsFor3Gears[11] && menu.unlockablesEnabled[11])
        {
            this.Damage = this.Damage / 2;
        }
	}

    public float Damage;
    public GameObject bloodSplatter;
    public GameObject[] bulletStrikes;

    //Damages Enemies and bounces off wall
    private void OnCollisionEnter(Collision col)
    {
        // Players and followers take full Damage and get a 10-unit impulse pushing them away from
        // the bullet.
        if (col.gameObject.tag == "Player" || col.gameObject.tag == "follower1" || col.gameObject.tag == "follower2"
            || col.gameObject.tag == "follower")
        {
            // If both are at the same x, neither branch runs, so no damage is dealt; the bullet is
            // still destroyed below.
            if (col.gameObject.transform.position.x > transform.position.x)
            {
                Instantiate(bloodSplatter,col.gameObject.transform.position,
                    Quaternion.Euler(0, 0, 0));
                col.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(10,0,0),
                                            ForceMode.Impulse);
                
                col.gameObject.SendMessage("AttackHit", Damage);
                Destroy(this.gameObject);
            }
            else if (col.gameObject.transform.position.x < transform.position.x)
            {
                Instantiate(bloodSplatter, col.gameObject.transform.position,
                    Quaternion.Euler(0, 0, 180));
                col.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(-10, 0, 0),
                                            ForceMode.Impulse);
                
                col.gameObject.SendMessage("AttackHit", Damage);
                Destroy(this.gameObject);
            }
        }
        else if (col.gameObject.layer == LayerMask.NameToLayer("badguy"))
        {
            if (col.gameObject.transform.position.x > transform.position.x)
            {
                Instantiate(bloodSplatter, col.gameObject.transform.position,
                    Quaternion.Euler(0, 0, 0));
                col.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(10, 0, 0),
                                            ForceMode.Impulse);
                
                // Enemies take a quarter of Damage, for example 8 becomes 2.
                col.gameObject.SendMessage("AttackHit", Damage/4);
                Destroy(this.gameObject);
            }
            else if (col.gameObject.transform.position.x < transform.position.x)
            {
                Instantiate(bloodSplatter, col.gameObject.transform.position,
                    Quaternion.Euler(0, 0, 180));
                col.gameObject.GetComponent<Rigidbody>().AddForce(new Vector3(-10, 0, 0),
                                            ForceMode.Impulse);
                
                col.gameObject.SendMessage("AttackHit", Damage/4);
                Destroy(this.gameObject);
            }
        }

        else if (col.gameObject.layer == LayerMask.NameToLayer("decoration") 
            ||col.gameObject.tag == "Propane Tank" || (col.gameObject.name.Contains("ToxicBarrel")))
        {
            // Decorations, propane tanks and toxic barrels always receive 50, whatever Damage is.
            // Objects without AttackHit are allowed.
            col.gameObject.SendMessage("AttackHit", 50.0f, SendMessageOptions.DontRequireReceiver);
        }

        else if (col.gameObject.layer == LayerMask.NameToLayer("floor"))
        {
            // The floor effect is chosen by horizontal velocity: below -0.3 uses entry 0, from
            // -0.3 up to 0.2 uses entry 1, otherwise entry 2. bulletStrikes needs three entries.
            if (this.gameObject.GetComponent<Rigidbody>().velocity.x < -0.3f)
            {
                Instantiate(bulletStrikes[0], transform.position,
                    Quaternion.Euler(0, 0, 0));
            }
            else if (this.gameObject.GetComponent<Rigidbody>().velocity.x < 0.2f)
            {
                Instantiate(bulletStrikes[1], transform.position,
                    Quaternion.Euler(0, 0, 0));
            }
            else
            {
                Instantiate(bulletStrikes[2], transform.position,
                    Quaternion.Euler(0, 0, 0));
            }
        }
        // Every collision ends the bullet, whatever it hit.
        Destroy(this.gameObject);
        
    }
}
