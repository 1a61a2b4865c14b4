/*
 * Sets protectingButton when ProtectTheButton is called; trigger entries from the tagged
 * characters are checked but change nothing.
 */
using UnityEngine;

public class ButtonSwattingLogic : MonoBehaviour
{
    public bool protectingButton;

    void OnTriggerEnter(Collider col)
    {
        if(col.gameObject.tag  == "Player" || col.gameObject.tag == "follower1" || col.gameObject.tag == "follower2")
        {

        }
        else if(col.gameObject.tag == "follower")
        {

        }
    }


    public void ProtectTheButton()
    {
        protectingButton = true;
    }
}
