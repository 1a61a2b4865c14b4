using Boo.Lang.Runtime;
using Rewired;
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System;
using UnityScript.Lang;
using UnityEngine.UI;

/// <summary>
/// Singleton that owns the crowd's weapons, ammo, HUD and leader state for both players. Most state
/// is static so follower, flag and menu scripts can reach it without a reference. Static fields
/// outlive a scene load, which is why Awake, Start and OnDestroy reset them.
/// </summary>
[System.Serializable]
public class CrowdManager : MonoBehaviour
{
	public static bool	multiPlayerGame;
	public static string	selectedWeapon	=	"Brick";
	public static float	shootFrequency	=	0.992f;
	public static bool	oneDown;
	public static int	survivor;
	public static Transform	currentLeader;
	public static Transform	currentLeader1;
	public FollowLeader	publicFollowLeader1;
	public static FollowLeader	followLeader1;
	public static bool	leader1HoldingObject;
	public static Transform	currentLeader2;
	public FollowLeader	publicFollowLeader2;
	public static FollowLeader	followLeader2;
	public static bool	leader2HoldingObject;
	public bool	truckMode;
	public bool	limoMode;
	public GameObject	startingPlayer1;
	public GameObject	startingPlayer2;
	public static string	selectedWeapon2	=	"Brick";
	public static float	shootFrequency2	=	0.992f;
	public GameObject	startingFollowers;
	public PlayerWeapon[]	availableWeapons;
	public static bool	haveGasMasks;
	public static bool	healthCare;
	public static bool	tracksuit;
	public Text	clock;
	public string	levelName;
	float	changeTimer;
	public int	currentIndex = 1;
	public int	lastAmmo;
	public Text	ammoText;
	public tk2dSprite	indicator;
	public RectTransform	player1HealthCover;
	public int	player1FollowerCount;
	public Text	player1FollowerCountText;
	public RectTransform	player1DeadCover;
	public Text	player2FollowerCountText;
	public int	player2FollowerCount;
	public GameObject	player2BG_AndChildren;
	public GameObject	player1BG;
	public RectTransform	player2HealthCover;
	public RectTransform	player2DeadCover;
	float	changeTimer2;
	public int	currentIndex2 = 1;
	public Text	ammoText2;
	public tk2dSprite	indicator2;
	public int	lastAmmo2;
	public bool	bullhornGoing1;
	public bool	bullhornGoing2;
	public AudioClip	airHorn;
	public static int	livingFollowers;
	public static float	maxWeaponDistance;
	public static float	minWeaponDistance;
	public bool	manualRefresh;
	public bool	spawnSpliterBool	=	true;
	public GameObject	p1Arrow;
	public GameObject	p2Arrow;
	float	incTimer;
	float	incTimerThreshold	=	0.0001f;
	public OLDTVFilter	tvFilter;
	public static bool	transitioning;
	public static bool	transitioningToRetry;
	public bool	_transitionDone	=	true;
	public string	toLevel;
	public spawnGoodGuy	spawner;
	public bool	gameOver;
	public static bool	unbreakable;
	public static float	followDistance	=	float.PositiveInfinity;
	public static float	followDistance2	=	float.PositiveInfinity;
	protected static string	_toLevel;
	public static float	minX	=	-1f;
	public static float	maxX	=	1000f;
	private static CrowdManager	_instance;
	public gameOverScreen	GameOverScreen;
	public GameObject	foregroundCover;
	public LayerMask	raycastLayerMaskForAltMove;
	public static FlapWithMovement	flag1;
	public GameObject	flag2;
	public bool[]	endlessStoredPackage;
	int	lastLength;
	public AudioSource	sound;
	public AudioClip	weaponSwitchSound;
	
	public static void GameWon()
	{
	}
	
	/// <summary>
	/// survivor and oneDown are reset before the singleton check, so even a duplicate clears them.
	/// </summary>
	public void Awake()
	{
		survivor = 0;
		oneDown = false;
		if (_instance == null)
		{
			_instance = this;
		}
		else
		{
			// Destroys only this component, not its GameObject.
			UnityEngine.Object.Destroy(this);
		}
	}
	
	/// <summary>
	/// menuLogicPackage[0] selects two players. Outside truckMode, indices up to 22 are read, so
	/// the array must have at least 23 entries.
	/// </summary>
	public void Initialize( bool[] menuLogicPackage )
	{
		startingPlayer1.SendMessage("ChangeControls");
		if (!menuLogicPackage[0])
		{
			multiPlayerGame = false;
			startingPlayer2.SetActive(false);
			flag2.SetActive(false);
			indicator2.transform.gameObject.SetActive(false);
			ammoText2.transform.gameObject.SetActive(false);
			player1BG.SetActive(true);
			player2BG_AndChildren.SetActive(false);
		}
		else
		{
			if (menuLogicPackage[0])
			{
				multiPlayerGame = true;
				startingPlayer2.SetActive(true);
				flag2.SetActive(true);
				player1BG.SetActive(false);
				indicator2.transform.gameObject.SetActive(true);
				ammoText2.transform.gameObject.SetActive(true);
				startingPlayer2.SendMessage("ChangeControls");
				GameObject.Find("Cameraman").SendMessage("RefreshPlayerList");
			}
		}
		unbreakable = false;
		healthCare = false;
		// Must run after multiPlayerGame is set above, because pad assignment depends on it.
		UpdateControllers();
		if (!truckMode)
		{
			// Kept for AddSpecialAmmo, which indexes it. It is only stored outside truckMode.
			endlessStoredPackage = menuLogicPackage;
			if (menuLogicPackage[4])
			{
				// Adding -1 to a weapon at 0 ammo gives -1, which Fire and the ammo display treat
				// as unlimited.
				AddAmmoFor("Wrench", -1);
			}
			if (menuLogicPackage[5])
			{
				AddAmmoFor("Spanner", 12);
			}
			if (menuLogicPackage[6])
			{
				haveGasMasks = true;
			}
			else
			{
				haveGasMasks = false;
			}
			if (menuLogicPackage[7])
			{
				AddAmmoFor("Haymarket_Bomb", 5);
			}
			if (menuLogicPackage[9])
			{
				AddAmmoFor("Chainsaw", -1);
			}
			if (menuLogicPackage[10])
			{
				AddAmmoFor("Axe", 9);
			}
			// Health care is not granted while the endless-mode root object is in the scene.
			if (menuLogicPackage[12] && GameObject.Find("AllCamerasAndCrowdManagerForEndless") == null)
			{
				healthCare = true;
				GetHealthCare();
			}
			else
			{
				healthCare = false;
			}
			if (menuLogicPackage[15])
			{
				AddAmmoFor("Snowball", 16);
			}
			if (menuLogicPackage[16])
			{
				AddAmmoFor("FishingNet", 8);
			}
			if (menuLogicPackage[17])
			{
				AddAmmoFor("Bullhorn", 1);
			}
			if (menuLogicPackage[20])
			{
				AddAmmoFor("PopsiCan", 6);
			}
			if (menuLogicPackage[21])
			{
				AddAmmoFor("RiotShield", -1);
			}
			if (menuLogicPackage[22])
			{
				tracksuit = true;
				GetTracksuit();
			}
			else
			{
				tracksuit = false;
			}
		}
		if (startingFollowers != null)
		{
			startingFollowers.SetActive(true);
		}
	}
	
	/// <summary>
	/// Tops up only the weapons unlocked in the stored menu package. Nets get two less and
	/// PopsiCans three less than the amount. For example, 5 gives nets 3 and PopsiCans 2.
	/// </summary>
	public static void AddSpecialAmmo( int amount )
	{
		if (instance().endlessStoredPackage[5])
		{
			AddAmmoFor("Spanner", amount);
		}
		if (instance().endlessStoredPackage[7])
		{
			AddAmmoFor("Haymarket_Bomb", amount);
		}
		if (instance().endlessStoredPackage[10])
		{
			AddAmmoFor("Axe", amount);
		}
		if (instance().endlessStoredPackage[15])
		{
			AddAmmoFor("Snowball", amount);
		}
		if (instance().endlessStoredPackage[16])
		{
			AddAmmoFor("FishingNet", amount - 2);
		}
		if (instance().endlessStoredPackage[17])
		{
			AddAmmoFor("Bullhorn", 1);
		}
		if (instance().endlessStoredPackage[20])
		{

			AddAmmoFor("PopsiCan", amount - 3);
		}
	}
	
	void UpdateControllers()
	{
		Joystick joystick;
		IEnumerator enumerator = UnityRuntimeServices.GetEnumerator(ReInput.controllers.Joysticks);
		while (enumerator.MoveNext())
		{
			object obj = enumerator.Current;
			if (!(obj is Joystick))
			{
				obj = RuntimeServices.Coerce(obj, typeof(Joystick));
			}
			joystick = (Joystick)obj;
		}
		// One pad in a two-player game goes to Rewired player 1, the second player. Passing true
		// to AddController takes the pad away from any other player.
		if (ReInput.controllers.Joysticks.Count == 1)
		{
			if (multiPlayerGame)
			{
				ReInput.players.GetPlayer(1).controllers.AddController(ReInput.controllers.Joysticks[0], true);
			}
			else
			{
				ReInput.players.GetPlayer(0).controllers.AddController(ReInput.controllers.Joysticks[0], true);
			}
		}
		else
		{
			if (ReInput.controllers.Joysticks.Count > 1)
			{
				if (multiPlayerGame)
				{
					ReInput.players.GetPlayer(0).controllers.AddController(ReInput.controllers.Joysticks[0], true);
					ReInput.players.GetPlayer(1).controllers.AddController(ReInput.controllers.Joysticks[1], true);
				}
				else
				{
					// In single player every pad past the first also drives player 0.
					ReInput.players.GetPlayer(0).controllers.AddController(ReInput.controllers.Joysticks[0], true);
					ReInput.players.GetPlayer(0).controllers.AddController(ReInput.controllers.Joysticks[1], true);
				}
			}
		}
	}
 
	/// <summary>
	/// Drops static references so the next scene does not keep pointing at destroyed objects. A
	/// duplicate that Awake destroyed leaves the live manager's references alone.
	/// </summary>
	public void OnDestroy()
	{
		if (_instance != this)
		{
			return;
		}
		PoolMaster.Die();
		currentLeader = null;
		currentLeader1 = null;
		currentLeader2 = null;
		followLeader1 = null;
		followLeader2 = null;
		selectedWeapon = null;
		selectedWeapon2 = null;
		_instance = null;
		flag1 = null;
	}
	
	void OnLevelWasLoaded( int level )
	{
		GameObject.Find("MenuCanvasAndScript").SendMessage("SendInitializationData");
	}
	
	public void Start()
	{
		followLeader1 =  publicFollowLeader1;
		followLeader2 =  publicFollowLeader2;
		foregroundCover.SetActive(true);
		// Default follow distance stays infinite until this copies the selected weapon's values.
		selectedWeapon = availableWeapons[ currentIndex ].name;
		shootFrequency = availableWeapons[ currentIndex ].frequency;
		followDistance = availableWeapons[ currentIndex ].followDistance;
		selectedWeapon2 = availableWeapons[ currentIndex2 ].name;
		shootFrequency2 = availableWeapons[ currentIndex2 ].frequency;
		followDistance2 = availableWeapons[ currentIndex2 ].followDistance;
		maxWeaponDistance = availableWeapons[ currentIndex ].maxWeaponDistance;
		minWeaponDistance = availableWeapons[ currentIndex ].minWeaponDistance;
		currentLeader1 =  startingPlayer1.transform;
		currentLeader2 =  startingPlayer2.transform;
		var flg =  GameObject.FindGameObjectWithTag("LeaderFlag");
		if ( flg != null )
		{
			flag1 = ((FlapWithMovement)flg.GetComponent(typeof(FlapWithMovement)));
		}
		indicator.SetSprite(availableWeapons[ currentIndex ].spriteName);
		indicator2.SetSprite(availableWeapons[ currentIndex ].spriteName);
		// Clears the default -1..1000 bounds.
		minX = Mathf.NegativeInfinity;
		maxX = Mathf.Infinity;
		tvFilter.staticMagnetude = 0.3f;
		tvFilter.noiseMagnetude = 1f;
		transitioning = false;
		_transitionDone = true;
		RefreshPlayerCount();
		// Stepping forward then back leaves each player on the nearest slot at or before
		// currentIndex that has ammo. It also runs the full refresh: name, frequency, sprite and
		// leader animation.
		SwitchWeapons(1);
		SwitchWeapons(2);
		SwitchWeapons(-1);
		SwitchWeapons(-2);
	}
	
	public void Transition()
	{
		transitioning = true;
		// The static target is re-rolled every frame, so the picture flickers between 0.3 and 1
		// instead of settling.
		tvFilter.staticMagnetude = Mathf.Lerp(tvFilter.staticMagnetude, UnityEngine.Random.Range(0.3f, 1f), Time.deltaTime * 5);
		tvFilter.noiseMagnetude = Mathf.Lerp(tvFilter.noiseMagnetude, 1, Time.deltaTime * 15f);
	}
	
	public void EndTransition()
	{
		// Eases both effects back to 0. Update calls this every frame when not transitioning.
		tvFilter.staticMagnetude = Mathf.Lerp(tvFilter.staticMagnetude, 0, Time.deltaTime * 5);
		tvFilter.noiseMagnetude = Mathf.Lerp(tvFilter.noiseMagnetude, 0, Time.deltaTime * 15f);
	}
	
	public static CrowdManager instance()
	{
		return _instance;
	}
	
	/// <summary>
	/// The cap is 99 because the HUD prints two digits. The bullhorn is capped at 1. Every slot
	/// with a matching name is changed.
	/// </summary>
	public static void AddAmmoFor( string name, int amount )
	{
		PlayerWeapon loopWeapon = null;
		for ( var i = 0; (((uint)i) < _instance.availableWeapons.Length); i++ )
		{
			loopWeapon = _instance.availableWeapons[ i ];
			if ( loopWeapon.name == name )
			{
				loopWeapon.ammo = loopWeapon.ammo + amount;
				if ( name == "Bullhorn" && loopWeapon.ammo > 1 )
				{
					loopWeapon.ammo = 1;
				}
				if ( loopWeapon.ammo > 99 )
				{
					loopWeapon.ammo = 99;
				}
			}
		}
	}
	
	public static void TakeAllWeapons()
	{
		PlayerWeapon loopWeapon = null;
		// Starts at 1, so slot 0 keeps its ammo. It is the fallback both players are forced onto
		// below.
		for ( var i = 1; (((uint)i) < _instance.availableWeapons.Length); i++ )
		{
			loopWeapon = _instance.availableWeapons[ i ];
			loopWeapon.ammo = 0;
		}
		_instance.currentIndex = 0;
		_instance.currentIndex2 = 0;
		// 3 and 4 refresh players 1 and 2 without stepping the index.
		_instance.SwitchWeapons(3);
		_instance.SwitchWeapons(4);
	}
	
	/// <summary>
	/// Normally returns 1, or alternates 2 and 1 in a two-player game. After one player is down,
	/// the next call brings the other side back and returns 3 for player 1 or 4 for player 2. It
	/// also sets spawnSpliterBool so the alternation resumes from the other side.
	/// </summary>
	public static int GetNewLeaderNumber()
	{
		int result;
		if ( oneDown )
		{
			oneDown = false;
			// the new guy should be the other guy
			if ( survivor == 2 )
			{
				// survivor is 2
				survivor = 0;
				flag1.gameObject.SetActive(true);
				// p1Arrow is cached in PlayerDead because GameObject.Find cannot find it once it
				// is inactive.
				if ( !!instance().p1Arrow ) instance().p1Arrow.SetActive( true );
				instance().player1HealthCover.gameObject.SetActive(true);
				instance().player1DeadCover.gameObject.SetActive(false);
				instance().indicator.gameObject.SetActive(true);
				_instance.spawnSpliterBool = true;
				result = 3;
			}
			else
			{
				// Survivor is 1
				survivor = 0;
				instance().flag2.SetActive(true);
				if ( !!instance().p2Arrow ) instance().p2Arrow.SetActive( true );
				instance().player2HealthCover.gameObject.SetActive(true);
				instance().player2DeadCover.gameObject.SetActive(false);
				instance().indicator2.gameObject.SetActive(true);
				_instance.spawnSpliterBool = false;
				result = 4;
			}
		}
		else
		{
			if ( _instance.spawnSpliterBool && multiPlayerGame )
			{
				_instance.spawnSpliterBool = false;
				result = 2;
			}
			else
			{
				_instance.spawnSpliterBool = true;
				result = 1;
			}
		}
		return result;
	}
	
	public static Transform GetLeader( int playerNumber )
	{
		// Any number other than 2 means player 1.
		return (( playerNumber != 2 ) ? ((Transform)currentLeader1) : ((Transform)currentLeader2));
	}
	
	/// <summary>
	/// Returns whether the current weapon can fire. With decrement false it only checks. Ammo -1 is
	/// unlimited and is never decremented.
	/// </summary>
	public static bool Fire( bool decrement, int playerNumber )
	{
		PlayerWeapon weapon = null;
		if ( playerNumber == 2 )
		{
			weapon = _instance.availableWeapons[ _instance.currentIndex2 ];
		}
		else
		{
			weapon = _instance.availableWeapons[ _instance.currentIndex ];
		}
		bool result;
		if ( weapon.ammo > 0 )
		{
			if ( decrement )
			{
				weapon.ammo = weapon.ammo - 1;
				if ( playerNumber == 2 )
				{
					_instance.ammoText2.color = Color.white;
				}
				else
				{
					_instance.ammoText.color = Color.white;
				}
				if ( weapon.ammo < 1 )
				{
					// An empty weapon steps that player forward. An empty bullhorn stays selected
					// and starts the bullhorn window instead. Update ends it once changeTimer
					// drops below -6, about 7 seconds after being set to 1.
					if ( weapon.name != "Bullhorn" )
					{
						_instance.SwitchWeapons(playerNumber);
					}
					else
					{
						if ( playerNumber == 1 )
						{
							_instance.bullhornGoing1 = true;
							_instance.changeTimer = 1;
						}
						else
						{
							_instance.bullhornGoing2 = true;
							_instance.changeTimer2 = 1;
						}
						_instance.sound.PlayOneShot( _instance.airHorn );
					}
				}
			}
			result = true;
		}
		else
		{
			result = ( ( weapon.ammo != -1 ) ? false : true );
		}
		return result;
	}
	
	public static void RefreshPlayerCount()
	{
		// Scenes without a follower HUD skip the count.
		if ( instance() == null )
		{
			return;
		}
		if ( instance().player1FollowerCountText == null )
		{
			return;
		}
		instance().player1FollowerCount = 0;
		instance().player2FollowerCount = 0;
		GameObject[] followers1 = GameObject.FindGameObjectsWithTag("follower1");
		for ( var num = 0; num < followers1.Length; num++ )
		{
			instance().player1FollowerCount = instance().player1FollowerCount + 1;
		}
		GameObject[] followers2 = GameObject.FindGameObjectsWithTag("follower2");
		for ( var num2 = 0; num2 < followers2.Length; num2++ )
		{
			instance().player2FollowerCount = instance().player2FollowerCount + 1;
		}
		instance().player1FollowerCountText.text = ( (GameObject.FindGameObjectsWithTag("follower1")).Length ).ToString();
		instance().player2FollowerCountText.text = ( (GameObject.FindGameObjectsWithTag("follower2")).Length ).ToString();
	}
	
	/// <summary>
	/// If the fallen player still has a tagged follower and the flag has been claimed, that
	/// follower becomes the new leader. Otherwise, in a two-player game, the first death only marks
	/// that player down. Any other death is game over.
	/// </summary>
	public static void PlayerDead( int playerNumber )
	{
		var newPlayer =  GameObject.FindGameObjectWithTag(RuntimeServices.op_Addition("follower", playerNumber));
		var followers =  GameObject.FindGameObjectsWithTag(RuntimeServices.op_Addition("follower", playerNumber));
		if ( newPlayer != null && flag1 != null && RuntimeServices.ToBool(flag1.hasBeenClaimed) )
		{
			// fl replacing leader
			var fl =  ((FollowLeader)newPlayer.GetComponent(typeof(FollowLeader)));
			if ( fl == null || newPlayer == null )
			{
				Debug.Log( "fl or newPlayer is null" );
			}
			else
			{
				// The promoted follower gets AltMovement with the floor mask set here.
				newPlayer.AddComponent(typeof(AltMovement));
				((AltMovement)newPlayer.GetComponent(typeof(AltMovement))).floorMask =  instance().raycastLayerMaskForAltMove;
				fl.MakeLeader(playerNumber);
				if ( playerNumber == 1 )
				{
					currentLeader1 =  newPlayer.transform;
					followLeader1 =  fl;
					flag1.SendMessage( "GoToNewPlayer", newPlayer );
					// Refreshes the weapon so the new leader receives SetWeaponAnim.
					instance().SwitchWeapons(3);
				}
				else
				{
					((FlapWithMovement)instance().flag2.GetComponent(typeof(FlapWithMovement))).SendMessage( "GoToNewPlayer", newPlayer );
					currentLeader2 =  newPlayer.transform;
					followLeader2 =  fl;
					instance().SwitchWeapons(4);
				}
				GameObject loopFollower = null;
				for ( var num = 0; num < followers.Length; num++ )
				{
					loopFollower = followers[ num ];
					var followerLeader = ((FollowLeader)loopFollower.GetComponent(typeof(FollowLeader)));
					// Every follower of that side retargets through both FollowLeader and
					// dummyNavmesh, so each one must carry both components.
					followerLeader.FollowNewLeader();
					var followerNavmesh = ((dummyNavmesh)loopFollower.GetComponent(typeof(dummyNavmesh)));
					followerNavmesh.FollowNewLeader();
				}
				var dog =  GameObject.Find("Riot Dog");
				if ( dog != null )
				{
					dog.BroadcastMessage("FollowNewLeader");
				}
			}
		}
		else
		{
			if ( multiPlayerGame && !oneDown )
			{
				// one player goes
				// Set oneDown to true
				// now, find which one went down
				if ( playerNumber == 1 )
				{
					flag1.gameObject.SetActive(false);
					if ( !!GameObject.Find("P1 Arrow") )
					{
						// Cached before hiding, because Find skips inactive objects and
						// GetNewLeaderNumber needs the reference to show it again.
						instance().p1Arrow =  GameObject.Find("P1 Arrow");
						instance().p1Arrow.SetActive( false );
					}
					instance().player1HealthCover.gameObject.SetActive(false);
					instance().player1DeadCover.gameObject.SetActive(true);
					instance().indicator.gameObject.SetActive(false);
					instance().flag2.SendMessageUpwards("SpeakUp");
					survivor = 2;
				}
				else
				{
					instance().flag2.SetActive(false);
					if ( !!GameObject.Find("P2 Arrow") )
					{
						instance().p2Arrow =  GameObject.Find("P2 Arrow");
						instance().p2Arrow.SetActive( false );
					}
					instance().player2HealthCover.gameObject.SetActive(false);
					instance().player2DeadCover.gameObject.SetActive(true);
					instance().indicator2.gameObject.SetActive(false);
					survivor = 1;
				}
				oneDown = true;
			}
			else
			{
				// Game Over!
				MusicBox.GameOver();
				// Copies the current unbreakable flag to all followers and players. It does not
				// set it.
				GoUnbreakable();
				Time.timeScale = 0.3f;
				instance().gameOver = true;
				instance().GameOverScreen.isGameOver = true;
				GameObject.Find("MenuCanvasAndScript").SendMessage( "GameOver", false );
				// Unparented before the loop below deactivates every child of this object, so the
				// cover stays visible if it was one of them.
				instance().foregroundCover.transform.parent = null;
				instance().foregroundCover.transform.position = new Vector3( instance().foregroundCover.transform.position.x, -3.68f, -21.6f );
				var enumerator = UnityRuntimeServices.GetEnumerator(instance().transform);
				while (enumerator.MoveNext())
				{
					object current = enumerator.Current;
					if ( !(current is Transform) )
					{
						current = RuntimeServices.Coerce(current, typeof(Transform));
					}
					var child =  (Transform)current;
					if ( child != null )
					{
						child.gameObject.SetActive( false );
						UnityRuntimeServices.Update( enumerator, child );
					}
				}
			}
		}
	}
	
	public IEnumerator switchScene()
	{
		// Update starts this coroutine every frame while transitioning. Only the first one passes,
		// because _transitionDone is cleared before the first yield.
		if ( !_transitionDone )
		{
			yield break;
		}
		GameObject.Find("MenuCanvasAndScript").SendMessage("SwitchingScene");
		multiPlayerGame = false;
		startingPlayer2.SetActive(false);
		try
		{
			flag2.SetActive(false);
		}
		catch
		{
            
		}
		indicator2.transform.gameObject.SetActive(false);
		ammoText2.transform.gameObject.SetActive(false);

		// Counts live followers tagged "follower" into a static, so the count survives the scene
		// load.
		var followers = GameObject.FindGameObjectsWithTag("follower");
		livingFollowers = 0;
		for (int i = 0; i < followers.Length; i++)
		{
			var fl = (FollowLeader)followers[i].GetComponent( typeof( FollowLeader ) );
			if (( fl != null ) && ( !(fl.dead) ))
			{
				livingFollowers++;
			}
		}
		_transitionDone = false;
		yield return new WaitForSeconds( 0.1f );
		AsyncOperation async = null;
		if ( transitioningToRetry )
		{
			 async = SceneManager.LoadSceneAsync( SceneManager.GetActiveScene().name );
		}
		else
		{
			async = SceneManager.LoadSceneAsync( toLevel );
		}
		// With activation held back, Unity stops progress at 0.9 once loading is done. The loop
		// waits for that, then lets the scene switch.
		async.allowSceneActivation = false;
		while (async.progress < 0.9f)
		{
			yield return null;
		}
		async.allowSceneActivation = true;
	}
	
	public static void TransitionTo( string levelName )
	{
		instance().toLevel = levelName;
	}
	
	/// <summary>
	/// 1 reads the static flag1 component. Any other value reads flag2.
	/// </summary>
	public static bool flagHeld( int leader )
	{
		bool result;
		if ( leader == 1 )
		{
			result = (flag1 != null);
			if ( result )
			{
				result = flag1.FlagHeld();
			}
		}
		else
		{
			result =  ( (instance().flag2 != null) );
			if ( result )
			{
				result = ((FlapWithMovement)instance().flag2.GetComponent(typeof(FlapWithMovement))).FlagHeld();
			}
		}
		return result;
	}
	
	/// <summary>
	/// 1/-1 step player 1, and 2/-2 step player 2 by index/2. 3 and 4 only refresh. At least one
	/// slot must have nonzero ammo, or the skip loops do not end.
	/// </summary>
	public void SwitchWeapons( int index )
	{
		sound.PlayOneShot( weaponSwitchSound );
		if ( index == 1 || index == -1 || index == 3 )
		{
			if ( index == 1 || index == -1 )
			{
				// C# % keeps the sign, so stepping back from 0 gives -1, which wraps to the last
				// slot. For example, with 5 weapons, 0 - 1 gives slot 4.
				currentIndex = ( ( currentIndex + index ) % availableWeapons.Length );
				if ( currentIndex < 0 )
				{
					currentIndex = availableWeapons.Length - 1;
				}
				// Only ammo 0 is skipped. Unlimited (-1) counts as available.
				while ( availableWeapons[ currentIndex ].ammo == 0 )
				{
					currentIndex = ( ( currentIndex + index ) % availableWeapons.Length );
					if ( currentIndex < 0 )
					{
						currentIndex = availableWeapons.Length - 1;
					}
				}
			}
			selectedWeapon = availableWeapons[ currentIndex ].name;
			shootFrequency = availableWeapons[ currentIndex ].frequency;
			followDistance = availableWeapons[ currentIndex ].followDistance;
			indicator.SetSprite(availableWeapons[ currentIndex ].spriteName);
			indicator.color = Color.white;
			if ( ammoText != null )
			{
				ammoText.color = Color.white;
			}
			changeTimer = 1f;
			currentLeader1.BroadcastMessage("SetWeaponAnim", selectedWeapon, SendMessageOptions.DontRequireReceiver);
		}
		if ( index == 2 || index == -2 || index == 4 )
		{
			if ( index == 2 || index == -2 )
			{
				currentIndex2 = ( ( currentIndex2 + index / 2 ) % availableWeapons.Length );
				if ( currentIndex2 < 0 )
				{
					currentIndex2 = availableWeapons.Length - 1;
				}
				while ( availableWeapons[ currentIndex2 ].ammo == 0 )
				{
					currentIndex2 = ( ( currentIndex2 + index / 2 ) % availableWeapons.Length );
					if ( currentIndex2 < 0 )
					{
						currentIndex2 = availableWeapons.Length - 1;
					}
				}
			}
			selectedWeapon2 = availableWeapons[ currentIndex2 ].name;
			shootFrequency2 = availableWeapons[ currentIndex2 ].frequency;
			followDistance2 = availableWeapons[ currentIndex2 ].followDistance;
			indicator2.SetSprite(availableWeapons[ currentIndex2 ].spriteName);
			indicator2.color = Color.white;
			if ( ammoText2 != null )
			{
				ammoText2.color = Color.white;
			}
			changeTimer2 = 1f;
			currentLeader2.BroadcastMessage("SetWeaponAnim", selectedWeapon2, SendMessageOptions.DontRequireReceiver);
		}
	}
	
	/// <summary>
	/// Player 1 only. Empty slots are refused.
	/// </summary>
	public void SwitchTo( int index )
	{
		if ( availableWeapons[ index ].ammo == 0 )
		{
            return;
		}
		currentIndex = index;
		selectedWeapon = availableWeapons[ currentIndex ].name;
		shootFrequency = availableWeapons[ currentIndex ].frequency;
		followDistance = availableWeapons[ currentIndex ].followDistance;
		indicator.SetSprite(availableWeapons[ currentIndex ].spriteName);
		indicator.color = Color.white;
		ammoText.color = Color.white;
		changeTimer = 1f;
		Debug.Log("Old weapon switch code used");
	}
	
	public void GoUnbreakableFromCS()
	{
		unbreakable = true;
		GoUnbreakable();
	}
	
	public void ToggleUnbreakableFromCS()
	{
		unbreakable = !unbreakable;
		GoUnbreakable();
	}
	
	/// <summary>
	/// Applies the static unbreakable value to every follower and player currently tagged.
	/// </summary>
	public static void GoUnbreakable()
	{
		GameObject loopFollower = null;
		var followers1 = GameObject.FindGameObjectsWithTag("follower1");
		for ( var num = 0; num < followers1.Length; num++ )
		{
			loopFollower = followers1[ num ];
			var followLeader = ((FollowLeader)loopFollower.GetComponent(typeof(FollowLeader)));
			followLeader.unbreakable = unbreakable;
		}
		var followers2 = GameObject.FindGameObjectsWithTag("follower2");
		for ( var num2 = 0; num2 < followers2.Length; num2++ )
		{
			loopFollower = followers2[ num2 ];
			var followLeader = ((FollowLeader)loopFollower.GetComponent(typeof(FollowLeader)));
			followLeader.unbreakable = unbreakable;
		}
		var players = GameObject.FindGameObjectsWithTag("Player");
		for ( var num3 = 0; num3 < players.Length; num3++ )
		{
			loopFollower = players[ num3 ];
			var followLeader = ((FollowLeader)loopFollower.GetComponent(typeof(FollowLeader)));
			followLeader.unbreakable = unbreakable;
		}
	}
	
	public static void GetTracksuit()
	{
		GameObject loopFollower = null;
		var followers1 = GameObject.FindGameObjectsWithTag("follower1");
		for ( var num = 0; num < followers1.Length; num++ )
		{
			loopFollower = followers1[ num ];
			var followLeader = ((FollowLeader)loopFollower.GetComponent(typeof(FollowLeader)));
			// The prefix only takes effect through SetupNewFollower. Followers spawned later are
			// not touched here.
			followLeader.mainOrTracksuit = "tracksuit_";
			followLeader.SetupNewFollower();
		}
		var followers2 = GameObject.FindGameObjectsWithTag("follower2");
		for ( var num2 = 0; num2 < followers2.Length; num2++ )
		{
			loopFollower = followers2[ num2 ];
			var followLeader = ((FollowLeader)loopFollower.GetComponent(typeof(FollowLeader)));
			followLeader.mainOrTracksuit = "tracksuit_";
			followLeader.SetupNewFollower();
		}
		var players = GameObject.FindGameObjectsWithTag("Player");
		for ( var num3 = 0; num3 < players.Length; num3++ )
		{
			loopFollower = players[ num3 ];
			var followLeader = ((FollowLeader)loopFollower.GetComponent(typeof(FollowLeader)));
			followLeader.mainOrTracksuit = "tracksuit_";
			followLeader.SetupNewFollower();
		}
	}
	
	public static void GetHealthCare()
	{
		FollowLeader loopFollower = null;
		var followers1 = GameObject.FindGameObjectsWithTag("follower1");
		for (int num = 0; num < followers1.Length; num++)
		{
			var follower = followers1[num];
			loopFollower = ((FollowLeader)follower.GetComponent(typeof(FollowLeader)));
			loopFollower.healthCare = healthCare;
			loopFollower.SetupNewFollower();
		}
		var followers2 = GameObject.FindGameObjectsWithTag("follower2");
		for ( var num2 = 0; num2 < followers2.Length; num2++ )
		{
			var follower = followers2[ num2 ];
			loopFollower = ((FollowLeader)follower.GetComponent(typeof(FollowLeader)));
			loopFollower.healthCare = healthCare;
			loopFollower.SetupNewFollower();
		}
		var players = GameObject.FindGameObjectsWithTag("Player");
		for ( var num3 = 0; num3 < players.Length; num3++ )
		{
			var follower = players[ num3 ];
			loopFollower = ((FollowLeader)follower.GetComponent(typeof(FollowLeader)));
			loopFollower.healthCare = healthCare;
		}
	}
	
	public void Update()
	{
		if ( manualRefresh )
		{
			manualRefresh = false;
			RefreshPlayerCount();
		}
		changeTimer -= Time.deltaTime;
		changeTimer2 -= Time.deltaTime;
		// The cover is 0 wide at full health and 1 at zero health.
		player1HealthCover.localScale = new Vector3( (1 - followLeader1.health / followLeader1.maxHealth), 1, 1 );
		player2HealthCover.localScale = new Vector3( (1 - followLeader2.health / followLeader2.maxHealth), 1, 1 );
		if ( transitioning )
		{
			Transition();
			if ( _transitionDone )
			{
				StartCoroutine(switchScene());
			}
		}
		else
		{
			EndTransition();
		}
		if ( _instance.bullhornGoing1 )
		{
			if ( _instance.availableWeapons[ _instance.currentIndex ].name == "Bullhorn" )
			{
				if ( indicator != null && indicator.color.r > 0.5f )
				{
					indicator.color = Color.Lerp( indicator.color, Color.white * 0.4f, Time.deltaTime * 3 );
				}
				else
				{
					indicator.color = Color.white;
				}
				if ( ReInput.players.GetPlayer(0).GetButtonDown("Fire1") || ReInput.players.GetPlayer(0).GetButtonDown("LeftTriggerFollow") || ReInput.players.GetPlayer(0).GetButtonDown("command") || ReInput.players.GetPlayer(0).GetButtonDown("follow") )
				{
					_instance.sound.PlayOneShot( _instance.airHorn );
				}
			}
			// Set to 1 when the bullhorn empties. After dropping by deltaTime for about 7 seconds,
			// it switches away if the bullhorn is still selected and stops the horn.
			if ( _instance.changeTimer < -6 && _instance.bullhornGoing1 )
			{
				if ( _instance.availableWeapons[ _instance.currentIndex ].name ==  "Bullhorn" )
				{
					_instance.SwitchWeapons(1);
				}
				_instance.bullhornGoing1 = false;
				_instance.sound.Stop();
			}
		}
		else
		{
			if ( _instance.bullhornGoing2 )
			{
				if ( _instance.availableWeapons[ _instance.currentIndex2 ].name == "Bullhorn" )
				{
					if ( indicator2 != null && indicator2.color.r > 0.5f )
					{
						indicator2.color = Color.Lerp( indicator2.color, Color.white * 0.4f, Time.deltaTime * 3 );
					}
					else
					{
						indicator2.color = Color.white;
					}
					if ( ReInput.players.GetPlayer(1).GetButtonDown("Fire1") || ReInput.players.GetPlayer(1).GetButtonDown("LeftTriggerFollow") || ReInput.players.GetPlayer(1).GetButtonDown("command") || ReInput.players.GetPlayer(1).GetButtonDown("follow") )
					{
						_instance.sound.PlayOneShot( _instance.airHorn );
					}
				}
				if ( _instance.changeTimer2 < -6 && _instance.bullhornGoing2 )
				{
					if ( _instance.availableWeapons[ _instance.currentIndex2 ].name == "Bullhorn" )
					{
						_instance.SwitchWeapons(2);
					}
					_instance.bullhornGoing2 = false;
					_instance.sound.Stop();
				}
			}
		}
		if ( !truckMode )
		{
			if ( ReInput.players.GetPlayer(0).GetButtonDown("Switch Weapon") )
			{
				SwitchWeapons(1);
			}
			if ( ReInput.players.GetPlayer(0).GetNegativeButtonDown("Switch Weapon") )
			{
				SwitchWeapons(-1);
			}
		}
		if ( !limoMode )
		{
			if ( ReInput.players.GetPlayer(1).GetButtonDown("Switch Weapon") )
			{
				SwitchWeapons(2);
			}
			if ( ReInput.players.GetPlayer(1).GetNegativeButtonDown("Switch Weapon") )
			{
				SwitchWeapons(-2);
			}
		}
		// The text is only rewritten when ammo differs from the last value shown.
		if ( ammoText != null && ( lastAmmo != availableWeapons[ currentIndex ].ammo ) )
		{
			this.lastAmmo = availableWeapons[ currentIndex ].ammo;
			// -1 and -2 both show ∞ in a larger font. Other values are padded to two digits, so 5
			// shows as "05".
			if ( ( (lastAmmo == -1) || (lastAmmo == -2) ) )
			{
				ammoText.fontSize = 40;
				ammoText.text = "∞";
				var localPosition = ammoText.gameObject.transform.localPosition;
				localPosition.y = 0;
				ammoText.gameObject.transform.localPosition = localPosition;
			}
			else
			{
				ammoText.fontSize = 32;
				ammoText.text = this.lastAmmo.ToString( "00" );
				var localPosition = ammoText.gameObject.transform.localPosition;
				localPosition.y = -2f;
				ammoText.gameObject.transform.localPosition = localPosition;
			}
		}
		if ( ammoText2 != null && ( lastAmmo2 != availableWeapons[ currentIndex2 ].ammo ) )
		{
			this.lastAmmo2 = availableWeapons[ currentIndex2 ].ammo;
			if ( ( (lastAmmo2 == -1) || (lastAmmo2 == -2) ) )
			{
				ammoText2.fontSize = 40;
				ammoText2.text = "∞";
				var localPosition = ammoText2.gameObject.transform.localPosition;
				localPosition.y = 0;
				ammoText2.gameObject.transform.localPosition = localPosition;
			}
			else
			{
				ammoText2.fontSize = 32;
				ammoText2.text = this.lastAmmo2.ToString( "00" );
				var localPosition = ammoText2.gameObject.transform.localPosition;
				localPosition.y = -2f;
				ammoText2.gameObject.transform.localPosition = localPosition;
			}
		}
	}

}
