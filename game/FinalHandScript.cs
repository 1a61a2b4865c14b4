/*
 * Tracks one breakable part of the mech, which acts as a gun hand, a shoulder gun or the crotch
 * depending on its flags. A hit costs one point, at most once a second. When hitPoints goes below
 * zero, BlowUp spawns effects, hides the wrist, tells the mech body which side blew and
 * deactivates this object. Burning takes a gun offline for one second through the animator's
 * GunReady flags, and Update restores them afterwards.
 */
using UnityEngine;

public class FinalHandScript : MonoBehaviour
{
	public bool actuallyACrotch;

	public bool actuallyAShoulder;

	public bool rightHand;

	public int hitPoints;

	public Animator mechBodyAnim;

	public GameObject wrist;

	public GameObject gibs;

	public GameObject bigExplosionPrefab;

	public float disableTimer;

	public float damageLimitTimer;

	public WhippleMechLogic mechBodyCode;

	public GameObject chet;

	// Update is called once per frame
	void Update ()
	{
		if (this.damageLimitTimer > 0f) {
			this.damageLimitTimer -= Time.deltaTime;
		}
		if (this.disableTimer > 0f) {
			this.disableTimer -= Time.deltaTime;
			// Only the frame where the timer crosses zero re-readies the gun, so repeated Burning
			// calls keep pushing that moment back.
			if (this.disableTimer <= 0f && !this.actuallyACrotch) {
				if (this.rightHand) {
					this.mechBodyAnim.SetBool ("RightGunReady", true);
				} else {
					this.mechBodyAnim.SetBool ("LeftGunReady", true);
				}
			}
		}
	}

	public void AttackHit (float damage)
	{
		// The damage value is ignored and each accepted hit costs one point. With hitPoints 2, the
		// part blows on the third accepted hit (2, 1, 0, -1), each at least a second apart.
		if (this.damageLimitTimer <= 0f) {
			this.hitPoints--;
			this.damageLimitTimer = 1f;
		}
		if (this.hitPoints < 0) {
			this.BlowUp ();
		}
	}

	public void Burning ()
	{
		if (!this.actuallyACrotch) {
			this.disableTimer = 1f;
			if (this.rightHand) {
				this.mechBodyAnim.SetBool ("RightGunReady", false);
			} else {
				this.mechBodyAnim.SetBool ("LeftGunReady", false);
			}
		}
	}

	public void BlowUp ()
	{
		if (this.actuallyAShoulder) {
			this.chet.SendMessage ("Stun", SendMessageOptions.DontRequireReceiver);
		}
		Instantiate (this.gibs, base.transform.position, Quaternion.identity);
		Instantiate (this.bigExplosionPrefab, base.transform.position, Quaternion.identity);
		this.wrist.SetActive (false);
		if (!this.actuallyACrotch) {
			if (this.rightHand) {
				this.mechBodyAnim.SetBool ("RightGunReady", false);
				if (this.actuallyAShoulder) {
					this.mechBodyCode.GunExplode (true);
				} else {
					this.mechBodyCode.HandExplode (true);
				}
			} else {
				this.mechBodyAnim.SetBool ("LeftGunReady", false);
				if (this.actuallyAShoulder) {
					this.mechBodyCode.GunExplode (false);
				} else {
					this.mechBodyCode.HandExplode (false);
				}
			}
		} else {
			this.mechBodyAnim.SetTrigger ("CrotchOut");
		}
		base.gameObject.SetActive (false);
	}
}
