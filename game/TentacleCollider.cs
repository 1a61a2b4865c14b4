/*
 * Collision hitbox for one kraken tentacle. While any of the four attack-mode flags is set,
 * touching a player, follower or enemy lifts it slightly and clears its motion. It then flings the
 * target in a direction picked by the first set flag, and the two swat modes also deal 5 damage.
 * Hits on the tentacle come in through AttackHit, which forwards an eye-hurt reaction and damage
 * to the Kraken only while IsAttacking is false. ShowHitSprite flashes the hit sprite for a
 * quarter second only while IsAttacking is true.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TentacleCollider : MonoBehaviour
{
    public KrakenAI Kraken;
    public SpriteRenderer HitSprite;

    AudioSource audioSource;

    //SFX
    public AudioClip woosh;
    public AudioClip squishImpact;

    public LayerMask whoToThrow;

    //animation swap
    public bool swatting;
    public bool backSwatting;
    public bool backShoving;
    public bool sideSwipping;

    /// <summary>
    /// Start sets this to true, so the tentacle ignores AttackHit until other code clears it.
    /// </summary>
    public bool IsAttacking { get; set; }

    // Start is called before the first frame update
    void Start()
    {
        IsAttacking = true;
        HitSprite.enabled = false;
        audioSource = this.GetComponent<AudioSource>();
    }

    public void AttackHit(float DamageTaken)
    {
        if (IsAttacking) return;

        Kraken.HurtEye();

        Kraken.AttackHit(5);
    }

    void OnCollisionEnter(Collision col)
    {

        if (swatting || backSwatting || backShoving || sideSwipping)
        {
            if (col.gameObject.tag == "Player" || col.gameObject.tag == "follower1" || col.gameObject.tag == "follower2" || col.gameObject.tag == "follower" || col.gameObject.tag == "enemy")
            {
                col.gameObject.transform.position = new Vector3(col.gameObject.transform.position.x,col.gameObject.transform.position.y + 0.1f , col.gameObject.transform.position.z);
                // Clearing velocity first makes the VelocityChange below set the result exactly,
                // e.g. swatting leaves the target moving at (18, 5, 0) whatever it was doing
                // before.
                col.gameObject.GetComponent<Rigidbody>().velocity = Vector3.zero;
                col.gameObject.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

                // If several flags are set, only the first in this order applies. The two shove
                // modes push without calling AttackHit.
                if (swatting)
                {
                    col.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.right * 18 + Vector3.up * 5, ForceMode.VelocityChange);
                    col.gameObject.SendMessage("AttackHit", 5f);
                }
                else if (backSwatting)
                {
                    col.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.right * -14 + Vector3.up * 5, ForceMode.VelocityChange);
                    col.gameObject.SendMessage("AttackHit", 5f);
                }
                else if (backShoving)
                {
                    col.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.right * -12 + Vector3.up * 0.2f, ForceMode.VelocityChange);
                }
                else if (sideSwipping)
                {
                    col.gameObject.GetComponent<Rigidbody>().AddForce(Vector3.back * 12 + Vector3.up * 0.2f, ForceMode.VelocityChange);
                }
            }

        }
    }

    public void ShowHitSprite()
    {
        if (!IsAttacking)
        {
            return;
        }
        HitSprite.enabled = true;
        // Each call starts its own timer, so with overlapping hits the earlier timer can hide the
        // sprite 0.25 s after the earlier hit.
        StartCoroutine(UnshowHitSprite(0.25f));
    }

    IEnumerator UnshowHitSprite(float seconds)
    {
        yield return new WaitForSeconds(seconds);
        HitSprite.enabled = false;
    }
}
