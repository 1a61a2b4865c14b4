/*
 * Destroys its own GameObject a fixed number of seconds after Start.
 */
using UnityEngine;

public class DestroyAfterSeconds : MonoBehaviour
{
    public float seconds;

    void Start()
    {
        Destroy(gameObject, seconds);
    }

}
