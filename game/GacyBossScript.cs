using UnityEngine;

public class GacyBossScript : MonoBehaviour {

    public float Health;

    public float Speed;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
        MoveForward();
	}
    void MoveForward()
    {
        // Moves along +x at Speed units per second, independent of frame rate.
        transform.position += new Vector3(1f, 0, 0) * (Speed * Time.deltaTime);
    }
}
