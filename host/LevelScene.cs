using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using UnityEngine.EventSystems;

/// <summary>
/// The level scene, one for every level name: only the objects, names, tags, layers and inspector
/// values that the crowd, the building, the riot cops, the armory and the results screen look up,
/// with blank art. The ground's top is y = 0 and the level runs along +x: leader and followers at
/// x 0, a brick pick-up at 5, the building at 12, two riot cops at 25, the armory at 50.
/// When no menu was kept from the title (a level loaded on its own, as in tests), the level carries
/// the game's own stand-alone test menu ("StandAloneTestingObjects"), which starts the crowd.
/// </summary>
public static class LevelScene
{
	public const int ProjectileLayer = 8, FloorLayer = 9, FriendlyLayer = 10, PlayerLayer = 11, BadguyLayer = 12,
		DecorationLayer = 13, FireLayer = 14, WallLayer = 15, GacyLeaderLayer = 16, CorpseLayer = 21;

	/// <summary>Weapon slots, in switching order; slot 0 is the fallback with unlimited ammo.</summary>
	static readonly string[] weapons = { "Punch", "Brick", "Molotov", "Wrench", "Spanner", "Haymarket_Bomb", "Chainsaw", "Axe", "Snowball", "FishingNet", "Bullhorn", "PopsiCan", "RiotShield" };
	static readonly string[] projectiles = { "Brick", "Molotov", "Haymarket_Bomb", "Snowball", "Net", "Axe", "Spanner", "PopsiCan", "Cannister" };

	public static void Build(string sceneName)
	{
		Layers();
		Common(null);
		Crowd(null, 20);

		// A brick pick-up on the way.
		GameObject pickup = Obj("Brick Pickup", null, typeof(BoxCollider), typeof(AudioSource), typeof(MeshRenderer), typeof(ObjectPickup));
		pickup.transform.position = new Vector3(5f, 0.5f, -5f);
		Trigger(pickup, new Vector3(1f, 1f, 4f));
		pickup.GetComponent<ObjectPickup>().kind = "Brick";
		pickup.GetComponent<ObjectPickup>().amount = 15;

		// A civilian who chats until the crowd's flag is up, then flees.
		GameObject civilian = Body("Civilian", null, new Vector3(8f, 0.5f, -8f), 0);
		civilian.AddComponent<AvoidPlayer>().appearance = "civ_fem_";
		civilian.GetComponent<Rigidbody>().mass = 5f;
		civilian.GetComponent<Rigidbody>().drag = 8f;

		Building(new Vector3(12f, 0.5f, -3f));
		Cop(new Vector3(25f, 0.5f, -4f));
		Cop(new Vector3(26f, 0.5f, -6f));
		Armory(new Vector3(50f, 1f, -5f));
		Pools();
	}

	// ---- layers and small makers ----

	public static void Layers()
	{
		LayerMask.SetLayerName(ProjectileLayer, "projectile");
		LayerMask.SetLayerName(FloorLayer, "floor");
		LayerMask.SetLayerName(FriendlyLayer, "friendly");
		LayerMask.SetLayerName(PlayerLayer, "player");
		LayerMask.SetLayerName(BadguyLayer, "badguy");
		LayerMask.SetLayerName(DecorationLayer, "decoration");
		LayerMask.SetLayerName(FireLayer, "fire");
		LayerMask.SetLayerName(WallLayer, "wall");
		LayerMask.SetLayerName(GacyLeaderLayer, "GacyLeader");
		LayerMask.SetLayerName(CorpseLayer, "corpse");
		// The crowd runs through itself, and its thrown weapons leave through it.
		foreach (int a in new[] { FriendlyLayer, PlayerLayer, ProjectileLayer })
		{
			foreach (int b in new[] { FriendlyLayer, PlayerLayer })
			{
				Physics.IgnoreLayerCollision(a, b);
			}
		}
	}

	public static GameObject Obj(string name, Transform parent, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent != null)
		{
			go.transform.SetParent(parent, false);
		}
		return go;
	}

	public static GameObject Hidden(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	public static T Add<T>(string name, Transform parent) where T : Component
	{
		return Obj(name, parent, typeof(T)).GetComponent<T>();
	}

	public static AudioClip[] Clips(int count)
	{
		AudioClip[] clips = new AudioClip[count];
		for (int i = 0; i < count; i++)
		{
			clips[i] = new AudioClip();
		}
		return clips;
	}

	public static void Trigger(GameObject go, Vector3 size)
	{
		BoxCollider box = go.GetComponent<BoxCollider>();
		box.isTrigger = true;
		box.size = size;
	}

	/// <summary>
	/// The clips the crowd and the cops play, blank frames at 12 fps: attacks, throws and steps
	/// raise their animation event on their second frame (the hit, the release, the footfall).
	/// </summary>
	static tk2dSpriteAnimation Library()
	{
		if (library != null)
		{
			return library;
		}
		System.Collections.Generic.List<tk2dSpriteAnimationClip> clips = new System.Collections.Generic.List<tk2dSpriteAnimationClip>();
		foreach (string prefix in new[] { "main_", "tracksuit_" })
		{
			foreach (string look in new[] { "fem_b_", "fem_w_", "male_b_", "male_w_" })
			{
				string name = prefix + look;
				clips.Add(Clip(name + "idle", 4, true, false));
				clips.Add(Clip(name + "run", 4, true, true));
				clips.Add(Clip(name + "jump", 2, true, false));
				clips.Add(Clip(name + "signal", 4, false, false));
				clips.Add(Clip(name + "hurt", 3, false, false));
				clips.Add(Clip(name + "throw", 4, false, true));
				clips.Add(Clip(name + "punch", 4, false, true));
				clips.Add(Clip(name + "kick", 4, false, true));
				clips.Add(Clip(name + "uppercut", 5, false, true));
				clips.Add(Clip(name.Replace("_male", string.Empty).Replace("_fem", string.Empty) + "death", 6, false, false));
			}
		}
		foreach (string action in new[] { "idle", "chat", "run", "jump" })
		{
			clips.Add(Clip("civ_fem_" + action, 4, true, false));
		}
		foreach (string action in new[] { "idle", "run", "dead" })
		{
			clips.Add(Clip("riotcop_" + action, 4, true, false));
		}
		clips.Add(Clip("riotcop_attack", 4, true, true));
		clips.Add(Clip("riotcop_throw", 4, false, true));
		foreach (string action in new[] { "riotcop_hurt", "riotcop_death", "riotcop_burning", "riot_cop_bricked", "riot_cop_melee_death", "riot_cop_gib", "riot_cop_uppercut", "riot_cop_panic" })
		{
			clips.Add(Clip(action, 4, false, false));
		}
		library = new tk2dSpriteAnimation();
		library.clips = clips.ToArray();
		return library;
	}

	static tk2dSpriteAnimation library;

	static tk2dSpriteAnimationClip Clip(string name, int frames, bool loop, bool hasEvent)
	{
		tk2dSpriteAnimationClip clip = new tk2dSpriteAnimationClip();
		clip.name = name;
		clip.fps = 12f;
		clip.wrapMode = loop ? tk2dSpriteAnimationClip.WrapMode.Loop : tk2dSpriteAnimationClip.WrapMode.Once;
		clip.frames = new tk2dSpriteAnimationFrame[frames];
		for (int i = 0; i < frames; i++)
		{
			clip.frames[i] = new tk2dSpriteAnimationFrame();
			clip.frames[i].triggerEvent = hasEvent && i == 1;
		}
		return clip;
	}

	/// <summary>A standing body: rigidbody that does not tip, a box 1 tall, its sprite animator.</summary>
	public static GameObject Body(string name, Transform parent, Vector3 position, int layer)
	{
		GameObject go = Obj(name, parent, typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource));
		go.transform.position = position;
		go.layer = layer;
		go.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		go.GetComponent<BoxCollider>().size = new Vector3(0.4f, 1f, 0.3f);
		Obj("Sprite", go.transform, typeof(tk2dSpriteAnimator), typeof(tk2dSprite), typeof(MeshRenderer)).GetComponent<tk2dSpriteAnimator>().Library = Library();
		return go;
	}

	// ---- what every crowd scene has ----

	/// <summary>
	/// The stand-alone menu when no menu was kept (first, so that the scene's scripts find the
	/// menu and the language when they wake), ground, cameras, music, sound bridge, decals and
	/// talking heads.
	/// </summary>
	public static void Common(Transform cameraParent)
	{
		if (GameObject.Find("MenuCanvasAndScript") == null)
		{
			StandAloneMenu();
		}
		GameObject ground = Obj("Ground", null, typeof(BoxCollider));
		ground.tag = "floor";
		ground.layer = FloorLayer;
		ground.transform.position = new Vector3(100f, -0.5f, -5f);
		ground.GetComponent<BoxCollider>().size = new Vector3(400f, 1f, 20f);

		// MenuLogic switches "MenuCamera" off and "Action Camera" on when a level starts. The game
		// finds ScreenShake on the object tagged "Cameraman" (FindGameObjectWithTag("Cameraman")
		// .GetComponent<ScreenShake>()), so it sits there, over the "Main Camera" with its shaker.
		GameObject action = Obj("Action Camera", cameraParent);
		GameObject cameraman = Obj("Cameraman", action.transform, typeof(followPlayer), typeof(ScreenShake));
		cameraman.tag = "Cameraman";
		followPlayer follow = cameraman.GetComponent<followPlayer>();
		follow.mask = 1 << FloorLayer;
		follow.min = -1000f;
		follow.max = 1000f;
		follow.refreshTimer = 1f;
		follow.loseCurve = new AnimationCurve();
		follow._UI = Obj("UI", cameraman.transform);
		GameObject main = Obj("Main Camera", cameraman.transform, typeof(Camera), typeof(ObliqueProjection), typeof(shaker), typeof(OLDTVFilter), typeof(AudioListener));
		main.tag = "MainCamera";
		Obj("Perspective", cameraman.transform, typeof(PerspectiveChanger)).GetComponent<PerspectiveChanger>().cameras = new ObliqueProjection[] { main.GetComponent<ObliqueProjection>() };
		GameObject menuCamera = Obj("MenuCamera", cameraParent, typeof(Camera));
		menuCamera.tag = "MainCamera";

		GameObject parallax = Obj("Parallax", null, typeof(parallaxr));
		parallax.GetComponent<parallaxr>().cam = cameraman.transform;
		parallax.GetComponent<parallaxr>().layers = new Transform[] { Obj("Far", parallax.transform).transform, Obj("Clouds", parallax.transform).transform, Obj("Hills", parallax.transform).transform, Obj("Town", parallax.transform).transform, Obj("Street", parallax.transform).transform };

		GameObject music = Obj("MusicBox", null, typeof(MusicBox), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource));
		MusicBox box = music.GetComponent<MusicBox>();
		AudioSource[] sources = music.GetComponents<AudioSource>();
		box.sourceA = sources[0];
		box.sourceB = sources[1];
		box.noiseBus = sources[2];
		foreach (AudioSource source in sources)
		{
			source.loop = true;
		}
		box.tracks = new AudioClip[] { new AudioClip("Calm", 60f), new AudioClip("Marching", 60f), new AudioClip("Fighting", 60f), new AudioClip("Rioting", 60f) };
		box.loseMusic = new AudioClip("Lost", 60f);
		box.loseSting = new AudioClip("LoseSting", 2f);
		box.winSong = new AudioClip("Won", 60f);
		box.bossMusic = new AudioClip("Boss", 60f);

		if (GameObject.Find("MasterAudio") == null)
		{
			Obj("MasterAudio", null, typeof(DarkTonic.MasterAudio.MasterAudio), typeof(PELVELIA_Bridge));
		}
		Obj("Decals", null, typeof(DecalDrawer));

		TalkingHeadSystemLogic talk = Obj("TalkingHeadCanvasHolder", null, typeof(TalkingHeadSystemLogic)).GetComponent<TalkingHeadSystemLogic>();
		talk.leftAnim = Obj("LeftBubble", talk.transform, typeof(RectTransform), typeof(Animator)).GetComponent<Animator>();
		talk.leftSpeach = Add<Text>("LeftText", talk.leftAnim.transform);
		talk.rightAnim = Obj("RightBubble", talk.transform, typeof(RectTransform), typeof(Animator)).GetComponent<Animator>();
		talk.rightSpeach = Add<Text>("RightText", talk.rightAnim.transform);
	}

	/// <summary>The pools, made after the crowd, whose target and reticle the pooled followers share.</summary>
	public static void Pools()
	{
		GameObject master = Obj("PoolMaster", null, typeof(PoolMaster));
		GameObject[] thrown = new GameObject[projectiles.Length];
		for (int i = 0; i < thrown.Length; i++)
		{
			thrown[i] = Projectile(projectiles[i]);
		}
		master.GetComponent<PoolMaster>().pools = new PoolMaster.Pool[]
		{
			Pool("Projectiles", 6, thrown),
			Pool("Good Guys", 8, Engine.Prefab(Member("Good Guy or Gal", null, 1, false, Vector3.zero))),
			Pool("Explosions", 4, Effect("Melee Hit", false), Effect("BouncyFire", true)),
			Pool("BouncyFire", 4, Effect("BouncyFire", true)),
			Pool("isoSplode", 2, Effect("isoSplode", false)),
			Pool("isoSplodeB", 2, Effect("isoSplodeB", false)),
			Pool("Decoration", 3, Effect("ShieldDrop", true)),
			Pool("xtra", 2, Effect("Pickup", false)),
		};
	}

	static PoolMaster.Pool Pool(string name, int copies, params GameObject[] prefabs)
	{
		PoolMaster.Pool pool = new PoolMaster.Pool();
		pool.name = name;
		pool.copies = copies;
		pool.prefabs = prefabs;
		return pool;
	}

	/// <summary>A thrown weapon: its first hit parks it back in the pool (contactBubble.Reset).</summary>
	static GameObject Projectile(string name)
	{
		GameObject go = Obj(name, null, typeof(Rigidbody), typeof(BoxCollider), typeof(AudioSource), typeof(contactBubble), typeof(player_projectile));
		go.tag = "player_projectile";
		go.layer = ProjectileLayer;
		go.GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
		go.GetComponent<player_projectile>().cb = go.GetComponent<contactBubble>();
		go.GetComponent<contactBubble>().pp = go.GetComponent<player_projectile>();
		return Engine.Prefab(go);
	}

	/// <summary>An effect or prop that goes back to its pool after a while.</summary>
	static GameObject Effect(string name, bool body)
	{
		GameObject go = Obj(name, null, typeof(TurnOffAfterSeconds));
		go.layer = DecorationLayer;
		if (body)
		{
			go.AddComponent<Rigidbody>();
			go.AddComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
			go.GetComponent<TurnOffAfterSeconds>().lifeTime = 3f;
		}
		return Engine.Prefab(go);
	}

	/// <summary>
	/// The game's stand-alone test menu: MenuLogic under "StandAloneTestingObjects" with its panels,
	/// language and event system. Its Start sends the crowd its start data for one player.
	/// </summary>
	public static MenuLogic StandAloneMenu()
	{
		GameObject root = Obj("StandAloneTestingObjects", null, typeof(TestingVariables));
		GameObject canvas = Obj("MenuCanvasAndScript", root.transform, typeof(MenuLogic), typeof(LanguageEvents), typeof(AudioSource));
		Obj("EventSystem", canvas.transform, typeof(EventSystem));
		MenuLogic menu = canvas.GetComponent<MenuLogic>();
		menu.mixer = new AudioMixer();
		menu.soundSwitch = menu.soundClick = menu.soundStart = canvas.GetComponent<AudioSource>();
		menu.MusicSlider = Add<Slider>("MusicSlider", canvas.transform);
		menu.SFXSlider = Add<Slider>("SFXSlider", canvas.transform);
		menu.requirementsFor3Gears = new int[25];
		for (int i = 4; i < 25; i++)
		{
			menu.requirementsFor3Gears[i] = 10;
		}
		menu.logoFirst = Hidden("LogoFirst", canvas.transform);
		menu.logo = Hidden("Logo", canvas.transform);
		menu.controlsDiagram = Hidden("ControlsDiagram", canvas.transform);
		menu.secondControllerWarning = Obj("SecondControllerWarning", canvas.transform, typeof(AudioSource));
		menu.secondControllerWarning.SetActive(false);
		menu.PressToContinueText = Hidden("PressToContinue", canvas.transform);
		menu.loadingText = Hidden("Loading", canvas.transform);
		menu.beginPanel = Panel(canvas, "Begin", out menu.beginPanelDefault);
		menu.twoPlayerButton = Obj("TwoPlayers", menu.beginPanel.transform);
		menu.optionsPanel = Panel(canvas, "Options", out menu.optionsPanelDefault);
		menu.controlsPanel = Panel(canvas, "Controls", out menu.controlsPanelDefault);
		menu.audioPanel = Panel(canvas, "Audio", out menu.audioPanelDefault);
		menu.videoPanel = Panel(canvas, "Video", out menu.videoPanelDefault);
		menu.languagePanel = Panel(canvas, "Language", out menu.languagePanelDefault);
		menu.unlockedPanel = Panel(canvas, "Unlocked", out menu.unlockedPanelDefault);
		menu.creditsPanel = Panel(canvas, "Credits", out menu.creditsPanelDefault);
		menu.endlessPanel = Panel(canvas, "Endless", out menu.endlessPanelDefault);
		menu.twoPlayerButtonEndless = Obj("TwoPlayersEndless", menu.endlessPanel.transform);
		menu.pausePanel = Panel(canvas, "Pause", out menu.pausePanelDefault);
		menu.resetDataPanel = Panel(canvas, "ResetData", out menu.resetPanelDefault);
		return menu;
	}

	static GameObject Panel(GameObject canvas, string name, out GameObject first)
	{
		GameObject panel = Hidden(name + "Panel", canvas.transform);
		first = Obj(name + "Default", panel.transform, typeof(Button));
		return panel;
	}

	// ---- the crowd ----

	/// <summary>
	/// CrowdManager (under the given parent) with its HUD, both leaders with their flags and
	/// reticles, three followers of player 1; returns the CrowdManager.
	/// </summary>
	public static CrowdManager Crowd(Transform parent, int bricks)
	{
		GameObject manager = Obj("CrowdManager", parent, typeof(CrowdManager), typeof(AudioSource));
		CrowdManager crowd = manager.GetComponent<CrowdManager>();
		Transform hud = manager.transform;
		crowd.sound = manager.GetComponent<AudioSource>();
		crowd.weaponSwitchSound = new AudioClip();
		crowd.airHorn = new AudioClip();
		crowd.raycastLayerMaskForAltMove = 1 << FloorLayer;
		crowd.availableWeapons = new PlayerWeapon[weapons.Length];
		for (int i = 0; i < weapons.Length; i++)
		{
			PlayerWeapon weapon = new PlayerWeapon();
			weapon.name = weapons[i];
			weapon.spriteName = weapons[i];
			weapon.frequency = 0.3f;
			weapon.followDistance = 3.5f;
			weapon.maxWeaponDistance = 10f;
			weapon.ammo = i == 0 ? -1 : i == 1 ? bricks : 0;
			crowd.availableWeapons[i] = weapon;
		}
		crowd.ammoText = Add<Text>("AmmoText", hud);
		crowd.ammoText2 = Add<Text>("AmmoText2", hud);
		crowd.indicator = Add<tk2dSprite>("WeaponIndicator", hud);
		crowd.indicator2 = Add<tk2dSprite>("WeaponIndicator2", hud);
		crowd.player1BG = Obj("P1BG", hud);
		crowd.player1HealthCover = Add<RectTransform>("P1HealthCover", crowd.player1BG.transform);
		crowd.player1DeadCover = Add<RectTransform>("P1DeadCover", crowd.player1BG.transform);
		crowd.player1DeadCover.gameObject.SetActive(false);
		crowd.player1FollowerCountText = Add<Text>("P1FollowerCount", crowd.player1BG.transform);
		crowd.player2BG_AndChildren = Obj("P2BG", hud);
		crowd.player2HealthCover = Add<RectTransform>("P2HealthCover", crowd.player2BG_AndChildren.transform);
		crowd.player2DeadCover = Add<RectTransform>("P2DeadCover", crowd.player2BG_AndChildren.transform);
		crowd.player2DeadCover.gameObject.SetActive(false);
		crowd.player2FollowerCountText = Add<Text>("P2FollowerCount", crowd.player2BG_AndChildren.transform);
		crowd.p1Arrow = Obj("P1 Arrow", hud);
		crowd.p2Arrow = Obj("P2 Arrow", hud);
		crowd.foregroundCover = Hidden("ForegroundCover", hud);
		FadeOutAndSwitchSCenes fade = Obj("Fade", hud, typeof(Image), typeof(SpriteRenderer), typeof(FadeOutAndSwitchSCenes)).GetComponent<FadeOutAndSwitchSCenes>();
		fade.fadeLength = 1f;
		fade.spriteRend = fade.GetComponent<SpriteRenderer>();
		fade.cutTheCrap = Obj("CutTheCrap", fade.transform);
		crowd.tvFilter = Named("Main Camera").GetComponent<OLDTVFilter>();

		// The game-over screen is not the crowd manager's child: game over switches those off.
		GameObject over = Obj("GameOverScreen", null, typeof(gameOverScreen));
		Hidden("GameOverText", over.transform);
		crowd.GameOverScreen = over.GetComponent<gameOverScreen>();

		GameObject topBar = Obj("UI_TopBar", null);
		Icon("Player1Icon", topBar.transform);
		Icon("Player2Icon", topBar.transform);

		GameObject p1 = Member("Player 1", null, 1, true, new Vector3(0f, 0.5f, -5f));
		GameObject p2 = Member("Player 2", null, 2, true, new Vector3(-1f, 0.5f, -7f));
		crowd.startingPlayer1 = p1;
		crowd.startingPlayer2 = p2;
		crowd.publicFollowLeader1 = p1.GetComponent<FollowLeader>();
		crowd.publicFollowLeader2 = p2.GetComponent<FollowLeader>();
		Flag("Flag", "LeaderFlag", p1.transform.position);
		crowd.flag2 = Flag("PinkFlag", "PinkFlag", p2.transform.position);

		GameObject followers = Obj("Starting Followers", null);
		crowd.startingFollowers = followers;
		Member("Follower A", followers.transform, 1, false, new Vector3(-2f, 0.5f, -4f));
		Member("Follower B", followers.transform, 1, false, new Vector3(-2.5f, 0.5f, -6f));
		Member("Follower C", followers.transform, 1, false, new Vector3(-3f, 0.5f, -5f));
		return crowd;
	}

	static void Icon(string name, Transform parent)
	{
		IconSwitcher icon = Obj(name, parent, typeof(Image), typeof(IconSwitcher)).GetComponent<IconSwitcher>();
		icon.icons = new Sprite[12];
		for (int i = 0; i < icon.icons.Length; i++)
		{
			icon.icons[i] = new Sprite();
		}
	}

	static GameObject Flag(string name, string tag, Vector3 position)
	{
		GameObject flag = Obj(name, null, typeof(BoxCollider), typeof(FlapWithMovement));
		flag.tag = tag;
		flag.transform.position = position;
		Trigger(flag, new Vector3(0.5f, 1f, 0.5f));
		return flag;
	}

	/// <summary>
	/// The mass of a crowd member's body (leaders, followers and the pooled ones, any of whom may lead).
	/// In the air AltMovement steers with an impulse of 20 × runSpeed × the sideways stick, halved (36
	/// at a full run), on every physics step, on top of the speed it has just clamped to runSpeed (3.6):
	/// a mass of 12 keeps that at 3.6 + 3 = 6.6 u/s and a running jump to about 4 units, where a mass
	/// of 1 flies at 40 u/s. The mass also softens the downward force that cuts a jump short, so a
	/// much heavier body (20, as the endless mech) hops higher and longer, about 7 units.
	/// </summary>
	public const float CrowdMass = 12f;

	/// <summary>
	/// A crowd member: a leader (tag "Player", AltMovement, its aiming target "Target1"/"Target2"
	/// and reticle "Reticle1"/"Reticle2") or a follower of that leader, tagged "follower" + number,
	/// sharing the leader's target and reticle.
	/// </summary>
	public static GameObject Member(string name, Transform parent, int leaderNumber, bool leader, Vector3 position)
	{
		GameObject go = Body(name, parent, position, leader ? PlayerLayer : FriendlyLayer);
		go.GetComponent<Rigidbody>().mass = CrowdMass;
		go.tag = leader ? "Player" : "follower" + leaderNumber;
		go.AddComponent<dummyNavmesh>();
		go.AddComponent<Damageable>();
		FollowLeader fl = go.AddComponent<FollowLeader>();
		fl.leaderNumber = leaderNumber;
		fl.playerControlled = leader;
		fl.idleTimer = 0.5f;
		fl.voicePitch = 1f;
		fl.clip = go.GetComponent<AudioSource>();
		fl.painSounds = Clips(2);
		fl.punchSounds = Clips(2);
		fl.stepSounds = Clips(2);
		fl.tracksuitStepSounds = Clips(2);
		fl.jumpSounds = Clips(2);
		fl.bogSounds = Clips(2);
		fl.gassedSounds = Clips(2);
		fl.dogSounds = Clips(7);
		fl.healthRegain = new AudioClip();
		fl.groundMask = 1 << FloorLayer;
		fl.punchMask = 1 << BadguyLayer;
		fl.enemyMask = 1 << BadguyLayer;
		fl.pathFinder = go.GetComponent<dummyNavmesh>();
		fl.weaponAnimator = Add<Animator>("Weapon", go.transform);
		Obj("DefensiveObjects", go.transform);
		fl.gasMask = Hidden("GasMask", go.transform);
		fl.sunglasses = Hidden("Sunglasses", go.transform);
		fl.offscreenIndicator = Hidden("OffscreenIndicator", go.transform);
		fl.LibarateHighlight = Hidden("LiberateHighlight", go.transform);
		fl.PickUpIcons = new GameObject[] { Hidden("MolotovIcon", go.transform), Hidden("BrickIcon", go.transform), Hidden("BatIcon", go.transform) };
		fl.BogSplash = Hidden("BogSplash", go.transform);
		fl.bloodPs = Add<ParticleSystem>("Blood", go.transform);
		fl.ps = Add<ParticleSystem>("Dust", go.transform);
		string number = leaderNumber.ToString();
		if (leader)
		{
			GameObject target = Obj("Target" + number, go.transform, typeof(SpriteRenderer), typeof(FollowDistance));
			target.tag = "Target";
			target.transform.localPosition = new Vector3(0f, 0.8f, 0f);
			fl.target = target.GetComponent<FollowDistance>();
			fl.target.anim = target.GetComponent<SpriteRenderer>();
			fl.target.otherAnim = Add<tk2dSpriteAnimator>("Arrow", target.transform);
			GameObject reticle = Obj("Reticle" + number, null, typeof(TargetArea));
			reticle.transform.position = position + new Vector3(3f, 0.3f, 0f);
			reticle.GetComponent<TargetArea>().targetMask = 1 << BadguyLayer;
			if (leaderNumber == 1)
			{
				reticle.AddComponent<placeAtEstimate>().floorMask = 1 << FloorLayer;
			}
			fl.reticule = reticle.transform;
			AltMovement move = go.AddComponent<AltMovement>();
			move.controller = fl;
			move.floorMask = 1 << FloorLayer;
		}
		else
		{
			// The leader's target and reticle, found by name as the scene would wire them; its own
			// "Target" child is what AltMovement looks for if it is made leader.
			fl.target = Named("Target" + number).GetComponent<FollowDistance>();
			fl.reticule = Named("Reticle" + number).transform;
			GameObject own = Obj("Target", go.transform, typeof(FollowDistance));
			own.tag = "Target";
			own.transform.localPosition = new Vector3(0f, 0.8f, 0f);
		}
		return go;
	}

	/// <summary>Finds a scene object by name while the scene is being built (inactive ones too).</summary>
	public static GameObject Named(string name)
	{
		foreach (GameObject go in Engine.AllObjects())
		{
			if (go.name == name)
			{
				return go;
			}
		}
		throw new InvalidOperationException("The level has no " + name);
	}

	// ---- building, cops, armory ----

	static void Building(Vector3 door)
	{
		GameObject building = Obj("Building", null, typeof(BoxCollider), typeof(AudioSource), typeof(LiberateBuilding));
		building.transform.position = door + new Vector3(0f, 0.5f, 0f);
		Trigger(building, new Vector3(4f, 2f, 6f));
		LiberateBuilding liberate = building.GetComponent<LiberateBuilding>();
		liberate.animations = new tk2dSpriteAnimator[0];
		liberate.particleSystemsStop = new ParticleSystem[0];
		liberate.sound = building.GetComponent<AudioSource>();
		liberate.liberateTick = new AudioClip();
		liberate.liberateSound = new AudioClip();
		liberate.flagSound = new AudioClip();
		liberate.indicator = Add<tk2dSpriteAnimator>("Indicator", building.transform);
		liberate.indicator.gameObject.SetActive(false);
		liberate.doorSprite = Hidden("DoorSprite", building.transform);
		liberate.doorAnim = Add<tk2dSpriteAnimator>("Door", building.transform);
		liberate.spawner = Add<spawnGoodGuy>("Spawner", null);
		liberate.spawner.transform.position = door;
		liberate.spawner.numToSpawn = 5;
	}

	/// <summary>A riot cop on foot (CopBehavior) that fights the crowd's layers.</summary>
	public static GameObject Cop(Vector3 position)
	{
		GameObject go = Body("Riot Cop", null, position, BadguyLayer);
		go.AddComponent<Seeker>();
		go.AddComponent<Damageable>();
		CopBehavior cop = go.AddComponent<CopBehavior>();
		cop.navigator = go.AddComponent<EnemyNavigator>();
		cop.anim = go.GetComponentInChildren<tk2dSpriteAnimator>();
		cop.shadow = Add<tk2dSpriteAnimator>("Shadow", go.transform);
		cop.bloodPs = Add<ParticleSystem>("Blood", go.transform);
		cop.sound = go.GetComponent<AudioSource>();
		cop.chatterSounds = Clips(2);
		cop.hurtSounds = Clips(2);
		cop.swingSound = new AudioClip();
		cop.hitSound = new AudioClip();
		cop.mask = (1 << PlayerLayer) | (1 << FriendlyLayer);
		cop.friendlyMask = 1 << BadguyLayer;
		cop.groundMask = 1 << FloorLayer;
		return go;
	}

	/// <summary>The armory that ends the level, and the results screen it opens ("AreaLiberated").</summary>
	static void Armory(Vector3 position)
	{
		GameObject armory = Obj("ArmoryInstance", null, typeof(BoxCollider), typeof(AudioSource), typeof(ArmoryAnimationControlScript));
		armory.transform.position = position;
		Trigger(armory, new Vector3(2f, 4f, 12f));
		ArmoryAnimationControlScript control = armory.GetComponent<ArmoryAnimationControlScript>();
		Obj("EndPoint", armory.transform);
		Obj("Armory", armory.transform, typeof(Animator));
		Obj("CapFlag", armory.transform, typeof(Animator));
		Obj("RebelFlag", armory.transform, typeof(Animator));
		control.SFXObject = Obj("SFX", armory.transform, typeof(AudioSource));
		control.Businessmen = new GameObject[] { Hidden("Businessman 1", armory.transform), Hidden("Businessman 2", armory.transform), Hidden("Businessman 3", armory.transform) };

		GameObject results = Obj("AreaLiberated", null, typeof(Animator), typeof(VictoryScreenLogic));
		VictoryScreenLogic victory = results.GetComponent<VictoryScreenLogic>();
		victory.uiFollowers = new Animator[24];
		for (int i = 0; i < victory.uiFollowers.Length; i++)
		{
			victory.uiFollowers[i] = Obj("UIFollower " + i, results.transform, typeof(Animator), typeof(AudioSource), typeof(UIFollowerRandom)).GetComponent<Animator>();
		}
		GameObject gears = Obj("Gears", results.transform, typeof(Animator), typeof(AudioSource), typeof(AudioSource), typeof(PlaySFX));
		victory.gears = gears.GetComponent<Animator>();
		PlaySFX sfx = gears.GetComponent<PlaySFX>();
		sfx.GearAudioSource = gears.GetComponents<AudioSource>()[0];
		sfx.CheerAudioSource = gears.GetComponents<AudioSource>()[1];
		sfx.GearClips = Clips(3);
		sfx.CheerClips = Clips(3);
		victory.threeStarArrow = Hidden("ThreeStarArrow", results.transform);
		victory.newUnlockPopup = Hidden("NewUnlockPopup", results.transform);
		victory.fadeOut = Hidden("FadeOut", results.transform);
	}
}
