/*
 * Drives a laser-firing pole through a loop of states that only runs after its barrier sets
 * IsActivated. In Idle it charges for 3 s, tracking the player for the first 2 s. In Attacking it
 * aims the beam at that stored position until its timer reaches 6 s, and MouthDown then pauses 1 s
 * before returning to Idle. Fire objects and player projectiles damage it, and when both paired
 * poles are dead the barrier is released.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

public class LionPoleLaserBehavior : MonoBehaviour {

	public bool IsActivated;
	private bool IsAttacking;
	private bool IsDead;

	public float Health;
	public float LaserGrowthRate;

	public GameObject LaserParent;
	public GameObject LaserChild;
	public GameObject BigExplosion;
	public Transform Target;
	public Color DamageColor;
	
	public enum EnemyStates{Idle, Attacking, MouthDown, Dying}

	public MiniBossBarrierScript Barrier;
	public LionPoleLaserBehavior OtherLionPole;

	Transform laserSpawnPoint;

	public SpriteRenderer[] ChildrenRenderers;
	private float AttackTimer;
	private float LaserTimer;

	private Vector3 LaserTarget;

	bool CanBeBurned;
	public AudioClip[] Clips;

	Animator anim;
	AudioSource audioSource;

	public EnemyStates enemyStates;
	// Use this for initialization
	void Start () {
		GetProperties();
		ResetLaser(EnemyStates.Idle);
	}

	void GetProperties(){
		Target = GameObject.FindGameObjectWithTag("LeaderFlag").transform;
		laserSpawnPoint = this.gameObject.transform.Find("Laser Spawnpoint");
		CanBeBurned = true;
		anim = GetComponent<Animator>();
		audioSource = GetComponent<AudioSource>();
	}

	void ResetLaser(EnemyStates NewState){
		IsAttacking = false;
		enemyStates = NewState;
		LaserChild.SetActive(false);
		// Resets the LaserCollider's HasHitGround flag so each beam starts with it false.
		LaserChild.GetComponent<LaserCollider>().HasHitGround = false;
	}
	IEnumerator StartAttack(float seconds){
		yield return new WaitForSeconds(seconds);
		enemyStates = EnemyStates.Idle;
	}
	void Update () {
		anim.SetBool("IsAttacking", IsAttacking);
		StateChecker();
	}
	void StateChecker(){
		if(!IsActivated){
			return;
		}
		switch(enemyStates){
			case EnemyStates.Idle:
			PrepareAttack();
			break;
			case EnemyStates.Attacking:
			Attacking();
			break;
			case EnemyStates.MouthDown:
			break;
			case EnemyStates.Dying:
			break;
		}
	}
	void PrepareAttack(){
		if(IsDead){return;}
		// AttackTimer is not reset when the state switches to Attacking, so the beam runs while
		// the same timer climbs from about 3 to 6 s.
		AttackTimer = AllPurposeTimer(AttackTimer);
		
		IsAttacking = true;
		if(AttackTimer <= 0.2f && IsAttacking){
			PlaySFX(Clips[0]);
		}
		// Aim and length follow the player only until 2 s, and the beam then fires at that stored
		// position. Length is distance divided by 16, so a player 32 units away gives a z scale of
		// 2.
		if(AttackTimer < 2f && GameObject.FindGameObjectWithTag("Player")){
			LaserTarget = GameObject.FindGameObjectWithTag("Player").transform.position;
		
			LaserParent.transform.localScale = new Vector3(1f,1f,Vector3.Distance(LaserTarget, laserSpawnPoint.position) / 16);
		}
		if(AttackTimer > 3){
			enemyStates = EnemyStates.Attacking;
		}
	}

	void Attacking(){
		if(IsDead) {return;}
		RotationController();
		LaserIsAttacking();
	}

	void RotationController(){
		LaserParent.transform.LookAt(LaserTarget);
	}

	void LaserIsAttacking(){
		if(!IsAttacking){return;}
			LaserChild.SetActive(true);
			AttackTimer = AllPurposeTimer(AttackTimer);
			if(AttackTimer >= 6){
				AttackTimer = 0;
				PlaySFX(Clips[1]);
				ResetLaser(EnemyStates.MouthDown);
				// StartAttack returns the state to Idle after 1 s, which begins the next charge
				// cycle.
				StartCoroutine(StartAttack(1f));
			}
	}
	float AllPurposeTimer(float Timer){
		Timer += Time.deltaTime;
		return Timer;
	}
	/// <summary>
	/// Hits are ignored before activation and after death. At zero health the laser is shut off,
	/// the state becomes Dying and Death runs.
	/// </summary>
	public void AttackHit(float DamageTaken = 5f){
		if(!IsActivated){
			return;
		}
		if(IsDead) {return;}
		Health -= DamageTaken;
		SetDamageColor();
		if(Health <= 0){
			IsDead = true;
			ResetLaser(EnemyStates.Dying);
			Death();
		}
	}
	public void SetDamageColor(){
		for(int i = 0; i < ChildrenRenderers.Length; i++){
			ChildrenRenderers[i].color = DamageColor;
		}
		StartCoroutine(DamageRecover(0.5f));
	}
	IEnumerator DamageRecover(float seconds){
		yield return new WaitForSeconds(seconds);
		for(int i = 0; i < ChildrenRenderers.Length; i++){
			ChildrenRenderers[i].color = new Color(255,255,255);
		}
	}
	/// <summary>
	/// ReleaseBarrier opens the gate only if the other pole is already dead, so whichever pole dies
	/// second releases it.
	/// </summary>
	void Death(){
		Instantiate(BigExplosion, transform.position, Quaternion.identity);
		this.gameObject.layer = 21;
		anim.SetTrigger("IsDead");
		ReleaseBarrier();
	}
	void PlaySFX(AudioClip Newclip){
		audioSource.clip = Newclip;
		audioSource.Play();
	}
	/// <summary>
	/// Fire hits, matched by object name, deal 5 damage at most once per 0.25 s through
	/// CanBeBurned. Other player projectiles deal 5 per collision unless their name contains
	/// Snowball.
	/// </summary>
	private void OnCollisionEnter(Collision col) {
		if(col.collider.gameObject.name == "BouncyFire" || col.collider.gameObject.name == "Molotov"){
			if(!CanBeBurned){
				return;
			}
			CanBeBurned = false;
			AttackHit(5f);
			StartCoroutine(FlameRecover(0.25f));
			
		}
		else if(col.gameObject.tag == "player_projectile" && 
		!(col.gameObject.name.Contains("Snowball"))){
			
			AttackHit(5f);
		}
	}
	IEnumerator FlameRecover(float Seconds){
		yield return new WaitForSeconds(Seconds);
		CanBeBurned = true;
	}
	void ReleaseBarrier(){
		if(OtherLionPole.IsDead){
			Barrier.ReleaseTrap();
		}
	}
}
