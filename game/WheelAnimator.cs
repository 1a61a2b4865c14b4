/*
 * Once BlowUp is called, swaps between two damaged wheel sprites on each frame where the wheel
 * moved more than 0.09 in x, so a rolling wheel wobbles while a stopped one keeps its sprite.
 */
using UnityEngine;

public class WheelAnimator : MonoBehaviour
{

    public bool blownUp;
    bool spriteFlipper;
    public Sprite damagedWheel1;
    public Sprite damagedWheel2;
    private float lastXValue;
    SpriteRenderer spriteRend;

    // Start is called before the first frame update
    void Start()
    {
        spriteRend = GetComponent<SpriteRenderer>();
        lastXValue = transform.position.x;
    }

    // Update is called once per frame
    void Update()
    {
        // Movement is measured against the previous frame. For example, 0.1 per frame flips the
        // sprite every frame, while 0.05 per frame never flips it.
        if (blownUp && Mathf.Abs(lastXValue - transform.position.x) > .09f)
        {
            if (spriteFlipper)
            {
                spriteFlipper = false;
                spriteRend.sprite = damagedWheel1;
            }
            else
            {
                spriteFlipper = true;
                spriteRend.sprite = damagedWheel2;
            }
        }
        lastXValue = transform.position.x;
    }

    public void BlowUp()
    {
        lastXValue = transform.position.x;
        blownUp = true;
    }
}
