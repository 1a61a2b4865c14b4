/*
 * Moves this target object. In mouse mode, while Fire1_3 is held, it drops onto the floor under
 * the remapped mouse point and has TargetArea collect targets. Otherwise it re-finds a lost
 * player, refreshes the follower list every testFrequency seconds, and while Fire1_3 is held sits
 * half a unit past the player, away from the followers' average.
 */
using UnityEngine;

public class placeAtEstimate : MonoBehaviour {
	public Transform[] followers;
	public Transform player;
	public float testFrequency = 1;
	public float _staleTimer;

	public bool mouseControlled = true;

	public LayerMask floorMask;

	// Use this for initialization
	void Start () {
	 	player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {
		if (mouseControlled)
		{
			PlaceAtMouse();
		}
		else
		{

			if (player == null || player.tag != "Player")
			{
				GameObject p = GameObject.FindGameObjectWithTag("Player");
				player = p != null ? p.transform : null;
			}
		

			if (player == null)
				return;

			_staleTimer -= Time.deltaTime;

			if (_staleTimer < 0)
			{
				int i = 0;
				GameObject[] fol = null;

				// With the default _staleTimer of 0, the first frame builds the list; after that
				// it is rebuilt every testFrequency seconds.
				_staleTimer = testFrequency;
				fol = GameObject.FindGameObjectsWithTag("follower");
				followers = new Transform[fol.Length];

				for (i=0; i < fol.Length;i++)
				{
					followers[i] = fol[i].transform;
				}
			}

			if (Input.GetButton("Fire1_3"))
			{
				Vector3 total = Vector3.zero;

				foreach (Transform t in followers)
				{
					total += t.position;
				}

				total /= followers.Length;

				Vector3 move = 0.5f * Vector3.Normalize(player.position - total);


				float difX = player.position.x - total.x;

				if (Mathf.Abs(difX) > 0.05f)
				{
					// Past 0.05 in x, move.x is multiplied by its own sign, which makes it
					// positive, and then by the player's x scale, so the offset's x side follows
					// facing rather than the followers.
					move.x *= (player.localScale.x * Mathf.Sign(difX));
				}

				transform.position = player.position + move;
			}
		}

	}

	public void PlaceAtMouse()
	{
		if (Input.GetButton("Fire1_3"))
		{
			
			float x;
			float _aspect = Screen.width * 1f / Screen.height;
			float middle = Screen.width/2f;
			float diff = (2 - _aspect) * 0.5f * middle;
			if (Input.mousePosition.x > middle)
				x = (GameManager.mousePosition.x - diff * (GameManager.mousePosition.x - middle )  / middle);
			else
				x = (GameManager.mousePosition.x + diff * (1 - GameManager.mousePosition.x / middle));
			
			Ray ray = new Ray();
			try
			{
				ray = Camera.main.GetComponent<ObliqueProjection>().ScreenPointToRay(new Vector2(x, GameManager.mousePosition.y));
			}
			catch(System.Exception)
			{
				
			}
			RaycastHit hit = new RaycastHit();
			
			if (Physics.SphereCast(ray, 0.5f, out hit, Mathf.Infinity, floorMask))
			{
				// With Punch selected the target stays put, but getTargets still runs.
				if (CrowdManager.selectedWeapon != "Punch")
				transform.position = hit.point + Vector3.up * 1f;
			}
			
			((TargetArea)GetComponent(typeof(TargetArea))).getTargets();
		}
	}
}
