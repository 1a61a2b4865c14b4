/*
 * Places occasional waterfall splashes at this waypoint. Start probes straight down from a height
 * of 1.7 at a few points around the waypoint and records whether deep or shallow water lies below.
 * Update then calls SplashWaterfall on the Particle System object at random intervals, using the
 * deep style when both kinds were found.
 */
using UnityEngine;

public class WaterfallSplashWaypoint : MonoBehaviour
{

    float timestamp;
    public bool deathBelow;
    public bool rushSplashBelow;

    // Start is called before the first frame update
    void Start()
    {

        RaycastHit hit;

        // Six probes: i = 0 and 1 go 0 and 1 unit forward; i = 2 to 5 go 0.4 units right and 0,
        // 0.3, 0.6 and 0.9 forward. Raycast reports only the nearest hit on the wall layer, so
        // water counts only when it is the first such collider below.
        for (int i = 0; i < 6; i+=1)
        {
            if (i < 2)
            {
                if (Physics.Raycast(new Vector3(transform.position.x, 1.7f, transform.position.z) + (transform.rotation * Vector3.forward) * i * 1f, new Vector3(0f, -1, 0f), out hit, 1000f, LayerMask.GetMask("wall")))
                {
                    if (hit.transform.gameObject.CompareTag("water"))
                    {
                        deathBelow = true;
                        break;
                    }
                }
            }
            else
            {
                if (Physics.Raycast(new Vector3(transform.position.x, 1.7f, transform.position.z) + (transform.rotation * Vector3.forward) * ((i-2) * 0.3f) + (transform.rotation * Vector3.right) * 0.4f, new Vector3(0f, -1, 0f), out hit, 1000f, LayerMask.GetMask("wall")))
                {
                    if (hit.transform.gameObject.CompareTag("water"))
                    {
                        deathBelow = true;
                        break;
                    }
                }
            }
        }

        // Same pattern with four probes, so the right-hand row reaches only 0 and 0.3 forward.
        for (int i = 0; i < 4; i += 1)
        {
            if (i < 2)
            {
                if (Physics.Raycast(new Vector3(transform.position.x, 1.7f, transform.position.z) + (transform.rotation * Vector3.forward) * i * 1f, new Vector3(0f, -1, 0f), out hit, 1000f, LayerMask.GetMask("wall")))
                {
                    if (hit.transform.gameObject.CompareTag("waterShallow"))
                    {
                        rushSplashBelow = true;
                        break;
                    }
                }
            }
            else
            {
                if (Physics.Raycast(new Vector3(transform.position.x, 1.7f, transform.position.z) + (transform.rotation * Vector3.forward) * ((i - 2) * 0.3f) + (transform.rotation * Vector3.right) * 0.4f, new Vector3(0f, -1, 0f), out hit, 1000f, LayerMask.GetMask("wall")))
                {
                    if (hit.transform.gameObject.CompareTag("waterShallow"))
                    {
                        rushSplashBelow = true;
                        break;
                    }
                }
            }
        }

    }

    // Update is called once per frame
    void Update()
    {
        // A splash grows more likely the longer it has been since the last one: 10 s after a
        // splash the check passes with a 25% chance each frame, and after 40 s it always passes.
        // Because timestamp starts at 0, a waypoint loaded late in the session tends to splash at
        // once. Real time is unaffected by timeScale.
        if (Random.Range(0f, 40f) < (Time.realtimeSinceStartup - timestamp))
        {
            timestamp = Time.realtimeSinceStartup;
            if(deathBelow)
            {
                GameObject.Find("Particle System").GetComponent<ParticleSystemDataLink>().SplashWaterfall(transform.position, transform.rotation, 0, false, Random.Range(4f, 5f), 0, false); //deep waterfall
            }
            else if(rushSplashBelow)
            {
                GameObject.Find("Particle System").GetComponent<ParticleSystemDataLink>().SplashWaterfall(transform.position, transform.rotation, 2, false, Random.Range(4f, 5f), 0, false); //shallow waterfall
            }
        }
    }
}
