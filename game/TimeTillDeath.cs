using UnityEngine;

public class TimeTillDeath : MonoBehaviour
{
    public float TimeTillDestruction;

    // Start is called before the first frame update
    void Start()
    {
        // Removes the object this many seconds after Start. Zero removes it after this frame.
        Destroy(gameObject, TimeTillDestruction);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
