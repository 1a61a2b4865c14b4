/*
 * Drives one of the two boss hands. Each LateUpdate pushes state to the animator, glides the hand
 * toward a patrol node, runs the attack that AttackIndicator selects (1 fist slam, 2 laser sweep,
 * 3 crate throw), then runs the death logic. Every attack ends the same way: it zeroes
 * AttackIndicator and the boss script's AttackDecider, AttackInAction and AttackTimer, then calls
 * DynamicDifficulty. Triggers and collisions set the grounded flag, step the laser node index and
 * apply damage through AttackHit, guarded by tempProtect. When one hand's Health reaches zero it
 * flags otherHand as last standing, and that hand later travels to the DefeatNode and sets the
 * boss animator's IsDead.
 */
using UnityEngine;

public class HandAI : MonoBehaviour {

	/// <summary>
	/// Mirrors the behaviour for the second hand: it parks at Nodes[4] instead of Nodes[1] for
	/// crates, steps the laser node index down instead of up, and needs y of 14 instead of 12
	/// before the fist snaps above the tell.
	/// </summary>
	public bool IsSecondHand;
	public bool HandReadyForAttack;
	public bool IsOffScreen;
	/// <summary>
	/// Set on this hand by otherHand when otherHand's Health reaches zero; it decides which death
	/// branch DeathState runs.
	/// </summary>
	public bool IsLastHandStanding;
	public HandAI otherHand;

	public Transform Player;

	public GameObject FistCrater;
	public GameObject Wreckage;
	public GameObject Explosion;
	/// <summary>
	/// NodeDecider indexes 0 to 5 as patrol points, 1 and 4 are the crate stations, and 6 is the
	/// point the fist rises toward, so at least seven entries are required.
	/// </summary>
	public GameObject[] Nodes;
	/// <summary>
	/// Read with LaserNodeIndex, which HandMovement wraps into 0..9, so ten entries are required.
	/// </summary>
	public GameObject[] LaserPathNodes;
	public GameObject[] CratePathNodes;
	public GameObject[] MetalGibs;
	public GameObject BossRoom;
	public GameObject BoardRoomTargetTell;
	public GameObject LaserTell;
	public GameObject LaserCrater;
	public GameObject Crate;

	public GameObject explosion;
	public Transform OffScreenNode;
	public Transform CrateSpawnPoint;
	public AnimationClip ExplosionClip;

	/// <summary>
	/// AttackIndicator uses 0 for idle, 1 fist, 2 laser and 3 crate; Health loses the truncated
	/// integer part of each hit.
	/// </summary>
	public int AttackIndicator, NodeDecider, PrevNodeNum, Health;
	public float Damage;
	/// <summary>
	/// Each timer counts seconds by adding Time.deltaTime per frame.
	/// </summary>
	public float IntoTheAirTimer, FistAttackTimer, RecoveryTimer, LaserTimer, InstantiateTimer, CrateTimer, DeathTimer, DissapearTimer;
	public AudioClip[] SFX;
	public ScreenShake camerashake;

	Color DamagedColor = new Color32 (255, 141, 141, 255);
	/// <summary>
	/// The ±90 angles tilt the fist as it rises; the ±120 arcs are the crate wind-up tilt.
	/// </summary>
	Quaternion TargetAngle = Quaternion.Euler (0, 0, 90); 
	Quaternion NegativeTargetAngle = Quaternion.Euler (0, 0, -90); 
	Quaternion PositiveArc = Quaternion.Euler (0, 0, 120);
	Quaternion NegativeArc = Quaternion.Euler (0, 0, -120);

	Animator HandAnim;
	BoardroomBossScript BossScript;
	MenuLogic menuLogic;
	Transform Player1;
	Transform Player2;
 
	/// <summary>
	/// tempProtect is set by the first AttackHit and cleared by DamageRecover, blocking further
	/// Health loss in between.
	/// </summary>
	bool Dead, isHandDestroyed, tempProtect;
	int FistSteps, LaserNodeIndex;
	/// <summary>
	/// Horizontal speed toward the current target, computed as x distance divided by frame time;
	/// its sign picks facing and tilt direction, and exactly zero means the target x is reached.
	/// </summary>
	float  velocity;
	/// <summary>
	/// Makes sure the death gibs and explosion spawn only once.
	/// </summary>
	bool WreckageHere;

	Rigidbody RB;
	AudioSource Audioemitter;
	AudioLowPassFilter lowPass;
	GameObject ChildLaserHit;

	//To use another hand u must do handai."camelCase version of the other hand"."property/field"
	void Start () {
		//Grabing components
		HandAnim = GetComponent<Animator> ();
		Audioemitter = GetComponent<AudioSource> ();
		lowPass = GetComponent<AudioLowPassFilter> ();

		// Both tells stay hidden until an attack turns them on.
		BoardRoomTargetTell.SetActive (false);
		LaserTell.SetActive (false);

		//Timer, Health, and Active Property
		IntoTheAirTimer = 0f;
		FistAttackTimer = 0f;
		RecoveryTimer = 0f;
		Dead = false;

		//Random Laser End Node
		LaserNodeIndex = Random.RandomRange (0, 10);

		//Laser Prefab Hit!
		ChildLaserHit = transform.GetChild (0).gameObject.transform.GetChild(0).gameObject;
		BossScript = BossRoom.GetComponent<BoardroomBossScript> ();
		RB = GetComponent<Rigidbody> ();
		// Found by object name; numPlayers is read by GetPlayer and GetTarget.
		menuLogic = GameObject.Find ("MenuCanvasAndScript").GetComponent<MenuLogic> ();
		BeginingRandomizeDestinations ();
		GetPlayer ();
	}
	/// <summary>
	/// Caches the flag transforms by tag; Player2 stays null in single player, which GetTarget
	/// checks before using it.
	/// </summary>
	void GetPlayer(){
		//Changing the targets
		if (menuLogic.numPlayers == 1)
			Player1 = GameObject.FindGameObjectWithTag ("LeaderFlag").transform;
		else {
			Player1 = GameObject.FindGameObjectWithTag ("LeaderFlag").transform;
			Player2 = GameObject.FindGameObjectWithTag ("PinkFlag").transform;
		}

	}
	//Changes Hand projection, mainly because we can only have a set number of atacks
	public void GetTarget(){
		// The integer Range excludes the upper bound, so this is 0 or 1. When the rolled player is
		// not available the method rolls again, as long as either player is available.
		int decideTarget = Random.Range(0, 2);
		// A dead hand keeps its current Player, and if neither flag is active the method returns
		// without changing it.
		if (Health > 0) {
			if (decideTarget == 0 && Player1.gameObject.activeInHierarchy)
				Player = GameObject.FindGameObjectWithTag ("LeaderFlag").transform;
			else if (decideTarget == 1 && Player2 != null && Player2.gameObject.activeInHierarchy) {
				// With a second player available but numPlayers not 2, Player keeps its old value
				// and no new roll happens.
				if (menuLogic.numPlayers == 2)
					Player = GameObject.FindGameObjectWithTag ("PinkFlag").transform;
			} else if (Player1.gameObject.activeInHierarchy || (Player2 != null && Player2.gameObject.activeInHierarchy))
				GetTarget ();
		}
	}

	//Triggers attack based on Attack Decider
	void LateUpdate () {
		// Movement runs first so velocity is fresh for the attacks; DeathState runs after them so
		// a dead hand's velocity aimed at the DefeatNode decides the flip below.
		HandMovement ();
		OffScreenChecker ();
		IsFistDamagedFunction (); 
		

		//Name the attack
		if (AttackIndicator == 1) {
			FistAttack ();
		}//if
		if (AttackIndicator == 2) {
			LaserAttack ();
		}//if
		if (AttackIndicator == 3) {
			CrateAttack ();
		}//if
		DeathState();

		//Basic flip
		if (velocity <= 0) {
			transform.localScale = new Vector3 (-1, 1, 1);
		} else if (velocity >= 0) {
			transform.localScale = new Vector3 (1, 1, 1);
		}

		//Restarting
		if (velocity == 0f)
			RandomizeDestinations ();
		//Link up to the node system
		if (velocity == 0f && AttackIndicator == 2)
			LaserNodeIndex++;
	}

	void HandMovement(){
		// The animator reads these parameters every frame to choose its clips.
		HandAnim.SetInteger ("AttackDecider", AttackIndicator);
		HandAnim.SetFloat ("RecoveryTimer", RecoveryTimer);
		HandAnim.SetFloat ("LaserTimer", LaserTimer);

		//Making sure the array is accurately followed.
		if (LaserNodeIndex > 9) {
			LaserNodeIndex = 0;
		} else if (LaserNodeIndex < 0) {
			LaserNodeIndex = 9;
		}

		//Non-Attack State (Less audible)
		if (AttackIndicator != 0 && lowPass.cutoffFrequency > 400) 
			lowPass.cutoffFrequency -= 400;
		else if(AttackIndicator == 0 && lowPass.cutoffFrequency <= 22000)
			lowPass.cutoffFrequency += 400;

		// Hands on Board Room state, then attack
		if (AttackIndicator == 0) {
			// Only x counts; for example, a node 0.5 units away at a deltaTime of 0.02 gives 25.
			velocity = (Nodes [NodeDecider].transform.position.x - transform.position.x) / Time.deltaTime;
			// Restores a solid collider after the fist drop made it a trigger.
			GetComponent<BoxCollider> ().isTrigger = false;
		}
		if (AttackIndicator == 2) {
			velocity = (LaserPathNodes [LaserNodeIndex].transform.position.x - transform.position.x) / Time.deltaTime;
		}
		// This uses the raw node x, while CrateAttack parks 0.5 further out, so on arrival
		// velocity is +0.5/deltaTime for the first hand and -0.5/deltaTime for the second, never
		// zero. In the fist state no branch here updates velocity, so it keeps its last idle
		// value, which picks the fist's tilt direction.
		if (AttackIndicator == 3) {
			if (!IsSecondHand) {
				velocity = (Nodes [1].transform.position.x - transform.position.x) / Time.deltaTime;
			} else {
				velocity = (Nodes [4].transform.position.x - transform.position.x) / Time.deltaTime;
			}
		}

		//Applying the movement (Inactive State)
		if (AttackIndicator == 0 && Dead != true) {
			transform.position = Vector3.MoveTowards (transform.position, Nodes [NodeDecider].transform.position, 5f * Time.deltaTime);
			transform.rotation = Quaternion.Euler (0, 0, 0);
		}

	}
	//Resets back before hitting an attack, in case something goes wrong
	void ResetAttack(){
		// Clears the boss's attack state so it can choose a new attack.
		BossScript.AttackDecider = 0;
		BossScript.AttackInAction = false;
		BossScript.AttackTimer = 0f;
	}
	//Only used for the very begining of the game
	void BeginingRandomizeDestinations(){
		// Range(3, 6) yields 3, 4 or 5.
		int StartingDestination = Random.Range (3, 6);
		NodeDecider = StartingDestination;
	}
	void RandomizeDestinations(){
		// Any node 0..5, possibly the current one again.
		int decisionMaker = Random.Range (0, 6);
		NodeDecider = decisionMaker;
	}
	// Jump back to certain position if going too far off screen
	void BoundCheck(){
		// The checks run in order on the updated position: for example, x of 30 goes to 48, and
		// any x below 26 goes to 27 first; y above 14 then also moves x to 12.
		if (transform.position.x < 26f) {
			transform.position = new Vector3 (27f, transform.position.y, transform.position.z);
			ResetAttack ();
			
		} else if (transform.position.x < 50f) {
			transform.position = new Vector3 (48f,transform.position.y, transform.position.z);
			ResetAttack ();
		}

		if (transform.position.y > 14f || transform.position.x < -1.75f) {
			transform.position = new Vector3 (12f,transform.position.y, transform.position.z);
			ResetAttack ();
		}
	}

	//==============================================================================================================================Fist Attack==========================================
	void FistAttack(){
		//Going off screen
		if (AttackIndicator == 1 && Dead != true) {
			// The timer gains deltaTime here and again in each tilt branch below, so while rising
			// it can advance up to three times per frame.
			IntoTheAirTimer += 1f * Time.deltaTime;
		} if(AttackIndicator == 1 && IsOffScreen == false && BossScript.AttackInAction == true && Dead != true){
			// For the first 2 timer seconds the hand tilts toward ±90 with its collider off, with
			// the direction set by velocity's sign; past that it lerps toward Nodes[6].
			if (IntoTheAirTimer <= 2f && velocity >= 0 && Dead != true) {
				transform.rotation = Quaternion.Slerp (transform.rotation, TargetAngle, 3f * Time.deltaTime);
				GetComponent<BoxCollider> ().enabled = false;
				IntoTheAirTimer += 1f * Time.deltaTime;
			} else if (IntoTheAirTimer <= 2f && velocity <= 0 && Dead != true) {
				transform.rotation = Quaternion.Slerp (transform.rotation, NegativeTargetAngle, 3f * Time.deltaTime);
				GetComponent<BoxCollider> ().enabled = false;
				IntoTheAirTimer += 1f * Time.deltaTime;
			} else {
				transform.position = Vector3.Lerp (transform.position, Nodes [6].transform.position, 2f * Time.deltaTime);
			}
			if (IntoTheAirTimer <= 6f && velocity >= 0 && Dead != true) {
				transform.rotation = Quaternion.Slerp (transform.rotation, TargetAngle, 3f * Time.deltaTime);
				GetComponent<BoxCollider> ().enabled = false;
				IntoTheAirTimer += 1f * Time.deltaTime;
			} else if (IntoTheAirTimer <= 6f && velocity <= 0 && Dead != true) {
				transform.rotation = Quaternion.Slerp (transform.rotation, NegativeTargetAngle, 3f * Time.deltaTime);
				GetComponent<BoxCollider> ().enabled = false;
				IntoTheAirTimer += 1f * Time.deltaTime;
			} else {
				transform.position = Vector3.Lerp (transform.position, Nodes [6].transform.position, 2f * Time.deltaTime);
			}
		}
		//Moving towards target
		//If able to move the hand, like the set state it is in, it will move to the boss room target tell (Only for the first hands)
		if (transform.position.y >= 12f && velocity >= 0 && IntoTheAirTimer <= 4f && IsSecondHand == false && Dead != true) {
			IsOffScreen = true;
			transform.position = new Vector3 (BoardRoomTargetTell.transform.position.x, 13f, 0f);
			transform.localEulerAngles = new Vector3 (0f, 0f, -90f);
			transform.localScale = new Vector3 (1f, 1f, 1f);
			FistAttackTimer = 0f;
			BoardRoomTargetTell.SetActive (true);
			BoardRoomTargetTell.transform.position = new Vector3 (Player.position.x, 1.3f, Player.position.z);
			GetComponent<BoxCollider> ().enabled = true;

		} else if (transform.position.y >= 12f && velocity <= 0 && IntoTheAirTimer <= 4f && IsSecondHand == false && Dead != true) {
			IsOffScreen = true;
			transform.position = new Vector3 (BoardRoomTargetTell.transform.position.x, 13f, 0f);
			transform.localEulerAngles = new Vector3 (0f, 0f, 90f);
			transform.localScale = new Vector3 (1f, 1f, 1f);
			FistAttackTimer = 0f;
			BoardRoomTargetTell.SetActive (true);
			BoardRoomTargetTell.transform.position = new Vector3 (Player.position.x, 1.3f, Player.position.z);
			GetComponent<BoxCollider> ().enabled = true;
		} 
		//Moving towards target
		//Same thing but the for the hand hand due to the rotational change and position change.
		else if (transform.position.y >= 14f && velocity >= 0 && IntoTheAirTimer <= 4f && IsSecondHand == true && Dead != true) {
			IsOffScreen = true;
			transform.position = new Vector3 (BoardRoomTargetTell.transform.position.x, 13f, 0f);
			transform.localEulerAngles = new Vector3 (0f, 0f, -90f);
			transform.localScale = new Vector3 (1f, 1f, 1f);
			FistAttackTimer = 0f;
			BoardRoomTargetTell.SetActive (true);
			BoardRoomTargetTell.transform.position = new Vector3 (Player.position.x, 1.3f, Player.position.z);
			GetComponent<BoxCollider> ().enabled = true;

		} else if (transform.position.y >= 14f && velocity <= 0 && IntoTheAirTimer <= 4f && IsSecondHand == true && Dead != true) {
			IsOffScreen = true;
			transform.position = new Vector3 (BoardRoomTargetTell.transform.position.x, 13f, 0f);
			transform.localEulerAngles = new Vector3 (0f, 0f, 90f);
			transform.localScale = new Vector2 (1f, 1f);
			FistAttackTimer = 0f;
			BoardRoomTargetTell.SetActive (true);
			BoardRoomTargetTell.transform.position = new Vector3 (Player.position.x, 1.3f, Player.position.z);
			GetComponent<BoxCollider> ().enabled = true;
		}//If special state ^^^

		//Moving Down
		if (IntoTheAirTimer >= 5f && Dead != true) {
			transform.position = Vector3.MoveTowards (transform.position, BoardRoomTargetTell.transform.localPosition, 20f * Time.deltaTime);
			GetComponent<BoxCollider> ().isTrigger = true;
			RB.isKinematic = false;
		}

		//Landing and recovery
		if (HandAnim.GetBool ("IsGrounded") && Dead != true) {
			RecoveryTimer += 1f * Time.deltaTime;
			GetComponent<BoxCollider> ().isTrigger = false;
			RB.isKinematic = true;
			transform.position = new Vector3 (BoardRoomTargetTell.transform.position.x, BoardRoomTargetTell.transform.position.y + 1f, BoardRoomTargetTell.transform.position.z);
		}//If Grounded

		// After 3 seconds of recovery everything resets and a crater is left at the tell. Lerp
		// clamps its factor of 2 to 1, so the hand jumps straight up 1.5 units. Looping clip
		// SFX[0] resumes.
		if (RecoveryTimer >= 3f && Dead != true) {

			//Reset Everything
			AttackIndicator = 0;
			BossScript.AttackDecider = 0;
			BossScript.AttackInAction = false;
			BossScript.AttackTimer = 0f;
			HandAnim.SetBool ("IsFistDone", true);
			RecoveryTimer = 0f;
			IntoTheAirTimer = 0f;
			IsOffScreen = false;
			FistAttackTimer = 0f;
			HandAnim.SetBool ("IsGrounded", false);
			transform.position = Vector3.Lerp (transform.position, new Vector3 (transform.position.x, transform.position.y + 1.5f, transform.position.z), 2f);
			transform.localEulerAngles = new Vector3 (0f, 0f, 0f);
			RB.isKinematic = true;
			Audioemitter.clip = SFX[0];
			Audioemitter.Play ();
			Audioemitter.loop = true;
			GetComponent<BoxCollider> ().isTrigger = false;

			GameObject myExplosion = Instantiate (FistCrater, BoardRoomTargetTell.transform.position, Quaternion.identity) as GameObject;

			RandomizeDestinations ();
			DynamicDifficulty ();
		}//If RecoveryTimer is above 3f;
	}



	void IsFistDamagedFunction(){

	}


	//==============================================================================================================================Laser Attack! ==========================================

	void LaserAttack(){
		if (AttackIndicator == 2 && Dead != true) {
			HandAnim.SetBool ("IsLaserDone", false);
			// The hand glides at 5 units per second along the laser path, with the tell shown.
			transform.position = Vector3.MoveTowards (transform.position, LaserPathNodes [LaserNodeIndex].transform.position, 5f * Time.deltaTime);

			LaserTimer += 1f * Time.deltaTime;
			InstantiateTimer += 1f * Time.deltaTime;
			LaserTell.SetActive (true);

			//Instantiate and Resets Timer
			if (LaserTimer >= 2f && LaserTimer <= 5.3f && InstantiateTimer >= 0.05f) {
				Instantiate (LaserCrater, new Vector3 (ChildLaserHit.transform.position.x, ChildLaserHit.transform.position.y - 0.5f, ChildLaserHit.transform.position.z + 0.01f), Quaternion.identity);
				InstantiateTimer = 0f;
			}//End of Spawner

			//Reseting changes
			if (LaserTimer >= 6f) {
				AttackIndicator = 0;
				BossScript.AttackDecider = 0;
				BossScript.AttackInAction = false;
				BossScript.AttackTimer = 0f;
				LaserTell.SetActive (false);
				LaserTimer = 0f;

				DynamicDifficulty ();
			}//End of resetting
		}//End of If Attack Is active
	}

	void CrateAttack(){
		HandAnim.SetBool ("IsCrate", true);
		// The stations sit 0.5 left of Nodes[1] and 0.5 right of Nodes[4].
		Vector3 FirstHand = new Vector3 (Nodes[1].transform.position.x-0.5f, Nodes[1].transform.position.y, Nodes[1].transform.position.z);
		Vector3 SecondHand = new Vector3 (Nodes [4].transform.position.x + 0.5f,Nodes[4].transform.position.y, Nodes[4].transform.position.z);

		//Heading towards end positions
		if(!IsSecondHand && Dead != true)
			transform.position = Vector3.MoveTowards (transform.position, FirstHand, 5f * Time.deltaTime);
		else if(IsSecondHand && Dead != true)
			transform.position = Vector3.MoveTowards (transform.position, SecondHand, 5f * Time.deltaTime);

		//Last Event = Throw the crates
		if (!IsSecondHand && Dead != true && transform.position == FirstHand) {
			CrateTimer += 1f * Time.deltaTime;
			transform.rotation = Quaternion.Slerp (transform.rotation, PositiveArc, 3f * Time.deltaTime);
		} else if (IsSecondHand && Dead != true && transform.position == SecondHand) {
			CrateTimer += 1f * Time.deltaTime;
			transform.rotation = Quaternion.Slerp (transform.rotation, NegativeArc, 3f * Time.deltaTime);
		}

			//After Crates Fire!
		if (CrateTimer > 2f && !IsSecondHand && Dead != true) {
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.identity, 5f * Time.deltaTime);
			if (CrateTimer >= 2f && !IsSecondHand && Dead != true) {
				HandAnim.SetBool ("IsCrate", false);

				//Reset back
				if (CrateTimer >= 2.1f && !IsSecondHand && Dead != true) {
					CrateTimer = 0f; //AttackRate!
					AttackIndicator = 0;
					BossScript.AttackDecider = 0;
					BossScript.AttackInAction = false;
					BossScript.AttackTimer = 0f;

					Instantiate (Crate, CrateSpawnPoint.position, Quaternion.identity);
					DynamicDifficulty ();
				}//Resetting Attack
			}//Crate Throw Anim
		} 
		//After Crates Fire!
		else if (CrateTimer > 2f && IsSecondHand && Dead != true) {
			transform.rotation = Quaternion.Slerp (transform.rotation, Quaternion.identity, 5f * Time.deltaTime);
			if (CrateTimer >= 2f && IsSecondHand && Dead != true) {
				HandAnim.SetBool ("IsCrate", false);

				//Reset back
				if (CrateTimer >= 2.1f && IsSecondHand && Dead != true) {
					CrateTimer = 0f; //AttackRate!
					AttackIndicator = 0;
					BossScript.AttackDecider = 0;
					BossScript.AttackInAction = false;
					BossScript.AttackTimer = 0f;

					Instantiate (Crate, CrateSpawnPoint.position, Quaternion.identity);
					DynamicDifficulty ();
				}
			}
		}
	}

	void OnTriggerEnter(Collider other){
		// A projectile spawns a hit effect 5 units further along z, parented to the hand, and
		// schedules DamageRecover.
		if (other.gameObject.tag == "player_projectile") {
			GameObject DetectionParticle = Instantiate (explosion, new Vector3(transform.position.x, transform.position.y,
				transform.position.z+5), Quaternion.identity) as GameObject;
			explosion.SetActive (true);
			DetectionParticle.transform.parent = this.gameObject.transform;
			Invoke ("DamageRecover", 0.5f);
			if (tempProtect == false) {
				AttackHit (5f);
			}
		}

		// Only counts before recovery starts, so contacts during recovery do not replay the thud
		// or the shake.
		if (other.gameObject.tag == "floor" && RecoveryTimer <= 0 && Dead != true) {
			HandAnim.SetBool ("IsGrounded", true);
			Audioemitter.clip = SFX[1];
			Audioemitter.Play ();
			Audioemitter.loop = false;

			GameObject.FindGameObjectWithTag ("Cameraman").BroadcastMessage("Shake", 0.1f);
			BoardRoomTargetTell.SetActive (false);
		}//Hand on floor!

		//New node system to properly drive the AI instead of the set system I currently have.
		if (other.gameObject.tag == "HandNode" && AttackIndicator == 0) {
			RandomizeDestinations ();
			
		}//if all else is set...

		// The first hand steps forward through the laser nodes and the second backward;
		// HandMovement wraps the index.
		if (other.gameObject.tag == "LaserNode" && AttackIndicator == 2 && IsSecondHand == false){
			LaserNodeIndex++;
		}//First Hand Laser Node
		else if (other.gameObject.tag == "LaserNode" && AttackIndicator == 2 && IsSecondHand == true){
			LaserNodeIndex--;
		}//Second Hand Laser Node

		//Hitting the target lol
		if (other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2") {
			other.gameObject.SendMessage("AttackHit", 5f);
		}//Damage to target
	}//On Trigger Enter

	void OnCollisionEnter(Collision col){
		// Same as the trigger path, but the effect spawns at the projectile and protection lasts 1
		// second.
		if (col.gameObject.tag == "player_projectile") {
			GameObject DetectionParticle = Instantiate (explosion, col.transform.position, Quaternion.identity) as GameObject;
			explosion.SetActive (true);
			DetectionParticle.transform.parent = this.gameObject.transform;
			Invoke ("DamageRecover", 1f);
			if (tempProtect == false) {
				AttackHit(5f);
			}
		}

		//Hitting the ground
		if (col.gameObject.tag == "floor" && RecoveryTimer <= 0 && Dead != true) {
			// Solid floor contact shakes the camera with strength 1, against 0.1 for the trigger
			// path.
			HandAnim.SetBool ("IsGrounded", true);
			Audioemitter.clip = SFX[1];
			Audioemitter.Play ();
			Audioemitter.loop = false;
			GameObject.FindGameObjectWithTag ("Cameraman").BroadcastMessage("Shake", 1f);
			BoardRoomTargetTell.SetActive (false);
		}//Hand on floor!
	}

	// Move to a off screen location to then move back onto the screen
	void OffScreenChecker(){
		// Keeps OffScreenNode directly above or below the hand on x.
		OffScreenNode.position = new Vector3 (transform.position.x, OffScreenNode.position.y, OffScreenNode.position.z);
	}

	//======================================DEATH STATE!===============================================
	void DeathState(){
		// DefeatNode is looked up by name on every call.
		GameObject DefeatNode = GameObject.Find("DefeatNode");
		GameObject DefeatNode2 = GameObject.Find("DefeatNode (1)");

		// A dead hand aims velocity at DefeatNode, so LateUpdate's flip faces it.
		if (Dead == true) {
			velocity = (DefeatNode.transform.position.x - transform.position.x) / Time.deltaTime;
			HandAnim.SetBool ("IsGrounded", false);
		}

		// The first hand to die marks otherHand, so the hand that dies second takes the IsLastHand
		// branches below.
		if (Health <= 0 && IsLastHandStanding == true) {
			HandAnim.SetBool ("IsDead", true);
			HandAnim.SetBool ("IsLastHand", true);
			Dead = true;

		} else if (Health <= 0) {
			otherHand.IsLastHandStanding = true;
			HandAnim.SetBool ("IsDead", true);
			Dead = true;
		}

		//First Hand Logic

		if (Dead && HandAnim.GetBool ("IsGrounded") != true && HandAnim.GetBool("IsLastHand") != true) {
			transform.rotation = Quaternion.identity;
			GetComponent<BoxCollider> ().enabled = false;
			DeathTimer += 1f * Time.deltaTime;

			if (DeathTimer >= 1f){

				gameObject.SetActive (false);
				if (WreckageHere == false) {
					for (int i = 0; i < MetalGibs.Length; i++) {
						GameObject wreckage = Instantiate (MetalGibs [Random.Range(0, MetalGibs.Length)], transform.position, Quaternion.identity) as GameObject;
						wreckage.GetComponent<Rigidbody> ().AddForce (new Vector3(Random.Range (-5f, 5f), 1, 0), ForceMode.Impulse);
					}

					WreckageHere = true;
					CreateExplosion ();
				}
			}
		} 

		if (Dead && HandAnim.GetBool ("IsGrounded") == true && HandAnim.GetBool("IsLastHand") != true) {
			transform.position = new Vector3 (transform.position.x, transform.position.y - 2f * Time.deltaTime, transform.position.z);
			DeathTimer += 1f * Time.deltaTime;

			if (DeathTimer >= 1f)
				gameObject.SetActive (false);
		}

		//Second Hand Logic
		if (Dead && HandAnim.GetBool ("IsGrounded") != true && HandAnim.GetBool("IsLastHand") == true) {
			transform.rotation = Quaternion.identity;
			transform.position = Vector3.MoveTowards (transform.position, DefeatNode.transform.position, 4.75f * Time.deltaTime);
			GetComponent<BoxCollider> ().enabled = false;
		} 

		if (Dead && HandAnim.GetBool ("IsLastHand") == true && transform.position == DefeatNode.transform.position) {
			BossScript.GetComponent<Animator> ().SetBool ("IsDead", true);
			DeathTimer += 1f * Time.deltaTime;

			if (DeathTimer >= 0.1f)
				gameObject.SetActive (false);
		}
	}
	void ActivateDeath(){
	}
	void Unstuck(){
		transform.position = new Vector3 (transform.position.x , 6f, transform.position.z);
	}//Unstick the weird glitch

	void CreateExplosion(){
		GameObject DetectionParticle = Instantiate (Explosion, new Vector3(transform.position.x, transform.position.y,
			transform.position.z), Quaternion.identity) as GameObject;
	}


	//ANIMATION
	void DamageRecover(){
		// Several Invoke calls may be pending, so protection ends at the earliest: a trigger hit
		// schedules 0.5 seconds and AttackHit 1 second, so it ends after 0.5.
		gameObject.GetComponent<SpriteRenderer>().color = new Color32 (255, 255, 255, 255);
		tempProtect = false;
	}

	//=================================================================================================================================

	public void AttackHit(float DamageTaken){
		// Damage is truncated, for example 5.9 becomes 5; the white flash plays even while
		// protected.
		if (tempProtect == false) {
			tempProtect = true;
			Health -= (int)DamageTaken;
		}

		GetComponent<FlashWhite>().AttackHit(0);
		Invoke ("DamageRecover", 1f);
	}//Baiscally if the hand gets hit by the projectile
	   
	//DynamicDifficulty Only FOR BOARDROOM BOSS
	void DynamicDifficulty(){
		//Find the number of followers the player is conrolling right now
		GameObject[] mele = GameObject.FindGameObjectsWithTag ("follower1");
		// Counts followers by tag; with none, Health is capped at 70 (100 becomes 70, 50 stays 50)
		// and Damage becomes 20.
		GameObject[] tank = GameObject.FindGameObjectsWithTag ("follower2");
		int totalFollower = mele.Length + tank.Length;

		if (totalFollower == 0) {
			if (Health > 70)
				Health = 70;
			
			Damage = 20f;
		}
	}
}
