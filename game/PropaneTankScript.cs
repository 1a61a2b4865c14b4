/*
 * A destructible tank that loses 5 health per projectile hit, or per player collision in truck
 * mode. When health reaches zero it turns on its fire, and after burningCountdown seconds it
 * explodes into two flying parts with sound and screen shake.
 */
using UnityEngine;

public class PropaneTankScript : MonoBehaviour
{
	public int Health;
	public Color32 DamagedColor;
	public GameObject Fire;
	public GameObject BigExplosion;
	public GameObject[] DestroyedParts;
	public AudioClip[] SFXClips;
	public DamageAndRepel damageAndRepel;
	public float burningCountdown;
	public bool truckMode;

	private bool IsDead = false;
	private AudioSource audioSource;
	private ScreenShake screenShake;
	public Renderer spriteRenderer;

	void OnEnable()
	{
		audioSource = GetComponent<AudioSource>();
		screenShake = FindObjectOfType<ScreenShake>();
		// Overwrites any renderer assigned in the Inspector with this object's SpriteRenderer.
		spriteRenderer = GetComponent<SpriteRenderer>();
	}

	private void OnCollisionEnter(Collision col)
	{
		if (truckMode && col.gameObject.tag == "Player")
		{
			col.gameObject.BroadcastMessage("NotSoFast", SendMessageOptions.DontRequireReceiver);
			AttackHit();
		}
		if (col.gameObject.tag == "player_projectile")
		{
			AttackHit();
		}
	}

	void AttackHit(int damageTaken = 5)
	{
		Health -= damageTaken;
		// IsDead lets the death sequence start only once; later hits still lower Health.
		if (Health <= 0 && !IsDead)
		{
			DeathPreperation();
			IsDead = true;
		}
	}

	void DeathPreperation()
	{
		Fire.SetActive(true);
		Invoke("DeathFunction", burningCountdown);
	}

	void DeathFunction()
	{
		// Removal waits 1.5 seconds, while the sprite and collider are switched off at once.
		Destroy(gameObject, 1.5f);
		spriteRenderer.enabled = false;
		Destroy(Fire);
		ShakeScreen();
		GetComponent<BoxCollider>().enabled = false;
		GameObject Blast = (GameObject)Instantiate(BigExplosion, transform.position, Quaternion.identity);

		PlaySFX(SFXClips[0]);
		damageAndRepel.F_Em_Up();

		// The two pieces spawn 0.5 units apart on either side in z and are pushed in opposite x
		// directions.
		GameObject DestroyedTopPart = (GameObject)Instantiate(DestroyedParts[0], new Vector3(transform.position.x, transform.position.y, transform.position.z - 0.5f), Quaternion.identity);
		DestroyedTopPart.GetComponent<Rigidbody>().AddForce(new Vector3(50, 5, 0), ForceMode.Impulse);
		GameObject DestroyedBottomPart = (GameObject)Instantiate(DestroyedParts[1], new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.5f), Quaternion.identity);
		DestroyedBottomPart.GetComponent<Rigidbody>().AddForce(new Vector3(-50, 5, 0), ForceMode.Impulse);
	}

	void PlaySFX(AudioClip clip)
	{
		audioSource.clip = clip;
		audioSource.Play();
	}

	void ShakeScreen()
	{
		screenShake.CameraShake(0.5f, 1.25f);
	}
}
