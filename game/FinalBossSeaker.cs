/*
 * Pushes the boss body with physics forces toward the nearest Player-tagged object. Start, and
 * then every 101st Update, picks that player by distance from bodyLogic's object and passes it to
 * bodyLogic; the same pass rerolls the sideways offset xMod unless the body is in the zone. After
 * StartFloating, FixedUpdate keeps the body between heights 0.1 and 0.4 and tracks the player in
 * x, and in z when frontBack is set. The first time the body passes in front of the player in z,
 * it enters the zone stage and starts dropping laser trails. Defeat freezes the body and makes
 * FixedUpdate do nothing.
 */
using UnityEngine;

public class FinalBossSeaker : MonoBehaviour
{
	private Animator anim;

	private Rigidbody rigid;

	public GameObject player;

	public bool floating;

	public bool sideToSide;

	public bool frontBack;

	public SpriteRenderer bodyRend;

	public SpriteRenderer bodyBackRend;

	public MeshRenderer chetBody;

	public Animator bodyAnim;

	public GameObject laserRig;

	public GameObject laserTrail;

	public GameObject leftShoulder;

	public GameObject rightShoulder;

	public int laserTrailSpace;

	private int findPlayerSpace;

	public bool inTheZone;

	public WhippleMechLogic bodyLogic;

	public SpriteRenderer leftFlame;

	public SpriteRenderer rightFlame;

	private bool defeated;

	public bool playerAtControls;

	public float xMod;

	public BoxCollider bodyCollider;

	// Use this for initialization
	void Start ()
	{
		this.FindClosestPlayer ();
		this.anim = base.GetComponent<Animator> ();
		this.rigid = base.GetComponent<Rigidbody> ();
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (this.frontBack) {
			this.laserRig.transform.position = new Vector3 (this.laserRig.transform.position.x, 3.6f, this.laserRig.transform.position.z);
		}
		// The counter runs from 0 to 100, so the search and reroll happen once every 101 Update
		// calls; the rate therefore follows frame rate, not time.
		if (this.findPlayerSpace >= 100) {
			this.FindClosestPlayer ();
			if (!this.inTheZone) {
				// About one time in ten the offset becomes 0. Otherwise it is +2 while the left
				// shoulder is active and -2 once it is not.
				if (UnityEngine.Random.Range (0f, 1f) > 0.9) {
					this.xMod = 0f;
				} else if (this.leftShoulder.activeSelf) {
					this.xMod = 2f;
				} else {
					this.xMod = -2f;
				}
			}
			this.findPlayerSpace = 0;
		} else {
			this.findPlayerSpace++;
		}
	}

	private void FindClosestPlayer ()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag ("Player");
		// Starting at 1000 means a player that far away or farther is never picked; with no
		// candidate, player keeps its previous value.
		float num = 1000f;
		foreach (GameObject gameObject in array) {
			if (num > Vector3.Distance (this.bodyLogic.gameObject.transform.position, gameObject.transform.position)) {
				num = Vector3.Distance (this.bodyLogic.gameObject.transform.position, gameObject.transform.position);
				this.player = gameObject;
				this.bodyLogic.player = this.player;
			}
		}
	}

	public void StartFloating ()
	{
		this.floating = true;
		this.rigid.AddForce (Vector3.up * 900f);
	}

	public void Defeat ()
	{
		this.defeated = true;
		this.anim.enabled = false;
		this.bodyAnim.enabled = false;
		this.rightFlame.enabled = false;
		this.leftFlame.enabled = false;
		this.laserRig.SetActive (false);
		this.rigid.constraints = RigidbodyConstraints.FreezeAll;
	}

	private void FixedUpdate ()
	{
		if (this.defeated) {
			return;
		}
		if (this.floating) {
			if (base.transform.position.y < 0.1f) {
				this.rigid.AddForce (Vector3.up * 100f);
			} else if (base.transform.position.y > 0.4f) {
				this.rigid.AddForce (Vector3.down * 100f);
			}
			if (this.sideToSide) {
				if (!this.playerAtControls) {
					// The target x is player x + xMod - 15, with a 0.1 dead band on each side. For
					// player x 20 and xMod 2, the force goes right below 6.9 and left above 7.1,
					// and both heading flags clear in between.
					if (base.transform.position.x < this.player.transform.position.x + this.xMod - 15.1) {
						this.rigid.AddForce (Vector3.right * 100f);
						this.anim.SetBool ("HeadingRight", true);
						this.anim.SetBool ("HeadingLeft", false);
					} else if (base.transform.position.x > this.player.transform.position.x + this.xMod - 14.9) {
						this.rigid.AddForce (Vector3.left * 100f);
						this.anim.SetBool ("HeadingRight", false);
						this.anim.SetBool ("HeadingLeft", true);
					} else {
						this.anim.SetBool ("HeadingRight", false);
						this.anim.SetBool ("HeadingLeft", false);
					}
				}
				if (this.frontBack) {
					if (!this.inTheZone) {
						// The zone is entered when the body's z drops below the player's. This
						// class never clears inTheZone, so the layer, collider and animator
						// changes are not undone here.
						if (base.transform.position.z < this.player.transform.position.z) {
							this.inTheZone = true;
							this.xMod = 0f;
							this.bodyCollider.enabled = true;
							this.bodyCollider.gameObject.GetComponent<FlashWhite> ().enabled = true;
							this.bodyRend.sortingLayerName = "fg";
							this.bodyBackRend.sortingLayerName = "fg";
							this.rightFlame.sortingLayerName = "fg";
							this.leftFlame.sortingLayerName = "fg";
							this.chetBody.sortingLayerName = "fg";
							this.bodyAnim.SetBool ("StageTwoComplete", true);
							base.GetComponent<SphereCollider> ().enabled = true;
						}
					}
					// Before the zone this counter just runs negative, so the first in-zone step
					// spawns a trail at once. After that, the reset to 4 gives one trail every
					// fifth physics step, placed at height 2 and 1.9 behind the rig.
					if (this.laserTrailSpace <= 0 && this.inTheZone) {
						this.laserTrailSpace = 4;
						Instantiate (this.laserTrail, new Vector3 (this.laserRig.transform.position.x, 2f, this.laserRig.transform.position.z - 1.9f), Quaternion.identity);
					} else {
						this.laserTrailSpace--;
					}
					if (!this.playerAtControls) {
						if (base.transform.position.z < this.player.transform.position.z - 0.2f) {
							this.rigid.AddForce (Vector3.forward * 100f);
						} else if (base.transform.position.z > this.player.transform.position.z + 0.2f) {
							this.rigid.AddForce (Vector3.back * 100f);
						} else {
						}
					}
				}
			}
		}
	}
}
