/*
 * Spawns a small explosion at a random whole-unit offset from this object, first at once and then
 * every spawnFrequency seconds. With IncludeRocks on, each explosion also throws three random
 * rocks with random spin.
 */
using UnityEngine;

public class InvokeSmallExplosions : MonoBehaviour {

    public GameObject SmallExplosion;
    public GameObject[] Rocks;
    public float spawnFrequency;

    public float XRockForce;
    public float YRockForce;
    public bool IncludeRocks;

    public int MinX;
    public int MaxX;
    public int MinY;
    public int MaxY;

    void Start () {
        InvokeRepeating("SpawnExplosions", 0f, spawnFrequency);
    }
	

    void SpawnExplosions()
    {
        // Random.Range with ints excludes the max, so the +1 makes MaxX reachable: MinX -2 and
        // MaxX 2 give offsets -2 through 2.
        int spawnPosX = Random.Range(MinX, MaxX + 1);
        int spawnPosY = Random.Range(MinY, MaxY + 1);
        GameObject spawnedExplosion = Instantiate(SmallExplosion, new Vector3(transform.position.x + spawnPosX, transform.position.y + spawnPosY, transform.position.z), Quaternion.identity);
        
        if(IncludeRocks)
        {
            for (int i = 0; i < 3; i++)
            {
                GameObject spawnedRocks = Instantiate(Rocks[Random.Range(0, Rocks.Length)], spawnedExplosion.transform.position, Quaternion.identity);
                // Each rock gets a random sideways impulse and a fixed upward one, with none along
                // z.
                spawnedRocks.GetComponent<Rigidbody>().AddForce(new Vector3(Random.Range(-XRockForce, XRockForce), YRockForce, 0f), ForceMode.Impulse);
                spawnedRocks.GetComponent<Rigidbody>().AddTorque(new Vector3(0f, 0f, Random.Range(-25f, 25f)), ForceMode.Impulse);
            }
        }
    }
}
