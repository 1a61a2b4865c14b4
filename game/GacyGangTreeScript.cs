/*
 * A falling-tree trap. The first Player, follower1 or follower2 to enter the trigger shows dust
 * and plays a rumble. After Countdown seconds, the dust hides and each tree segment becomes
 * physical with a −z impulse, and the camera shakes one second later. Once IsReadyToDie is set,
 * Update blinks the segments and schedules them to be hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GacyGangTreeScript : MonoBehaviour {

    public GameObject[] TreeSegments;
    public GameObject[] DustSegments;
    public float Countdown;
    public ScreenShake screenShake;
    public Color32 BlinkingColor;
    public bool IsReadyToDie;
    bool IsTriggered;
    public float blinkTimer;
    AudioSource audioSource;

    public AudioClip[] SFXClips;

    float TimerTillBlinking;

    /// <summary>
    /// Dust stays hidden until the trap is triggered; GetProperties requires an object tagged
    /// Cameraman.
    /// </summary>
    private void Awake() {
        GetProperties();

        for (int i = 0; i < DustSegments.Length; i++) {
            DustSegments[i].SetActive(false);
        }
    }

    void GetProperties() {
        audioSource = GetComponent<AudioSource>();
        screenShake = GameObject.FindGameObjectWithTag("Cameraman").GetComponent<ScreenShake>();
    }

    // Update is called once per frame
    void Update() {
        if (IsReadyToDie) {
            BlinkTimer();
        }
    }

    private void OnTriggerEnter(Collider other) {
        if (!IsTriggered) {
            if (other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2") {
                IsTriggered = true;
                StartCoroutine(ForceLogs(Countdown));
                ActivateDust();
            }
        }
    }

    float xdirection = 30f;

    void ActivateDust() {
        PlaySFX(SFXClips[0]);

        audioSource.volume = 0.3f;

        for (int i = 0; i < DustSegments.Length; i++) {
            DustSegments[i].SetActive(true);
        }
        
    }


    /// <summary>
    /// Each segment stops being kinematic and gets a 500-unit impulse along −z.
    /// </summary>
    IEnumerator ForceLogs(float seconds) {

        yield return new WaitForSeconds(seconds);
        PlaySFX(SFXClips[1]);
        Invoke("ShakeScreen", 1.0f);
        for (int i = 0; i < DustSegments.Length; i++) {
            DustSegments[i].SetActive(false);
        }
        for (int i = 0; i < TreeSegments.Length; i++) {
            TreeSegments[i].GetComponent<Rigidbody>().isKinematic = false;
            TreeSegments[i].GetComponent<Rigidbody>().AddForce(new Vector3(0, 0, -500), ForceMode.Impulse);
        }

    }

    /// <summary>
    /// Counts frames: every fifth frame shows BlinkingColor and resets the count, and frames 1–4
    /// show white. Each white frame also queues another DestroyObjects call for one second later.
    /// </summary>
    void BlinkTimer() {
        blinkTimer++;
        if (blinkTimer % 5 == 0) {
            DamageColor();
            blinkTimer = 0;
        }
        else {
            NormalColor();
            Invoke("DestroyObjects", 1.0f);
        }
    }

    void PlaySFX(AudioClip SFX) {
        audioSource.clip = SFX;
        audioSource.Play();
    }

    /// <summary>
    /// Each segment's color comes from its gg_treefall child's renderer material.
    /// </summary>
    void DamageColor() {
        for (int i = 0; i < TreeSegments.Length; i++) {
            TreeSegments[i].transform.Find("gg_treefall").GetComponent<Renderer>().material.color = BlinkingColor;
        }
    }

    void NormalColor() {
        for (int i = 0; i < TreeSegments.Length; i++) {
            TreeSegments[i].transform.Find("gg_treefall").GetComponent<Renderer>().material.color = Color.white;
        }
    }


    void DestroyObjects() {
        for (int i = 0; i < TreeSegments.Length; i++) {
            TreeSegments[i].SetActive(false);
        }
    }

    void ShakeScreen() {
        screenShake.CameraShake(0.8f, 0.75f);
    }
}
