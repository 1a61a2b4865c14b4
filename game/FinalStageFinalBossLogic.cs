/*
 * Runs the end of the final boss. Once armsGone is set, a hit costs one point, at most once a
 * second. Dropping below zero, or a call to Boarded, runs NotBoarded: it slows time to 0.2, swaps
 * the cup box colliders for the ball collider, ejects chet, silences the music, lets the boss fall
 * under gravity and sends Defeat upward. While the boss falls, Update wrecks nearby units below
 * height 3.51, and below 2.51 it runs the one-time crash: dialog, normal time, explosion, broken
 * sprite and a full freeze.
 */
using UnityEngine;

public class FinalStageFinalBossLogic : MonoBehaviour
{
	public int hitPoints;

	public GameObject gibs;

	public GameObject smallExplosionPrefab;

	public float damageLimitTimer;

	public bool defeated;

	public GameObject chet;

	public GameObject bigExplosion;

	public Sprite bustedBoss;

	public GameObject wreckagePSs;

	private bool blownUp;

	public bool armsGone;

	public BoxCollider cup1;

	public BoxCollider cup2;

	public BoxCollider cup3;

	public BoxCollider cup4;

	public BoxCollider cup5;

	public SphereCollider cupBall;

	// Update is called once per frame
	void Update ()
	{
		if (this.damageLimitTimer > 0f) {
			this.damageLimitTimer -= Time.deltaTime;
		}
		// blownUp limits the crash step to a single run. The 3.51 band applies only while the boss
		// is still above 2.51, and each frame it checks a 3-unit sphere centred one unit below the
		// boss.
		if (this.defeated && !this.blownUp) {
			if (base.transform.position.y < 2.51f) {
				this.blownUp = true;
				GameObject.Find ("TalkingHeadCanvasHolder").GetComponent<TalkingHeadSystemLogic> ().RunDialogEvent ("finalBoss3");
				Time.timeScale = 1f;
				Instantiate (this.bigExplosion, base.transform.position + Vector3.down * 0.5f, Quaternion.identity);
				base.GetComponent<SpriteRenderer> ().sprite = this.bustedBoss;
				base.GetComponent<FlashWhite> ().enabled = false;
				base.BroadcastMessage ("Die");
				this.wreckagePSs.SetActive (true);
				base.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			} else if (base.transform.position.y < 3.51f) {
				Collider[] array = Physics.OverlapSphere (base.transform.position + Vector3.down, 3f);
				for (int i = 0; i < array.Length; i++) {
					if (array [i].gameObject.name == "Unit" || array [i].gameObject.name == "Duct") {
						array [i].gameObject.transform.parent.SendMessage ("ACDie", SendMessageOptions.DontRequireReceiver);
					}
				}
			}
		}
	}

	public void AttackHit (float damage)
	{
		if (this.defeated) {
			return;
		}
		// Hits before the arms are gone, or after defeat, do nothing and spawn no gibs.
		if (!this.armsGone) {
			return;
		}
		if (this.damageLimitTimer <= 0f) {
			this.hitPoints--;
			this.damageLimitTimer = 1f;
			UnityEngine.Object.Instantiate (this.gibs, base.transform.position, Quaternion.identity);
		}
		// NotBoarded sets defeated, so later hits return early and this block runs only once.
		if (this.hitPoints < 0) {
			UnityEngine.Object.Instantiate (this.gibs, base.transform.position, Quaternion.identity);
			UnityEngine.Object.Instantiate (this.smallExplosionPrefab, base.transform.position, Quaternion.identity);
			this.NotBoarded ();
		}
	}

	public void Boarded ()
	{
		GameObject.Find ("MenuCanvasAndScript").SendMessage ("HandleAchievement", "TWR_Takeover");
		this.NotBoarded ();
	}

	private void NotBoarded ()
	{
		Time.timeScale = 0.2f;
		this.cup1.enabled = false;
		this.cup2.enabled = false;
		this.cup3.enabled = false;
		this.cup4.enabled = false;
		this.cup5.enabled = false;
		this.cupBall.enabled = true;
		this.chet.SendMessage ("Eject");
		GameObject.Find ("MusicBox").SetActive (false);
		this.defeated = true;
		base.GetComponent<BoxCollider> ().enabled = false;
		base.GetComponent<Rigidbody> ().useGravity = true;
		base.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotation;
		base.GetComponent<FlashWhite> ().enabled = false;
		base.SendMessageUpwards ("Defeat");
	}
}
