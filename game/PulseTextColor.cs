/*
 * Pulses a text colour back and forth between from and to. Each frame it eases toward the current
 * destination on either a Unity TextMesh or a tk2dTextMesh, chosen by useTextMesh. Once the colour
 * has stayed within 0.1 of an endpoint for longer than restLength seconds, destination flips to
 * the other endpoint.
 */
using UnityEngine;

public class PulseTextColor : MonoBehaviour
{
    public bool shouldPulse;

    public Color from;
    public Color to;
    public Color destination;

    public float frequency;
    public float restLength;
    private float _restLength;

    public tk2dTextMesh textMesh;
    public TextMesh altText;
    public bool useTextMesh;


    public virtual void Start ()
    {
        destination = to;
    }


    public virtual void Update ()
    {
        if (shouldPulse) {
            var given = default(Vector4);

            if (useTextMesh) {
                // A lerp by deltaTime times frequency eases the colour in. With a factor below 1
                // it only approaches destination, which is why the endpoints are matched by a 0.1
                // distance rather than equality.
                altText.color = Color.Lerp(altText.color, destination, Time.deltaTime * frequency);
                given = (Vector4)altText.color;
            }
            else {
                textMesh.color = Color.Lerp(textMesh.color, destination, Time.deltaTime * frequency);
                given = (Vector4)textMesh.color;
            }

            if (Vector4.Distance(given, (Vector4)to) < 0.1f)
            {
                _restLength += Time.deltaTime;
                // The rest timer also keeps running while the colour sits near to after
                // destination has already flipped, and it resets to zero on each flip.
                if (_restLength > restLength)
                {
                    destination = from;
                    _restLength = 0;
                }
            }
            else if (Vector4.Distance(given, (Vector4)from) < 0.1f)
            {
                _restLength += Time.deltaTime;
                if (_restLength > restLength)
                {
                    destination = to;
                    _restLength = 0;
                }
            }
        }
    }


    public virtual void Main ()
    {
    }


    public PulseTextColor()
    {
    }

}
