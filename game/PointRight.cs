/*
 * Each frame sets local x to offset plus the motion curve sampled at game time, leaving y and z
 * unchanged.
 */
using UnityEngine;

public class PointRight : MonoBehaviour
{
    public float offset = 7.5f;
    public AnimationCurve motion;

	public virtual void Update ()
    {
        var _ = transform.localPosition;
        _.x = offset + motion.Evaluate(Time.time);
        transform.localPosition = _;
	}


    public virtual void Main ()
    {
    }


    public PointRight()
    {
    }

}
