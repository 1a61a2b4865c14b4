using UnityEngine;

public class PlayerMove : MonoBehaviour
{
    public float speed;
    private Rigidbody RB;
    // Start is called before the first frame update
    void Start()
    {
        RB = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        float InputX = Input.GetAxis("Horizontal");
        Vector2 move = new Vector2(InputX, 0);

        // Replaces the whole velocity every frame, so vertical and z speed are zeroed.
        RB.velocity = (speed * move);
                
    }
}
