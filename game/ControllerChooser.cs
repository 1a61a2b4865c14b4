/*
 * On every enable, shows pcMac and hides nintendoSwitch.
 */
using UnityEngine;

public class ControllerChooser : MonoBehaviour
{
    public GameObject pcMac;
    public GameObject nintendoSwitch;
    void OnEnable()
    {
        pcMac.SetActive(true);
        nintendoSwitch.SetActive(false);
    }

}
