// The start: plays the engine's part. Registers the build list, loads scene 0, then runs frames and
// input from typed commands, one a line on standard input. The game's Debug lines and each scene
// load ("Loaded scene i name") print to standard output.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	const string Help = "commands: frames N | press ACTION | hold ACTION N | axis ACTION VALUE | click NAME | slider NAME VALUE | pad on|off | state | quit";

	public static int Main(string[] args)
	{
		// UTF-8 so non-ASCII text from the game prints intact.
		Console.OutputEncoding = Encoding.UTF8;
		// PlayerPrefs go to GAME_SAVE_DIR/PlayerPrefs.txt (default ./save), unless PLAYERPREFS_FILE names a file.
		if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PLAYERPREFS_FILE")))
		{
			string dir = Environment.GetEnvironmentVariable("GAME_SAVE_DIR");
			PlayerPrefs.filePath = Path.Combine(string.IsNullOrEmpty(dir) ? "save" : dir, "PlayerPrefs.txt");
		}
		// Runs after filePath is chosen, so progress loads from that file.
		PlayerPrefs.Reload();
		Console.WriteLine("host: saved progress in " + Path.GetFullPath(PlayerPrefs.filePath));

		Scenes.Register();
		// LoadScene only queues the load. RunPendingLoad carries it out before the first command
		// is read.
		SceneManager.LoadScene(0);
		SceneManager.RunPendingLoad();

		// With piped input, each command is echoed so a transcript shows it above its output.
		bool echo = Console.IsInputRedirected;
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			if (echo)
			{
				Console.WriteLine("> " + line);
			}
			if (!Run(line.Trim()))
			{
				break;
			}
			// Checked after every command, so a quit that happens during "frames" stops the loop
			// even when more input follows.
			if (Application.isQuitting)
			{
				Console.WriteLine("host: the game quit");
				break;
			}
		}
		return 0;
	}

	/// <summary>Runs one command; false on quit.</summary>
	static bool Run(string line)
	{
		// Null separators split on any whitespace, and RemoveEmptyEntries drops runs of spaces.
		string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
		{
			Console.WriteLine("host: empty command; " + Help);
			return true;
		}
		// Everything after the first word, inner spaces kept, so names for press, click and slider
		// may contain spaces. Hold and axis take a one-word action.
		string rest = line.Substring(words[0].Length).Trim();
		int n;
		float value;
		switch (words[0])
		{
			case "frames":
				// "frames 0" is accepted, while hold needs at least one frame.
				if (words.Length == 2 && int.TryParse(words[1], out n) && n >= 0)
				{
					Engine.Step(n);
					return true;
				}
				break;
			case "press":
				if (rest.Length > 0)
				{
					InputDevice.Press(rest);
					return true;
				}
				break;
			case "hold":
				if (words.Length == 3 && int.TryParse(words[2], out n) && n > 0)
				{
					InputDevice.Hold(words[1], n);
					return true;
				}
				break;
			case "axis":
				if (words.Length == 3 && TryNumber(words[2], out value))
				{
					InputDevice.SetAxis(words[1], value);
					return true;
				}
				break;
			case "click":
				if (rest.Length > 0)
				{
					if (!Scenes.Click(rest))
					{
						Console.WriteLine("host: no active button named " + rest);
					}
					// A missing button is reported but the session goes on.
					return true;
				}
				break;
			case "slider":
				// The value is the last word and the name is everything before it. For example,
				// "slider Music Volume 0.5" gives name "Music Volume" and value 0.5. space > 0
				// rules out an empty name.
				int space = rest.LastIndexOf(' ');
				if (space > 0 && TryNumber(rest.Substring(space + 1), out value))
				{
					// GameObject.Find only returns active objects.
					GameObject go = GameObject.Find(rest.Substring(0, space).Trim());
					Slider slider = go == null ? null : go.GetComponent<Slider>();
					if (slider == null)
					{
						Console.WriteLine("host: no active slider named " + rest.Substring(0, space).Trim());
					}
					else
					{
						slider.value = value;
					}
					return true;
				}
				break;
			case "pad":
				if (words.Length == 2 && (words[1] == "on" || words[1] == "off"))
				{
					InputDevice.ConnectPad(words[1] == "on");
					Console.WriteLine("host: " + InputDevice.Pads.Count + " gamepad(s) connected");
					return true;
				}
				break;
			case "state":
				if (words.Length == 1)
				{
					Console.Write(State());
					return true;
				}
				break;
			case "quit":
				return false;
			default:
				Console.WriteLine("host: unknown command '" + words[0] + "'; " + Help);
				return true;
		}
		// Reached when a known command has the wrong number of words or an unreadable number.
		Console.WriteLine("host: cannot read '" + line + "'; " + Help);
		return true;
	}

	static bool TryNumber(string text, out float value)
	{
		// Invariant culture, so "0.5" parses the same under any system locale.
		return float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	/// <summary>What a player would see: the scene, the open menu panels and the numbers on screen.</summary>
	public static string State()
	{
		StringBuilder s = new StringBuilder();
		Scene scene = SceneManager.GetActiveScene();
		s.AppendLine("scene: " + scene.buildIndex + " " + scene.name + "   frame " + Time.frameCount + ", time " + Time.time.ToString("0.00", CultureInfo.InvariantCulture) + " s");

		GameObject canvas = GameObject.Find("MenuCanvasAndScript");
		MenuLogic menu = canvas == null ? null : canvas.GetComponent<MenuLogic>();
		if (menu != null)
		{
			List<string> shown = new List<string>();
			foreach (Transform child in canvas.transform)
			{
				if (child.gameObject.activeSelf && child.GetComponents<Component>().Length > 0 && IsScreen(menu, child.gameObject))
				{
					shown.Add(child.name);
				}
			}
			s.AppendLine("menu: " + (shown.Count == 0 ? "(nothing shown)" : string.Join(", ", shown)));
			GameObject selected = EventSystem.current == null ? null : EventSystem.current.currentSelectedGameObject;
			if (selected != null)
			{
				s.AppendLine("selected: " + selected.name);
			}
			if (menu.pausePanel.activeSelf)
			{
				s.AppendLine("paused");
			}
			s.AppendLine("players: " + menu.numPlayers + "   gamepads: " + InputDevice.Pads.Count);
			if (LanguageEvents.current != null)
			{
				int language = LanguageEvents.current.languageIndex;
				// Only 1 to 7 are named. Other indices print "?".
				s.AppendLine("language: " + language + " " + (language >= 1 && language <= 7 ? ((LanguageEvents.Language)language).ToString() : "?"));
			}
			List<string> saved = new List<string>();
			// Slots 4 to 24 are levels and slot 0 is the best endless wave.
			for (int i = 4; i < 25; i++)
			{
				if (menu.levelStates[i] > 0)
				{
					// "(3 gears)" shows when the saved count reaches that slot's stored
					// requirement.
					saved.Add(Scenes.Levels[i - 4] + " " + menu.levelStates[i] + (menu.levelStates[i] >= menu.requirementsFor3GearsStored[i] ? " (3 gears)" : ""));
				}
			}
			s.AppendLine("saved survivors: " + (saved.Count == 0 ? "none" : string.Join(", ", saved)) + "   best endless wave: " + menu.levelStates[0]);
			List<string> unlocked = new List<string>();
			for (int i = 4; i < 25; i++)
			{
				if (menu.unlockablesEnabled[i])
				{
					unlocked.Add(i.ToString());
				}
			}
			s.AppendLine("unlockables on: " + (unlocked.Count == 0 ? "none" : string.Join(" ", unlocked)));
		}

		// Found only while an OverWorldController is active, so the map lines appear only on the
		// overworld.
		OverWorldController map = UnityEngine.Object.FindObjectOfType<OverWorldController>();
		if (map != null && map.currentNode != null)
		{
			s.AppendLine("overworld stop: " + map.currentNode.levelName + " (node " + map.currentNodeIndex + ")" + (map.levelNameDisplayFactory.gameObject.activeSelf || map.levelNameDisplayGacy.gameObject.activeSelf ? "" : ", names hidden"));
			OverWorldMusicPlayer dj = UnityEngine.Object.FindObjectOfType<OverWorldMusicPlayer>();
			if (dj != null)
			{
				// Names the first theme above 0.5. Mid-crossfade, with both at 0.5, this prints
				// "none".
				s.AppendLine("map music: " + (dj.factory.volume > 0.5f ? "factory" : dj.gacy.volume > 0.5f ? "gacy" : dj.dockyard.volume > 0.5f ? "dockyard" : dj.bge.volume > 0.5f ? "bge" : "none"));
			}
		}
		if (menu != null && menu.PressToContinueText.activeSelf)
		{
			s.AppendLine("prompt: " + menu.PressToContinueText.GetComponent<Prompts>().topMesh.text);
		}

		NewspaperMan newsie = UnityEngine.Object.FindObjectOfType<NewspaperMan>();
		if (newsie != null && newsie.newsPaper.activeInHierarchy)
		{
			Sprite page = newsie.newsPaper.GetComponent<SpriteRenderer>().sprite;
			s.AppendLine("newspaper: " + (page != null ? page.name : "shown"));
		}

		CrowdManager crowd = UnityEngine.Object.FindObjectOfType<CrowdManager>();
		if (crowd != null)
		{
			// Prefers the ammo text on screen and falls back to lastAmmo.
			s.AppendLine("player 1 followers: " + crowd.player1FollowerCount + "   weapon: " + CrowdManager.selectedWeapon + "   ammo: " + (crowd.ammoText != null ? crowd.ammoText.text : crowd.lastAmmo.ToString()));
		}
		EndlessModeManager endless = UnityEngine.Object.FindObjectOfType<EndlessModeManager>();
		if (endless != null)
		{
			s.AppendLine("wave: " + endless.waveText.text + "   waves passed: " + endless._waveCount);
		}
		VictoryScreenLogic results = UnityEngine.Object.FindObjectOfType<VictoryScreenLogic>();
		if (results != null)
		{
			s.AppendLine("results screen shown");
		}
		return s.ToString();
	}

	/// <summary>True for the menu's screens and prompts (not its helpers: event system, subtitles, newspaper, sounds).</summary>
	static bool IsScreen(MenuLogic menu, GameObject go)
	{
		return go == menu.logoFirst || go == menu.logo || go == menu.controlsDiagram || go == menu.secondControllerWarning
			|| go == menu.beginPanel || go == menu.optionsPanel || go == menu.controlsPanel || go == menu.audioPanel
			|| go == menu.videoPanel || go == menu.languagePanel || go == menu.unlockedPanel || go == menu.creditsPanel
			|| go == menu.endlessPanel || go == menu.pausePanel || go == menu.resetDataPanel || go == menu.loadingText
			|| go == menu.PressToContinueText;
	}
}
