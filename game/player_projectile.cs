/*
 * Handles a projectile's collision: it spawns a pooled explosion effect chosen by the hit tag,
 * scorches floors with a decal, may parent the effect to the struck object, then throws four
 * pooled BouncyFire bodies outward. Once a hit is handled, done ignores later collisions until
 * OnEnable clears it. bogged, set by BogDown and cleared by BogExit or OnEnable, stops the effect
 * and so the bouncies as well.
 */
using UnityEngine;

public class player_projectile : MonoBehaviour {

	public Sprite[] availableSprites;
	public Transform splode;
	public Transform splode_alt;
	public bool useAlt = false;
	public bool falling;


	public bool bogged;
	public Transform smoke;
	public contactBubble cb;
	public GameObject WaterSplash;
	bool done = false;

	GameObject cameraMan;


	// Use this for initialization
	void Start () {
		cameraMan = GameObject.FindGameObjectWithTag("Cameraman");
	}

	public void OnEnable()
	{
		// Clearing these on enable lets a re-enabled projectile handle a new hit.
		done = false;
		bogged = false;
	}
	public void OnCollisionEnter(Collision col)
	{
		if (done)
			return;

		done = true;
		
		GameObject temp = null;

		Vector3 point = new Vector3();

		// Zbounds hits don't count: done is cleared so the next collision is still handled.
		if (col.gameObject.tag == "Zbounds")
		{
			done = false;
			return;
		}


		if (col.gameObject.name.Contains("Gacy Wood Chipper"))
			if (transform.position.x > col.gameObject.transform.position.x)
			{
				done = false;
				return;
			}


		string particle = "isoSplodeB";


		
		if (col.gameObject.tag == "floor")
		{

				particle = "isoSplode";
		}

		if ((col.gameObject.tag == "floor" || col.gameObject.tag == "RightHand") && col.gameObject.tag != "Bulldozer")
		{
			point = Vector3.Lerp(col.contacts[0].point, transform.position, 0.5f);

			if (!bogged)
				temp = PoolMaster.SpawnReference(particle, particle, point, Quaternion.identity);

			if (col.gameObject.tag != "RightHand")
				DecalDrawer.instance.Add("scorch",
				                         point,
				                         col.contacts[0].normal);
			else

				if (temp != null && ((Object)col.gameObject).name.Contains("whipplemech"))
              		temp.transform.parent = col.transform;

		}
		else
		{
			point = Vector3.Lerp(col.contacts[0].point, transform.position, 0.5f);
			// Layer 4 gets no effect; layers 12 and 27 to 29 also call MusicBox.SetTo(2).
			if (!bogged && col.gameObject.layer != 4)
			{
				temp = PoolMaster.SpawnReference(particle, particle, point, Quaternion.identity);

				if (col.gameObject.layer == 12 || (col.gameObject.layer > 26 && col.gameObject.layer < 30))
					MusicBox.SetTo(2);


				if (temp != null && col.rigidbody != null)
					temp.transform.parent = col.transform;
			}
		}

		cb.Reset();

		// No effect means no bouncies; this covers bogged shots, layer 4 hits and a null spawn.
		if (temp == null)
			return;


		//spawning bouncies

		Rigidbody rigid = null;
		float PI = Mathf.PI * 2;
		float seed = Random.Range(0, PI);
		Vector3 direction = Vector3.up * 2;
		
		GameObject  temp2 = null;

		temp2 = PoolMaster.SpawnReference("BouncyFire", "BouncyFire", point, Quaternion.identity);
		// If a spawn returns null, the remaining bouncies are skipped.
		if(temp2 == null){
			return;
		}
		rigid = (Rigidbody)temp2.GetComponent(typeof(Rigidbody));
		
		direction.x = Mathf.Cos(seed);
		direction.z = Mathf.Sin(seed);
		rigid.AddForce(direction * 2f, ForceMode.VelocityChange);

		// PI here is a full turn, so each step adds a quarter turn and the four bouncies leave 90
		// degrees apart, e.g. from seed 1.0 at 1.0, 2.57, 4.14 and 5.71 rad; each gets 4 up and 2
		// outward.
		seed = (seed + PI*(0.25f)) % PI;

		temp2 = PoolMaster.SpawnReference("BouncyFire", "BouncyFire", point, Quaternion.identity);
		if(temp2 == null){
			return;
		}
		rigid = (Rigidbody)temp2.GetComponent(typeof(Rigidbody));

		direction.x = Mathf.Cos(seed);
		direction.z = Mathf.Sin(seed);
		rigid.AddForce(direction * 2f, ForceMode.VelocityChange);

		seed = (seed + PI*(0.25f)) % PI;

		temp2 = PoolMaster.SpawnReference("BouncyFire", "BouncyFire", point, Quaternion.identity);
		if(temp2 == null){
			return;
		}
		rigid = (Rigidbody)temp2.GetComponent(typeof(Rigidbody));
		
		direction.x = Mathf.Cos(seed);
		direction.z = Mathf.Sin(seed);
		rigid.AddForce(direction * 2f, ForceMode.VelocityChange);
		
		seed = (seed + PI*(0.25f)) % PI;

		temp2 = PoolMaster.SpawnReference("BouncyFire", "BouncyFire", point, Quaternion.identity);
		if(temp2 == null){
			return;
		}
		rigid = (Rigidbody)temp2.GetComponent(typeof(Rigidbody));
		
		direction.x = Mathf.Cos(seed);
		direction.z = Mathf.Sin(seed);
		rigid.AddForce(direction * 2f, ForceMode.VelocityChange);

		temp = null;
		rigid = null;
		
	}

	public void BogDown()
	{
		bogged = true;
		// A later hit then spawns nothing; this spawns a splash and plays the AudioSource on this
		// object.
		Instantiate(WaterSplash, transform.position, Quaternion.identity);
		GetComponent<AudioSource>().Play();
	}

	public void BogExit()
	{
		bogged = false;
	}
}
