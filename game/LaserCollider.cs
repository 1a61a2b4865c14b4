/*
 * Applies contact damage from a laser or rock hazard to players and followers by sending
 * AttackHit. On start, a boss laser drops to 3 damage when menu slot 19's state meets its gear
 * requirement and that unlockable is enabled, and damage 3 also sends GogglesEveryone.
 */
using UnityEngine;

public class LaserCollider : MonoBehaviour
{
	private MenuLogic menu;
    public int damageAmount = 7;
    [HideInInspector]
    public bool HasHitGround = false;
    public GameObject Expolison;
    /// <summary>
    /// RegularRock skips collision damage but still deals trigger damage.
    /// </summary>
    public enum EnemyType {BossLaser, WoodChipperRock, RegularRock};
    public EnemyType enemyType;
    // Start is called before the first frame update
    void Start()
    {
		menu = GameObject.Find ("MenuCanvasAndScript").GetComponent<MenuLogic>();
		if (menu.levelStates [19] >= menu.requirementsFor3Gears [19] && menu.unlockablesEnabled[19] && enemyType == EnemyType.BossLaser)
			damageAmount = 3;

    }

    //Here is the logic of the collider logic for the laser dude
    void OnTriggerEnter(Collider other){
        if(other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2" || other.gameObject.tag == "follower"){
			// Triggers also hit the plain "follower" tag, which gets damage but no goggles;
			// collisions ignore that tag.
			if(damageAmount == 3 && other.gameObject.tag != "follower"){
				other.SendMessage("GogglesEveryone", SendMessageOptions.DontRequireReceiver);
			}
            other.SendMessage("AttackHit", damageAmount);
        }
    }

    void DelayedEnd(){
    }

    void OnCollisionEnter(Collision col){
        if (enemyType == EnemyType.RegularRock)
            return;
        if(col.gameObject.tag == "Player" || col.gameObject.tag == "follower1" || col.gameObject.tag == "follower2"){
			if(damageAmount == 3){
				col.gameObject.SendMessage("GogglesEveryone", SendMessageOptions.DontRequireReceiver);
			}
            col.gameObject.SendMessage("AttackHit", damageAmount);
        }
    }
}
