/*
 * Forwards an AttackHit message to the attached DamageAndRepel's F_Em_Up.
 */
using UnityEngine;

public class FireBarrelLogic : MonoBehaviour {
    void AttackHit()
    {
        GetComponent<DamageAndRepel>().F_Em_Up();
    }
}
