// The Overworld scene: the map's walker (OverWorldController) with its stops' scene pointers, the
// map music (DJ), the camera the newspaper flies to, and the name texts, flags and gear icons it
// switches. Only what those scripts look up; blank art.
using UnityEngine;
using UnityEngine.UI;

public static class OverworldScene
{
	public static void Build()
	{
		GameObject camera = Scenes.Make("Main Camera", null, typeof(Camera), typeof(Animator), typeof(CameraWorldEvents));

		OverWorldMusicPlayer dj = Scenes.Make("DJ", null, typeof(OverWorldMusicPlayer)).GetComponent<OverWorldMusicPlayer>();
		dj.factory = Track(dj.gameObject, "FactoryTheme");
		dj.gacy = Track(dj.gameObject, "GacyTheme");
		dj.dockyard = Track(dj.gameObject, "DockyardTheme");
		dj.bge = Track(dj.gameObject, "BGETheme");
		CameraWorldEvents events = camera.GetComponent<CameraWorldEvents>();
		events.dj = dj;

		GameObject map = Scenes.Make("Map", null);
		GameObject walker = Scenes.Make("Wanderer", null, typeof(MeshRenderer), typeof(tk2dSpriteAnimator), typeof(OverWorldController));
		OverWorldController controller = walker.GetComponent<OverWorldController>();
		controller.scenePointers = (string[])Scenes.Levels.Clone();
		controller.firstNodeOnMap = 4;
		controller.lastNodeOnMap = 24;
		controller.beatenFlags = new GameObject[Scenes.Levels.Length];
		for (int i = 0; i < controller.beatenFlags.Length; i++)
		{
			controller.beatenFlags[i] = Scenes.Hidden("Flag " + Scenes.Levels[i], map);
		}
		controller.map = map;
		controller.character = walker;
		controller.walkingAnimation = walker.GetComponent<tk2dSpriteAnimator>();
		controller.cameraAnimator = camera.GetComponent<Animator>();
		events.animator = controller.cameraAnimator;
		controller.unionShopDialog = Scenes.Hidden("UnionShopDialog", null);
		controller.flyingEgg = Scenes.Hidden("FlyingEgg", null);
		controller.starWipe = Scenes.Hidden("StarWipe", null);
		controller.pathBlockedSounds = Scenes.Sound(walker, "PathBlocked", 0.5f, false);
		controller.footstepSounds = Scenes.Sound(walker, "Footsteps", 0.5f, true);
		controller.startGameSound = Scenes.Sound(walker, "StartGame", 1f, false);
		controller.showNewsPapers = true;

		controller.stars = Scenes.Make("Gears", walker);
		controller.starIcons = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			controller.starIcons[i] = Scenes.Hidden("Gear" + (i + 1), controller.stars);
		}

		GameObject names = Scenes.Make("MapCanvas", null);
		controller.levelNameDisplayFactory = Scenes.Label(names, "LevelNameFactory", "");
		controller.levelNameDisplayGacy = Scenes.Label(names, "LevelNameGacy", "");
		controller.levelNameDisplayDockyards = Scenes.Label(names, "LevelNameDockyards", "");
		controller.levelNameDisplayBGE = Scenes.Label(names, "LevelNameBGE", "");
		controller.worldNameDisplayFactory = Scenes.Label(names, "WorldNameFactory", "The Factory");
		controller.worldNameDisplayGacy = Scenes.Label(names, "WorldNameGacy", "Gacy Park");
		controller.worldNameDisplayDockyards = Scenes.Label(names, "WorldNameDockyards", "The Dockyards");
		controller.worldNameDisplayBGE = Scenes.Label(names, "WorldNameBGE", "Bowling Green Estates");
	}

	/// <summary>A map theme: every track plays from the start at volume 0; the DJ fades them in and out.</summary>
	static AudioSource Track(GameObject dj, string name)
	{
		AudioSource track = Scenes.Sound(dj, name, 120f, true);
		track.playOnAwake = true;
		track.volume = 0f;
		return track;
	}
}

/// <summary>
/// Stands in for the events of the overworld camera's animation clips (the stand-in Animator fires
/// none): when the camera's "World" parameter moves to another world, the clip's event tells the
/// DJ to play that world's theme.
/// </summary>
public class CameraWorldEvents : MonoBehaviour
{
	public Animator animator;
	public OverWorldMusicPlayer dj;
	int world;

	void Update()
	{
		int now = animator.GetInteger("World");
		if (now != world && now >= 1 && now <= 4)
		{
			world = now;
			dj.SendMessage("Set", now);
		}
	}
}
