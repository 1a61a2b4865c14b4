/*
 * Plays a named sound group through the MasterAudio bridge whenever the object is enabled, with
 * its position when ThreeD is set. An enable while canPlay is false only arms it for the next one.
 */
using UnityEngine;

public class PlayMasterOnAwake : MonoBehaviour {
    public bool ThreeD;
    void Start()
    {
        audioBridge = GameObject.Find("MasterAudio").GetComponent<PELVELIA_Bridge>();
    }

    void OnEnable()
    {
        if (!canPlay)
        {
            canPlay = true;
            return;
        }
        // OnEnable can run before Start, so the bridge may still need looking up here.
        if (audioBridge == null)
        {
            audioBridge = GameObject.Find("MasterAudio").GetComponent<PELVELIA_Bridge>();
        }
        if (ThreeD)
        {
            audioBridge.BypassAudio3D(groupName, transform.position);
        }
        else
        {
            audioBridge.BypassAudio2D(groupName);
        }
    }
    public string groupName;
    public bool canPlay;
    public PELVELIA_Bridge audioBridge;
}
