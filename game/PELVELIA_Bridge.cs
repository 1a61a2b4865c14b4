using UnityEngine;

public class PELVELIA_Bridge : MonoBehaviour {
    public float timer;
	public float rootTimer;
	public bool canPlay;
    public string lastName;
	public DarkTonic.MasterAudio.MasterAudio mastAud;
	public bool killMaster;
	// Use this for initialization
	void Start () {
		mastAud = GetComponent<DarkTonic.MasterAudio.MasterAudio>();
		mastAud.enabled = false;
		rootTimer = 0f;
		canPlay = false;
	}
	// Update is called once per frame
	void Update () {
		if (killMaster) { //this is a failsafe to kill the MasterAudio in case it fails to kill on its own	
			killMaster = false;
			mastAud.enabled = false;
		}
		if (!canPlay) {	//once the timer passes 1 second, canPlay becomes true
			rootTimer += Time.deltaTime;
			if (rootTimer > 1f) {
				canPlay = true;
				mastAud.enabled = true; //then we enable the dark tonic audio
			}
		}
	}
	void OnLevelWasLoaded(int level) { //here, we figure out what to do with the audio depending on where we're at
		// -30 means about 31 seconds of silence on early levels; 0 means 1 second.
		if (level < 4) { //early levels wait longer before audio is enabled
			rootTimer = -30f;
		}else{ //else we can avoid the wait
			rootTimer = 0;
		}
		canPlay = false;
		GetComponent<DarkTonic.MasterAudio.MasterAudio> ().enabled = false; //automatically disable the masteraudio
		// Makes the next Update disable MasterAudio once more.
		killMaster = true;
	}

    /// <summary>
    /// Not throttled, unlike the Bypass and punch methods.
    /// </summary>
    void Play(string groupName)  
    {
		DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget(groupName, 1f, null, 0f, null, null);
    }

    private void PlayPunchHit(Vector3 position)
    {
        // A repeat of the same sound within 0.02 s is dropped, and so is anything in the first 1.5
        // s after a level load. Shares timer and lastName with the Bypass methods.
        if (lastName != "punch_hit" || Time.time > timer + 0.02)
        {
            if (Time.timeSinceLevelLoad > 1.5)
            {
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3AndForget ("punch_hit", position, 1f, null, 0f, null, null);
                timer = Time.time;
                lastName = "punch_hit";
            }
        }
    }

    private void Play3DGunShot(Vector3 position)
    {
		DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3AndForget("riotcop_gunshot", position, 1f, null, 0f, null, null);
    }
    /// <summary>
    /// Same throttle as PlayPunchHit: a different name plays at once, the same name waits 0.02 s.
    /// </summary>
    public void BypassAudio2D(string name)
    {
        if (lastName != name || Time.time > timer + 0.02)
        {
            if (Time.timeSinceLevelLoad > 1.5)
            {
				DarkTonic.MasterAudio.MasterAudio.PlaySoundAndForget(name, 1f, null, 0f, null, null);
                timer = Time.time;
                lastName = name;
            }
        }
    }
    public void BypassAudio3D(string name, Vector3 position)
    {
        if (lastName != name || Time.time > timer + 0.02)
        {
            if (Time.timeSinceLevelLoad > 1.5)
            {
				DarkTonic.MasterAudio.MasterAudio.PlaySound3DAtVector3AndForget(name, position, 1f, null, 0f, null, null);
                timer = Time.time;
                lastName = name;
            }
        }
    }
}
