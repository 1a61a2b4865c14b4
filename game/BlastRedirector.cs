/*
 * Forwards a NotSoFast call to the assigned limo object.
 */
using UnityEngine;

public class BlastRedirector : MonoBehaviour
{
    public GameObject limo;

    public void NotSoFast()
    {
        limo.SendMessage("NotSoFast");
    }
}
