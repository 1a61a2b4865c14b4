/*
 * A MonoBehaviour with only an empty, overridable Main method.
 */
using UnityEngine;

public class rotateToCamera : MonoBehaviour
{
    public virtual void Main ()
    {
    }
}
