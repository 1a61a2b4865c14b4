using UnityEngine;

public class TurnOffIfSwitch : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
