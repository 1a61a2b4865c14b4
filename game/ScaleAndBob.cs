/*
 * Animates an effect from enable time. Scale grows from its Start value along spreadSpeed, mostly
 * in x and z, the position bobs vertically as a sine of game time, and the material colour fades
 * toward full transparency along colorSpeed.
 */
using UnityEngine;

public class ScaleAndBob : MonoBehaviour
{
    private Vector3 initialScale;
    private Vector3 initialPosition;
    public float _counter;
    public AnimationCurve spreadSpeed;
    public AnimationCurve colorSpeed;
    public float colorDuration;
    public float spreadDuration;
    public float bob;
    public float delta;
    public float period;
    public Renderer r;
    public Color startColor;


    public virtual void Start ()
    {
        r = (Renderer) GetComponent(typeof(Renderer));
        initialScale = transform.localScale;
        initialPosition = transform.localPosition;
    }


    public virtual void OnEnable ()
    {
        _counter = 0;
    }


    public virtual void Update ()
    {
        _counter += Time.deltaTime;

        var val = spreadSpeed.Evaluate(_counter / spreadDuration);

        // y grows at a fifth of the rate of x and z. For example, a curve value of 1 with delta 2
        // adds (2, 0.4, 2) to the initial scale.
        transform.localScale = val * delta * new Vector3(1, 0.2f, 1) + initialScale;
        transform.localPosition = initialPosition + new Vector3(0, 1, 0) * Mathf.Sin(Time.time * period) * bob;

        r.material.color = Color.Lerp(startColor, startColor - new Color(0, 0, 0, startColor.a), colorSpeed.Evaluate(_counter / colorDuration));
    }


    public virtual void Main ()
    {
    }
}
