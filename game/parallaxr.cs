/*
 * Each LateUpdate sets every layer's position from this object. Normally this object is parented
 * to cam, and layers shift in x by a share of its x snapped to 1/16. Their y comes from a falling
 * initialY on elevator levels, or from a fixed fraction of this object's y otherwise. In overWorld
 * mode only y is set, from an initialY that keeps decreasing.
 */
using UnityEngine;

public class parallaxr : MonoBehaviour {

	// Simple parallax script
	public Transform[] layers;
	public Transform cam;

	Transform loc;
	float count;
	float initialY;
	public bool cloudLayer = true;
	public bool goingUp;
	public bool elevatorLevel;
	public bool overWorld;
	float startTime;
	float startingPos;
	float endingPos;

	// Initialization code
	void Start () {
		loc = transform;
		if (!overWorld)
		{
			initialY = cam.position.y - transform.position.y;
			transform.parent = cam;
		}
		
		else
		{
			initialY = cam.position.y - transform.position.y;
			startTime = Time.time + 35;
		}
		
	}
	
	public void GoUp()
	{
		startTime = Time.time + 32.5f;
	}
	void Update()
	{
	}

	void LateUpdate () {
		count += Time.deltaTime;

		float layerOffset = 0;

		float y = 0;
		for(int i = 0; i < layers.Length; i++)
		{

			
			if (overWorld)
			{
				y = layerOffset + initialY;
				Vector3 pos = layers[i].position;
				pos.y = y;
				layers[i].position = pos;
				
				if (startTime < Time.time)
					initialY -= Time.deltaTime/(90 + 120 * Mathf.Abs(startTime - Time.time - 16.25f) / 16.25f);
				
				initialY -= Time.deltaTime/100;
				layerOffset = (4 - i) * initialY;
			}
			else
			{
				// With x = 10, layer 0 is offset by -8 and lands at 2, while layer 4 stays at 10,
				// so lower indices lag more.
				float x = (4-i) * gameObject.transform.position.x * -0.2f; 
				x = Mathf.Round(x*16) * 1/16f;
				float _x = x + transform.position.x;
				
				Vector3 pos = layers[i].position;
				pos.x = _x;
				layers[i].position = pos;
				
				y = layerOffset + initialY;
				Vector3 pos2 = layers[i].position;
				pos2.y = y;
				layers[i].position = pos2;
				
				// After GoUp, startTime is 32.5 s ahead, so this runs for 32.5 s with a divisor of
				// 210 at both ends and 90 midway, speeding up and then easing off.
				if (startTime > Time.time)
					initialY -= Time.deltaTime/(90 + 120 * Mathf.Abs(startTime - Time.time - 16.25f) / 16.25f);
				
				if (goingUp)
					initialY -= Time.deltaTime/100;
				
				if (elevatorLevel)
					layerOffset = (4 - i) * initialY;
				
				if (!elevatorLevel)
				{
					y = layerOffset + initialY;
					Vector3 pos3 = layers[i].position;
					pos3.y = y;
					layers[i].position = pos3;
					
					// Off elevator levels this overrides the y set above: y = 60 puts layer 0 at
					// 56 and layer 4 at 60.
					y = transform.position.y + (i - 4) * (transform.position.y/60);
					Vector3 pos4 = layers[i].position;
					pos4.y = y;
					layers[i].position = pos4;
					
					
					if (cloudLayer && i == 1)
					{
						y = transform.position.y + (i - 4) * (transform.position.y/60) + Mathf.Abs(Mathf.Sin(count)*0.25f);
						Vector3 pos5 = layers[i].position;
						pos5.y = y;
						layers[i].position = pos5;
					}
				}
			}
		}
		
		
	}
}
