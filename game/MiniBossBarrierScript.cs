/*
 * Controls a gate that closes when a player or follower enters its trigger, or when TriggerTrap is
 * called, and opens through ReleaseTrap. The gate type decides the opening condition. Lion gates
 * also activate both lion poles, which release the gate when both are dead. Tutorial gates open
 * once Drones is empty or once both buttons are down.
 */
using System.Collections.Generic;
using UnityEngine;

public class MiniBossBarrierScript : MonoBehaviour {
	ScreenShake camerashake;
	AudioSource audioSource;
	bool IsDown;
	Animator anim;
	public bool releaseable;
	public LionPoleLaserBehavior Lion1;
	public LionPoleLaserBehavior Lion2;
	public TutorialButton Button1;
	public TutorialButton Button2;
	private float ShakeAmount = 1;
	public List<GameObject> Drones = new List<GameObject>();

	public enum GateType{RegularGate, BGELionGate, TutorialGate, ButtonTutorialGate}
	public GateType gateType;
	// Use this for initialization
	void Start () {
		camerashake = GameObject.FindGameObjectWithTag("Cameraman").GetComponent<ScreenShake>();
		audioSource = GetComponent<AudioSource>();
		anim = GetComponent<Animator>();
	}
	private void Update(){
		if(gateType == GateType.TutorialGate){
			// IsDown stops repeated releases. If releaseable is false, IsDown stays false and the
			// check repeats every frame.
			if(Drones.Count == 0 && !IsDown){
				ReleaseTrap();
			}
		}
		if(gateType == GateType.ButtonTutorialGate){
			if(Button1.down == true && Button2.down == true && !IsDown){
				ReleaseTrap();
				Button1.IgnoreAfterDone();
				Button2.IgnoreAfterDone();
			}
		}
	}
	public void TriggerTrap(){
		anim.SetTrigger("IsUp");
		GetComponent<BoxCollider>().enabled = false;
		camerashake.CameraShake(0.25f, ShakeAmount);
		PlaySFX();
		if(gateType == GateType.BGELionGate){
			ActivateLions();
		}
	}
	public void ReleaseTrap(){
		if(releaseable == true){
			anim.SetTrigger("IsDown");
			IsDown = true;
			camerashake.CameraShake(0.25f, ShakeAmount);
			PlaySFX();
		}
	}
	/// <summary>
	/// Does the same as TriggerTrap; disabling the box collider makes the gate close only once.
	/// </summary>
	private void OnTriggerEnter(Collider other) {
		if(other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" 
		|| other.gameObject.tag == "follower2"){
			anim.SetTrigger("IsUp");
			GetComponent<BoxCollider>().enabled = false;
			camerashake.CameraShake(0.25f, ShakeAmount);
			PlaySFX();
			if(gateType == GateType.BGELionGate){
				ActivateLions();
			}
		}
	}
	void PlaySFX(){
		audioSource.Play();
	}

	void ActivateLions(){
		Lion1.IsActivated = true;
		Lion2.IsActivated = true;
	}
}
