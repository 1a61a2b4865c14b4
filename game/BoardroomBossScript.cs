/*
 * Runs the boardroom boss fight from reveal to victory. After IsRevealed is set, Update times the
 * intro through RevealTimer, then enables both HandAI hands and starts AttackTimer. Whenever no
 * attack is in progress, AttackController picks the next attack by turn number and passes it to
 * the hands. When the Animator's IsDead bool turns on, timed coroutines play the death sound, sink
 * the boss with an explosion and brief slow motion, start the victory theme and finally show the
 * results.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BoardroomBossScript : MonoBehaviour {

	
	public float RevealTimer;
	public float AttackTimer;

	public bool IsRevealed;

	public bool AttackInAction;

	public bool IsFalling;

	public bool DeathSignalSent;

	public bool VictorySignalSent;
	public int AttackDecider; //0 = Idle, 1 = Punching, 2 = Laser, 3 = Crates
	public int HandSpeedMultiplyer = 1;
	public int NumOfTurns;
	public GameObject IntroSFXObject;
	public GameObject DeathSFXObject;
	public GameObject Hand1;
	public GameObject Hand2;
	public GameObject SmokeParticle;
	public AudioClip DeathScream;
	public AudioClip FistHitSelf;
	public AudioClip VictoryTheme;
	public AnimationClip IntroClip;
	public AnimationClip DeathAnimation;
	public AudioSource BGMsource;
	public AudioClip AnnounceFist;
	public AudioClip AnnounceLaser;
	public AudioClip AnnounceCrate;
	int AudioCounter;

	public GameObject DummyHand1;
	public GameObject DummyHand2;
	public GameObject AreaLiberated;
	bool IsReceived;
	public GameObject UITopMenu;

	public GameObject BigExplosion;
	public Transform ExplosionSpawnPoint;

	public GameObject[] Rubble;

	float UnfoldTimer;
	float TransparancyValue;

	

	public SpriteRenderer backgroundRenderer;
	HandAI hand1ai;
	HandAI hand2ai;

	Animator BuildingAnim;
	Animator HandAnim;

	public MenuLogic menuLogic;

	GameObject Man1;
	GameObject Man2;
	GameObject Man3;
	// Use this for initialization
	void Start () {
		AttackTimer = 0;
		AttackInAction = false;
		hand1ai = Hand1.GetComponent<HandAI>();
		hand2ai = Hand2.GetComponent<HandAI>();
		BuildingAnim = GameObject.Find("boardroom_boss_background").GetComponent<Animator>();
		HandAnim = GetComponent<Animator>();

		SmokeParticle.SetActive(false);
		IntroSFXObject.SetActive(false);
		DeathSFXObject.SetActive(false);
		Hand1.SetActive(false);
		Hand2.SetActive(false);
		hand1ai.enabled = false;
		hand2ai.enabled = false;
		AreaLiberated.SetActive(false);
		Man1 = GameObject.Find("BusinessMan");
		Man2 = GameObject.Find("BusinessMan (1)");
		Man3 = GameObject.Find("BusinessMan (2)");
	}

	void ActivateHands(){
		
	}




	// Update is called once per frame
	void Update () {
		if(IsFalling){
			
		}
		// RevealTimer only advances while it is at most IntroClip.length + 4, then freezes, so the
		// later thresholds stay true. With a 2 s intro clip, the boss layering and intro sound
		// start at 2 s, the hands and AttackTimer start at 5 s, and the first attack is requested
		// at 8 s.
		if(IsRevealed && RevealTimer <= (IntroClip.length + 4)){
			BuildingAnim.SetBool("IsBossActivated", true);
			
			SmokeParticle.SetActive(true);
			RevealTimer += 1f * Time.deltaTime;
		}
			
		// Until IntroClip.length has elapsed, the else branch switches the smoke back off each
		// frame, so the smoke only shows from that point on.
		if(IsRevealed && RevealTimer >= IntroClip.length){
			backgroundRenderer.sortingOrder = -9;
			HandAnim.SetBool("IsRevealed", true);
			IntroSFXObject.SetActive(true);
			
			if(RevealTimer >= (IntroClip.length + 3)){
				HandAnim.SetBool("readyToFloat", true);
				hand1ai.enabled = true;
				hand2ai.enabled = true;
				Hand1.SetActive(true);
				Hand2.SetActive(true);
				AttackTimer += 1f * Time.deltaTime;
			}
		} else {
			SmokeParticle.SetActive(false);
		}
		if(RevealTimer >= 3){
			
		}
		// AttackTimer is never reset, so after its first 3 s an attack is requested on every frame
		// in which AttackInAction is false.
		if(AttackTimer >= 3 && AttackInAction == false){
			AttackController();
		}
		
		// IsReceived limits this to one run. The first hand to reach zero health leaves the other
		// as last hand standing and sets HandSpeedMultiplyer to 2.
		if(hand1ai.Health <= 0 && hand2ai.Health >= 0 && !IsReceived){
			hand2ai.IsLastHandStanding = true;
			IsReceived = true;
			HandSpeedMultiplyer = 2;
		}
		else if(hand2ai.Health <= 0 && hand1ai.Health >= 0 && !IsReceived){
			hand1ai.IsLastHandStanding = true;
			IsReceived = true;
			HandSpeedMultiplyer = 2;
		}
		// AttackInAction is cleared only once both hands have set their AttackIndicator back to 0,
		// which lets the next AttackController call through.
		if(AttackDecider > 0){
			AttackInAction = true;
		}
		if(Hand1.GetComponent<HandAI>().AttackIndicator == 0 && Hand2.GetComponent<HandAI>().AttackIndicator == 0){
			AttackInAction = false;
		}

		if(GetComponent<Animator>().GetBool("IsDead") &&  !DeathSignalSent){
			
			DeathSignalSent = true;
			AreaLiberated.SetActive(true);
			AreaLiberated.SendMessage("BeginVictory");
			StartCoroutine(PlayDeathSFX(2.6f));
			StartCoroutine(Sink(2.62f));
			
		}
		ShowAreaLiberated();

	}
	public void ShowAreaLiberated(){
		if(IsFalling){
			UnfoldTimer += (Time.deltaTime * 1f);
			if(UnfoldTimer >= 3f){
				TransparancyValue += 1f * Time.deltaTime;
				if(!VictorySignalSent){
					VictorySignalSent = true;
					UITopMenu.SetActive(false);
					AreaLiberated.SendMessage("ShowResults");
				}
			}

			if(UnfoldTimer >= 4f){
				
				
				
			}
		}
	}
	/// <summary>
	/// Each active hand receives the AttackDecider left by the previous call, because
	/// AttackMoveState picks the new value afterwards. The announcement played last matches the new
	/// value.
	/// </summary>
	public void AttackController(){

		NumOfTurns ++;
		if(Hand1.activeInHierarchy){
			Hand1.GetComponent<HandAI>().AttackIndicator = AttackDecider;
		}
		if(Hand2.activeInHierarchy){
			Hand2.GetComponent<HandAI>().AttackIndicator = AttackDecider;
		}
		AttackMoveState();
		NumTurnLimiter();
		PlaySFX();
	}

	void NumTurnLimiter(){
		if(NumOfTurns > 10){
			NumOfTurns = 0;
		}
	}

	/// <summary>
	/// Because of the increment before and the reset after, turns count 1 to 11 and then restart at
	/// 1. Turn 1 punches, turn 5 fires the laser, turn 9 drops crates, and every other turn is
	/// random.
	/// </summary>
	void AttackMoveState(){
		switch (NumOfTurns){
			case 0:
			AttackDecider = 0;
			break;

			case 1:
			AttackDecider = 1;
			break;

			case 5:
			AttackDecider = 2;
			break;

			case 9:
			AttackDecider = 3;
			break;

			default:
			AttackDecider = RandomMove();
			break;
		}
	}

	/// <summary>
	/// The int overload of Random.Range excludes 3, so this yields only 1 or 2, and crates come
	/// only from turn 9.
	/// </summary>
	int RandomMove(){
		int RandMove = Random.Range(1,3);
		hand1ai.GetTarget();
		hand2ai.GetTarget();
		return RandMove;
	}

	IEnumerator PlayDeathSFX(float WaitTime){
		yield return new WaitForSeconds(WaitTime);
		DeathSFXObject.SetActive(true);
	}

	IEnumerator Sink(float WaitTime){
		yield return new WaitForSeconds(WaitTime);
		GetComponent<AudioSource>().PlayOneShot(FistHitSelf);
		GetComponent<Animator>().SetBool("IsFalling", true);
		IsFalling = true;
		
		if(!GetComponent<AudioSource>().isPlaying
		&& AudioCounter <= 0){
		
		AudioCounter ++;
		}
		GameObject.Find("Cameraman").GetComponent<ScreenShake>().CameraShake(1.5f, 1.5f);
		Instantiate(BigExplosion ,ExplosionSpawnPoint.position, Quaternion.identity);
		// WaitForSeconds uses scaled time, so ResetTime's 0.5 s at a timeScale of 0.25 keeps the
		// slow motion for about 2 real seconds.
		Time.timeScale = 0.25f;
		StartCoroutine(ResetTime(0.5f));
		PlayVictory(VictoryTheme);
	}
	IEnumerator ResetTime(float seconds){
		yield return new WaitForSeconds(seconds);
		Time.timeScale = 1f;
	}

	void ActivateRubble(){
		for (int i = 0; i < Rubble.Length; i++)
		{
			Rubble[i].SetActive(true);
		}
	}
	void AdditionalScreenShake(){
		GameObject.Find("Cameraman").GetComponent<ScreenShake>().CameraShake(1, 2.0f);
	}

	void PlaySFX(){
		GetComponent<AudioSource>().volume = 0.85f;
		if(AttackDecider == 1){
			GetComponent<AudioSource>().clip = AnnounceFist;
		}
		else if(AttackDecider == 2){
			GetComponent<AudioSource>().clip = AnnounceLaser;
		}
		else if(AttackDecider == 3){
			GetComponent<AudioSource>().clip = AnnounceCrate;
		}
		GetComponent<AudioSource>().Play();
	}
	void PlayVictory(AudioClip clip){
		BGMsource.clip = clip;
		BGMsource.Play();
	}
}
