/*
 * A MonoBehaviour with empty, overridable Start, Update and Main methods.
 */
using UnityEngine;

public class ATLAS : MonoBehaviour
{
    public virtual void Start () {
    }


    public virtual void Update ()
    {
    }


    public virtual void Main ()
    {
    }
}
