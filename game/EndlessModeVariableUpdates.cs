/*
 * Marks a spawned enemy as being in endless mode. On Start, a marked object that is not an APC
 * gets EndlessUpdate with 2000 sent to its own components.
 */
using UnityEngine;

public class EndlessModeVariableUpdates : MonoBehaviour
{
    /// <summary>
    /// EndlessModeManager sets this right after Instantiate and before Start. Left at false, Start
    /// changes nothing.
    /// </summary>
    public bool _isEndlessMode { get; set; }

    public bool _apc;
    public GameObject APC;

    // Start is called before the first frame update
    void Start()
    {
        if (_isEndlessMode == false)
        {
            return;
        }

        UpdateVariables();
    }

    private void UpdateVariables()
    {
        if(_apc == false)
        {
            // SendMessage is used without DontRequireReceiver, so some component on this object is
            // expected to handle EndlessUpdate.
            gameObject.SendMessage("EndlessUpdate", 2000f);

        }
       

    }
}
