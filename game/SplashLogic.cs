/*
 * Flashes a random splash sprite every WaveFrequency seconds while IsMoving is set, and a
 * coroutine hides each one again after one second.
 */
using UnityEngine;
using System.Collections;

public class SplashLogic : MonoBehaviour
{
    public SpriteRenderer[] Splashes;
    public float WaveFrequency;
    public bool IsMoving;   

	// Use this for initialization
	void Start () 
    {
        // WaveFrequency is read only once here, so changing it later does not alter the interval.
        InvokeRepeating("ShowSplashes", 0.0f, WaveFrequency);
	}
	

    void ShowSplashes()
    {
        if (!IsMoving)
        {
        return;
        }

        int randomIndex = Random.Range(0, Splashes.Length);

        Debug.Log("show");

        Splashes[randomIndex].enabled = true;

        StartCoroutine(UnShowSplashes(randomIndex, 1.0f));
    }

    IEnumerator UnShowSplashes(int SplashIndex, float seconds)
    {
        yield return new WaitForSeconds(seconds);

        Splashes[SplashIndex].enabled = false;
    }



}
