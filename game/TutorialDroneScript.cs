/*
 * Tutorial drone that bobs and rocks on a sine wave and dies on any collision or AttackHit. Death
 * runs once: it removes the drone from the barrier script's Drones list, spawns an explosion that
 * lasts half a second plus gibs, and destroys the drone.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialDroneScript : MonoBehaviour
{
    public MiniBossBarrierScript BarrierScript;
    public float Speed;
    public float _sinDistance;

    public float randomizerFloat1;
    public float randomizerFloat2;

    public GameObject SmallExplosion;
    public GameObject gibs;

    Transform StartingPosition;

    bool triggered = false;

    // Start is called before the first frame update
    void Start()
    {
        StartingPosition = this.gameObject.transform;    
    }

    // Update is called once per frame
    void Update()
    {
        SinMovement();
    }

    void SinMovement()
    {
        // The x and y offsets use the same sine, so the drone moves along a diagonal. The offset
        // is scaled by Time.deltaTime, so its size depends on frame rate.
        transform.position = StartingPosition.position + (new Vector3(Mathf.Sin(Time.time + randomizerFloat1) * _sinDistance, Mathf.Sin(Time.time + randomizerFloat1) * _sinDistance, 0) * Time.deltaTime * Speed * randomizerFloat2); 
        // The tilt is the sine times _sinDistance times 25 degrees; e.g. _sinDistance 0.4 swings
        // between -10 and 10 degrees.
        transform.rotation = Quaternion.Euler(0, 0, Mathf.Sin(Time.time + randomizerFloat1) * _sinDistance * 25);
    }

    void OnCollisionEnter(Collision collision)
    {
        Death();
    }

    public void AttackHit(float damagetaken)
    {
        Death();
    }

    void Death()
    {
        if (!triggered)
        {
            triggered = true;
            // The drone leaves the barrier's Drones list before it is destroyed, so that list
            // never holds a destroyed drone from this path.
            BarrierScript.Drones.Remove(this.gameObject);
            GameObject exp = Instantiate(SmallExplosion, transform.position, Quaternion.identity) as GameObject;
            Destroy(exp.gameObject, 0.5f);
            Instantiate(gibs, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }
    }
}
