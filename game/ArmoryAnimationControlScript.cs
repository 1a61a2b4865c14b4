/*
 * Runs the end-of-level sequence when a Player-tagged object enters the trigger or
 * publicLevelEnder is called. The music stops, a victory sound and banner start, and the armory,
 * flags and businessmen animate. Update drives the animators from IsLevelDone and UnfoldTimer,
 * shows three businessmen at 1.5 s and calls FinishLevel for the results at 3 s.
 */
using UnityEngine;

public class ArmoryAnimationControlScript : MonoBehaviour
{
	private void Start()
	{
		this.EndPoint = base.transform.Find("EndPoint");
		this.BGM = GameObject.Find("MusicBox");
		this.audioSource = base.GetComponent<AudioSource>();
		this.ArmoryAnim = base.transform.Find("Armory").gameObject.GetComponent<Animator>();
		this.CapFlagAnim = base.transform.Find("CapFlag").gameObject.GetComponent<Animator>();
		this.RebelFlagAnim = base.transform.Find("RebelFlag").gameObject.GetComponent<Animator>();
		this.SFXObject.SetActive(false);
		this.UITopBar = GameObject.Find("UI_TopBar");
		// These lookups must run before AreaLiberated is deactivated, because GameObject.Find does
		// not return inactive objects.
		this.AreaLiberated = GameObject.Find("AreaLiberated");
		this.AreaLiberated.SetActive(false);
	}

	private void Update()
	{
		// The flag animator gets the timer every frame, so its transitions can key off
		// UnfoldTimer.
		this.RebelFlagAnim.SetFloat("UnfoldTimer", this.UnfoldTimer);
		if (this.IsLevelDone)
		{
			this.ArmoryAnim.SetBool("IsOpen", true);
			this.CapFlagAnim.SetBool("IsGoingDown", true);
			this.RebelFlagAnim.SetBool("IsFlagOut", true);
			this.SFXObject.SetActive(true);
			if (this.RebelFlagAnim.GetBool("IsFlagOut"))
			{
				this.UnfoldTimer += 1f * Time.deltaTime;
			}
		}
		// Businessmen must hold at least three entries; they are re-activated on every frame from
		// 1.5 s onward.
		if (this.UnfoldTimer >= 1.5f)
		{
			for (int i = 0; i < 3; i++)
			{
				this.Businessmen[i].SetActive(true);
			}
		}
		// FinishLevel is called once, on the first frame whose timer reaches 3 s.
		if (this.UnfoldTimer >= 3f && !this.resultsShown)
		{
			this.resultsShown = true;
			this.FinishLevel();
		}
	}

	private void FinishLevel()
	{
		this.UITopBar.SetActive(false);
		this.AreaLiberated.SendMessage("ShowResults");
	}

	private void OnTriggerEnter(Collider other)
	{
		// IsLevelDone and the disabled collider together stop the sequence from starting twice.
		if (!this.IsLevelDone && other.gameObject.tag == "Player")
		{
			this.AreaLiberated.SetActive(true);
			this.AreaLiberated.SendMessage("BeginVictory");
			this.IsLevelDone = true;
			this.BGM.SetActive(false);
			this.audioSource.Play();
			base.GetComponent<BoxCollider>().enabled = false;
			if (this.dontBlowUp)
			{
				// This uses default SendMessage options, so Unity logs an error if the player has
				// no DontBlowUp receiver.
				other.gameObject.SendMessage("DontBlowUp");
			}
		}
	}

	/// <summary>
	/// Starts the same sequence as the trigger path for callers without a collision, but never
	/// sends DontBlowUp.
	/// </summary>
	public void publicLevelEnder()
	{
		if (!this.IsLevelDone)
		{
			this.AreaLiberated.SetActive(true);
			this.AreaLiberated.SendMessage("BeginVictory");
			this.IsLevelDone = true;
			this.BGM.SetActive(false);
			this.audioSource.Play();
			base.GetComponent<BoxCollider>().enabled = false;
		}
	}

	public bool IsLevelDone;

	public float UnfoldTimer;

	private float TransparancyValue;

	private bool resultsShown;

	public string NextLevelName;

	public GameObject Player;

	public GameObject PlayerFlag;

	public Transform PlayerEndPoint;

	public Transform EndPoint;

	public GameObject[] Businessmen;

	public GameObject UITopBar;

	public GameObject AreaLiberated;

	private GameObject BGM;

	private GameObject AreaLiberatedOld;

	private GameObject BlackBackground;

	private AudioSource audioSource;

	public GameObject SFXObject;

	private Animator ArmoryAnim;

	private Animator CapFlagAnim;

	private Animator RebelFlagAnim;

	public bool dontBlowUp;
}
