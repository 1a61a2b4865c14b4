/*
 * Shows a per-player aiming arrow under that player's flag while the Rewired aim stick or stick
 * click is in use.
 */
using Rewired;
using UnityEngine;

public class ArrowScript : MonoBehaviour
{
	private void Start()
	{
		this.GetPlayerID(this.PlayerID);
	}

	public void GetPlayerID(int ID)
	{
		this.PlayerController = ReInput.players.GetPlayer(ID);
		if (ID == 0)
		{
			this.ArrowAnim.SetTrigger("P1");
			this.Player = GameObject.FindGameObjectWithTag("LeaderFlag");
			return;
		}
		// A non-zero ID gets the second player's arrow only in a two-player game; otherwise the
		// arrow disables itself.
		if (GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>().numPlayers == 2)
		{
			this.ArrowAnim.SetTrigger("P2");
			this.Player = GameObject.FindGameObjectWithTag("PinkFlag");
			return;
		}
		base.gameObject.SetActive(false);
	}

	private void Update()
	{
		// Each aim axis has a 0.02 dead zone. The arrow is placed only while aiming, so it keeps
		// its last position while hidden.
		if (Mathf.Abs(this.PlayerController.GetAxis("HorizontalTarget")) > 0.02f || Mathf.Abs(this.PlayerController.GetAxis("VerticalTarget")) > 0.02f || this.PlayerController.GetButton("StickClick"))
		{
			base.transform.position = new Vector3(this.Player.transform.parent.position.x, this.Player.transform.parent.position.y - 0.485f, this.Player.transform.parent.position.z + 0.25f);
			this.Arrow.enabled = true;
		}
		else
		{
			this.Arrow.enabled = false;
		}
		if (this.PlayerController.GetAxis("HorizontalTarget") < 0f)
		{
			this.AimMoidifier = 1f;
		}
		else
		{
			this.AimMoidifier = 1f;
		}
		// 57.29578 converts radians to degrees. The vertical axis is negated, so pushing straight
		// up (v = 1, h = 0) gives -90.
		float num = Mathf.Atan2(-this.PlayerController.GetAxis("VerticalTarget"), this.AimMoidifier * this.PlayerController.GetAxis("HorizontalTarget")) * 57.29578f;
		if (this.PlayerController.GetButton("StickClick"))
		{
			// While the stick is clicked, the movement axes set the direction instead of the aim
			// axes.
			num = Mathf.Atan2(-this.PlayerController.GetAxis("Vertical"), this.AimMoidifier * this.PlayerController.GetAxis("Horizontal")) * 57.29578f;
		}
		// The 90-degree x rotation lays the sprite flat, and the angle turns it about the vertical
		// axis.
		base.transform.rotation = Quaternion.Euler(90f, num, 0f);
	}

	public SpriteRenderer Arrow;

	public Animator ArrowAnim;

	public int PlayerID;

	private float AimMoidifier;

	private Player PlayerController;

	private GameObject Player;

	public Color P1Color;

	public Color P2Color;
}
