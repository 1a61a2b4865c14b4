using UnityEngine;

/// <summary>
/// Camera that follows the players' average x and sits a fixed height above the ground under the
/// first tagged player. It snaps to a 1/16-unit grid and refreshes the A* graphs around itself on a
/// timer.
/// </summary>
public class followPlayer : MonoBehaviour
{

	public Transform player;
	float cameraSpeed = 30f;
	public float max;
	public float min = -1f;
	public float localMax = -1f;
	public float localMin = -1f;
	public float z = -7f;
	public float height = 7f;
	float _height;
	public LayerMask mask;
	public Transform yLockObserver;
	public Vector3 referencePos;	
	public AnimationCurve loseCurve;
	public float loseTimer;

	public bool gameOver;
	public float prevPlayerFacing;
	public float facingTimeout;
	public Bounds refreshBounds;
	public float refreshTimer;
	float _refreshTimer;
	public float gameOverHeight;

	public bool holdXStill;
	public GameObject _UI;
	public GameObject[] players;
	public Vector3 playerMidPoint;


	public bool elevator;
	public bool elevatorMusicOn = false;
	public MusicBox musicBox;
	public bool onlyFollowFirstPlayer;
	public Transform altPlayer;

	void Start()
	{
		_refreshTimer = refreshTimer;
		_height = height;
		players = GameObject.FindGameObjectsWithTag("Player");

		GameObject tar = GameObject.FindGameObjectWithTag("Player");
		if(tar != null)
			player = tar.transform;

		if (elevator)
		{
			musicBox = (MusicBox)GameObject.Find("MusicBox").GetComponent(typeof(MusicBox));
		}
	}

	public void RefreshPlayerList()
	{
		players = GameObject.FindGameObjectsWithTag("Player");
	}

	public void ToggleUI()
	{
		if(Input.GetKeyDown(KeyCode.F9))
			if(_UI.activeInHierarchy)
				_UI.SetActive(false);
			else
				_UI.SetActive(true);
	}
	
	void Update()
	{

		float midPoint = 0;
		if (!onlyFollowFirstPlayer)
		{
			for (int i = 0, l = players.Length;
			     i < l;
			     i++)
			{
				// If any listed player has lost its "Player" tag, the list is fetched again and
				// this frame is skipped, so the average never counts it.
				if (players[i].gameObject.tag != "Player")
				{
					players = GameObject.FindGameObjectsWithTag("Player");
					return;
				}

				midPoint += players[i].transform.position.x;
			}

			midPoint /= players.Length;
		}
		else midPoint = altPlayer.position.x;
		
		if (player != null && !gameOver)
		{

			RaycastHit hit = new RaycastHit();
			referencePos = player.position;

			referencePos.x = midPoint;
			Physics.Raycast(player.position, Vector3.up * -1, out hit, Mathf.Infinity, (int)mask);

			// Takes the lower of the ground hit and the player, so jumping doesn't lift the
			// camera. If the ray hits nothing, hit.point is zero and the floor of 1 applies.
			referencePos.y = Mathf.Min(hit.point.y, player.position.y);

			referencePos.y = Mathf.Max(referencePos.y, 1f);
		}

		
		if (CrowdManager.instance().gameOver)
		{

			float pos = loseCurve.Evaluate(loseTimer);
			loseTimer += Time.deltaTime;
			// After game over the camera rises along loseCurve, scaled by gameOverHeight.
			height = (_height + gameOverHeight * pos);



		}
		else
			height = _height;

		// While paused nothing below runs, which also keeps timeScale out of the divisor.
		if (Time.timeScale == 0)
			return;

		refreshTimer -= Time.deltaTime;
		
		if (refreshTimer < 0 )
		{
			refreshTimer = _refreshTimer;
			Bounds modified = refreshBounds;
			// refreshBounds is relative to the camera; its centre is moved to world space before
			// the graphs are updated.
			modified.center += transform.position;

			AstarPath.active.UpdateGraphs(modified, 0.5f);
		}

		// While holdXStill the camera keeps its own x.
		Vector3 pos2 = transform.position;
		
		if(!holdXStill)
			pos2.x = Mathf.Lerp(transform.position.x,referencePos.x, Time.deltaTime * cameraSpeed * 0.5f  / Time.timeScale);
		pos2.z = z;

		// Here we are rounding the the closest pixel we want.  I am using 1/16
		
		pos2.x = Mathf.Clamp(pos2.x, Mathf.Max(CrowdManager.minX, min), Mathf.Min(CrowdManager.maxX, max));
		pos2.y = referencePos.y + height;

		// Example: 3.47 * 16 = 55.52, rounded to 56, gives 3.5.
		pos2.x = Mathf.Round(pos2.x*16) * 1/16f;
		pos2.y = Mathf.Round(pos2.y*16) * 1/16f;

		// An empty player list makes midPoint 0/0 = NaN, which survives Lerp, Clamp and Round; the
		// old x is kept.
		if (float.IsNaN(pos2.x))
			pos2.x = transform.position.x;
		
		transform.position = pos2;


		if (elevator)
		{
			if (elevatorMusicOn)
			{
				// The on and off ranges differ, so music switches once per crossing rather than
				// flickering at an edge.
				if (transform.localPosition.x < -1.6f || (transform.localPosition.x > 11.645f && transform.localPosition.x < 97.5f) ||
				    (transform.localPosition.x > 110.7f && transform.localPosition.x < 196.89f))
				{
					elevatorMusicOn = false;
					musicBox.HallwayMusic();
				}
			}
			else
			{
				if ((transform.localPosition.x > -0.29f && transform.localPosition.x < 10.332f)
				    || (transform.localPosition.x > 98.957f && transform.localPosition.x < 109.52f)
				    || (transform.localPosition.x > 198.2f))
				{
					elevatorMusicOn = true;
					musicBox.ElevatorMusic();
				}
			}
		}

	}

	public void OnDrawGizmosSelected()
	{
		Gizmos.DrawWireCube(transform.position + refreshBounds.center, refreshBounds.extents);
	}
}
