using UnityEngine;

/// <summary>
/// Shakes this object's position and rumbles the controllers of players 0 and 1 for a set time.
/// </summary>
public class ScreenShake : MonoBehaviour {

    public static ScreenShake screenshake;

    float ShakeAmount;
    float ShakeTimer;
    float lastShakeTimer;
    Vector2 lastShakeOffset;

    MenuLogic _menuLogic;

    private void OnDestroy()
    {
        screenshake = null;
    }
    // Use this for initialization
    void Start () {
        // The most recently started instance becomes the static. OnDestroy clears it.
        screenshake = this;
        // A MenuLogic must be in the scene, because Update and CameraShake read isPaused.
        _menuLogic = FindObjectOfType<MenuLogic>();
    }
	
	// Update is called once per frame
	void Update () {
        if (ShakeTimer > 0 && !_menuLogic.isPaused)
        {
            // Under slowed time the rumble stops and the offset holds still while the timer keeps
            // running down.
            if (Time.timeScale < 1.0f)
            {
                Rewired.ReInput.players.GetPlayer(0).SetVibration(0, 0f);
                Rewired.ReInput.players.GetPlayer(1).SetVibration(0, 0f);
                ShakeTimer -= Time.deltaTime;
                return;
            }

            // Rumble starts at 1.5x power and falls linearly to 0. With power 0.4 and duration 1,
            // it is 0.3 after 0.5 s.
            float vib = Mathf.Lerp(ShakeAmount*1.5f, 0, (lastShakeTimer - ShakeTimer) / lastShakeTimer);
            Rewired.ReInput.players.GetPlayer(0).SetVibration(0, vib);
            Rewired.ReInput.players.GetPlayer(1).SetVibration(0, vib);
            Vector2 v2 = Random.insideUnitCircle * ShakeAmount;
            // The previous offset is undone before the new one is added, so the base position
            // never drifts.
            transform.position = new Vector3(transform.position.x - lastShakeOffset.x + v2.x, transform.position.y - lastShakeOffset.y + v2.y, transform.position.z);
            lastShakeOffset = v2;
            ShakeTimer -= Time.deltaTime;
        }
        else if (lastShakeTimer != 0f)
        {
            transform.position = new Vector3(transform.position.x - lastShakeOffset.x, transform.position.y - lastShakeOffset.y, transform.position.z);
            lastShakeOffset = Vector2.zero;
            Rewired.ReInput.players.GetPlayer(0).SetVibration(0, 0f);
            Rewired.ReInput.players.GetPlayer(1).SetVibration(0, 0f);
            if (_menuLogic.isPaused == false)
            {
                // While paused, lastShakeTimer stays set, so this reset repeats every frame until
                // unpause.
                lastShakeTimer = 0f;
            }
        }
	}

    public void CameraShake(float ShakePower, float ShakeDuration)
    {
        // Shakes requested during pause are dropped, not queued.
        if (_menuLogic.isPaused)
        {
            return;
        }
        ShakeAmount = ShakePower;
        ShakeTimer = ShakeDuration;
        lastShakeTimer = ShakeDuration;
    }
}
