/*
 * Places the left and right walls mirrored about local x = 0 at ratio·factor + constant, so wider
 * screens push them apart. For example, 16:9 (ratio 1.78) with factor 5 and constant 1 puts them
 * at ±9.89.
 */
using UnityEngine;

public class WallSetter : MonoBehaviour
{
    public GameObject leftWall;
    public GameObject rightWall;
    public float ratio;
    public float factor;
    public float constant;

    // Start is called before the first frame update
    void Start()
    {
        ratio = (float)Screen.width / (float)Screen.height;

        leftWall.transform.localPosition = new Vector3((ratio * factor * -1) - constant, 2.95f, 1.9f);
        rightWall.transform.localPosition = new Vector3(ratio * factor + constant, 2.95f, 1.9f);
    }
}
