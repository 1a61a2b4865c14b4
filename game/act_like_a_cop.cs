/*
 * A MonoBehaviour with only an empty, overridable Main method.
 */
using UnityEngine;

public class act_like_a_cop : MonoBehaviour
{
	public virtual void Main ()
    {
	}
}
