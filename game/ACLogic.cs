/*
 * Tracks damage to an object made of an aCUnit part, a duct and a bullet catcher, and swaps its
 * sprite through three damaged stages as hit points fall. AttackHit takes one point per call and
 * runs a stage at each fixed count. ACDie skips straight to the final stage. The dead flag links
 * the two: AttackHit sets it at zero and ACDie reads it, so the final explosions are not spawned
 * twice.
 */
using System;
using UnityEngine;

public class ACLogic : MonoBehaviour
{
	public void AttackHit(int shouldBeOne)
	{
		// Stages trigger on exact counts of 7, 3 and 0, so each runs once as the count passes it.
		// A unit set up below 7 skips the earlier stages, and hits after zero only push the count
		// negative.
		this.hitPoints--;
		if (this.hitPoints == 7)
		{
			UnityEngine.Object.Instantiate<GameObject>(this.gibs, this.aCUnit.transform.position, Quaternion.identity);
			UnityEngine.Object.Instantiate<GameObject>(this.smallExplosion, this.aCUnit.gameObject.transform.position, Quaternion.identity);
			// The first stage stops the animation, the looping sound and the airFlow effect along
			// with the sprite swap.
			this.anim.enabled = false;
			base.GetComponent<SpriteRenderer>().sprite = this.damagedSprites[0];
			base.GetComponent<AudioSource>().enabled = false;
			this.airFlow.SetActive(false);
		}
		if (this.hitPoints == 3)
		{
			UnityEngine.Object.Instantiate<GameObject>(this.gibs, this.aCUnit.transform.position, Quaternion.identity);
			UnityEngine.Object.Instantiate<GameObject>(this.smallExplosion, this.aCUnit.gameObject.transform.position, Quaternion.identity);
			base.GetComponent<SpriteRenderer>().sprite = this.damagedSprites[1];
			this.aCUnit.SetActive(false);
		}
		if (this.hitPoints == 0)
		{
			this.dead = true;
			UnityEngine.Object.Instantiate<GameObject>(this.gibs, this.aCUnit.transform.position, Quaternion.identity);
			UnityEngine.Object.Instantiate<GameObject>(this.gibs, this.duct.transform.position, Quaternion.identity);
			UnityEngine.Object.Instantiate<GameObject>(this.bigExplosion, this.duct.gameObject.transform.position, Quaternion.identity);
			base.GetComponent<SpriteRenderer>().sprite = this.damagedSprites[2];
			this.aCUnit.SetActive(false);
			this.duct.SetActive(false);
			this.bulletCatcher.SetActive(false);
		}
	}

	/// <summary>
	/// Destroys the whole unit at once, whatever its hit points, ending on the same sprite as
	/// AttackHit's last stage. damagedSprites needs at least three entries.
	/// </summary>
	public void ACDie()
	{
		if (this.dead)
		{
			return;
		}
		this.anim.enabled = false;
		this.dead = true;
		UnityEngine.Object.Instantiate<GameObject>(this.gibs, this.aCUnit.transform.position, Quaternion.identity);
		UnityEngine.Object.Instantiate<GameObject>(this.gibs, this.duct.transform.position, Quaternion.identity);
		UnityEngine.Object.Instantiate<GameObject>(this.bigExplosion, this.aCUnit.gameObject.transform.position, Quaternion.identity);
		UnityEngine.Object.Instantiate<GameObject>(this.smallExplosion, this.duct.gameObject.transform.position, Quaternion.identity);
		base.GetComponent<SpriteRenderer>().sprite = this.damagedSprites[2];
		this.aCUnit.SetActive(false);
		this.duct.SetActive(false);
		this.bulletCatcher.SetActive(false);
	}

	public GameObject smallExplosion;

	public Animator anim;

	public GameObject gibs;

	public Sprite[] damagedSprites;

	public GameObject airFlow;

	public GameObject bigExplosion;

	public GameObject aCUnit;

	public GameObject duct;

	public int hitPoints;

	public GameObject bulletCatcher;

	private bool dead;
}
