using UnityEngine;

public class TimedDrestroy : MonoBehaviour
{

    public float TimeLeftBeforeDeath;
    // Start is called before the first frame update
    void Start()
    {
        // Removes the object this many seconds after Start. Zero removes it after this frame.
        Destroy(gameObject, TimeLeftBeforeDeath);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
