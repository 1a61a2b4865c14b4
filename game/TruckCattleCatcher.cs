/*
 * Sends a 150-damage AttackHit to anything it collides with on the decoration or badguy layer.
 * Objects with no AttackHit method are skipped silently.
 */
using UnityEngine;

public class TruckCattleCatcher : MonoBehaviour
{
    void OnCollisionEnter(Collision col)
	{
        if (col.gameObject.layer == LayerMask.NameToLayer("decoration") || col.gameObject.layer == LayerMask.NameToLayer("badguy"))
		{
            col.gameObject.SendMessage("AttackHit", 150f, SendMessageOptions.DontRequireReceiver);
		}
	}
}
