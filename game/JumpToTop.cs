/*
 * Wraps this object vertically. Falling below -30 moves it up 60 and sends PlayShortFloorDing
 * upwards, enabling roof on the last hop; rising above 500 moves it down 600.
 */
using UnityEngine;

public class JumpToTop : MonoBehaviour {
	public bool lastHop;
	public GameObject roof; //activated on the last hop
	
	void Update () {
		if (transform.position.y < -30) {
			transform.position = new Vector3 (transform.position.x, transform.position.y + 60f, transform.position.z);
			SendMessageUpwards("PlayShortFloorDing");
			if(lastHop)
				if(roof != null)
					roof.SetActive(true);
		} else if (transform.position.y > 500) { 
            
			transform.position = new Vector3 (transform.position.x, transform.position.y - 600f, transform.position.z);
		}
	}
}
