// The menu canvas (built with the first scene and kept by MenuLogic across every load) and the
// TitleScreen scene. Only what MenuLogic, TitleScreenManager, PlayOnReady, the language scripts
// and the menu helpers look up; blank art.
using System;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class TitleScene
{
	/// <summary>The unlockable slots shown on the unlocked panel: the levels whose three gears give an item.</summary>
	public static readonly int[] Unlockables = { 4, 5, 6, 7, 9, 10, 11, 12, 14, 15, 16, 17, 19, 20, 21, 22, 23 };

	/// <summary>Survivors needed for the third gear in each level (25 slots, as MenuLogic.Start reads them).</summary>
	public const int ThreeGears = 10;

	static readonly string[] Languages = { "English", "French", "German", "Japanese", "Portuguese", "Russian", "Spanish" };

	/// <summary>
	/// "MenuCanvasAndScript": MenuLogic with its panels, buttons and sliders, the event system,
	/// the language events, the subtitles, the newspaper man and the loading prompts. MenuLogic
	/// keeps it across scene loads (DontDestroyOnLoad in Start), so it is built once, with the
	/// first scene, and every later scene finds it.
	/// </summary>
	public static MenuLogic BuildMenuCanvas()
	{
		// LanguageEvents comes first so it is awake before any LanguageSwitcher or Prompts reads it.
		GameObject canvas = Scenes.Make("MenuCanvasAndScript", null, typeof(LanguageEvents), typeof(MenuLogic));
		MenuLogic menu = canvas.GetComponent<MenuLogic>();
		Scenes.Make("EventSystem", canvas, typeof(EventSystem));
		Scenes.Make("SteamManager", canvas, typeof(SteamManager));
		Scenes.Make("GalaxyManager", canvas, typeof(GalaxyManager));

		GameObject subtitles = Scenes.Make("Subtitles", canvas, typeof(SubTSwitcher));
		RectTransform.Adopt(subtitles);
		subtitles.GetComponent<SubTSwitcher>().textBoxes = new[] { Scenes.Label(subtitles, "SubtitleText", "") };

		menu.mixer = new AudioMixer();
		menu.soundSwitch = Scenes.Sound(canvas, "SoundSwitch", 0.2f, false);
		menu.soundClick = Scenes.Sound(canvas, "SoundClick", 0.2f, false);
		menu.soundStart = Scenes.Sound(canvas, "SoundStart", 1f, false);
		menu.requirementsFor3Gears = new int[25];
		for (int i = 4; i < 25; i++)
		{
			menu.requirementsFor3Gears[i] = ThreeGears;
		}

		menu.logoFirst = Scenes.Hidden("LogoFirst", canvas);
		menu.logo = Scenes.Hidden("Logo", canvas);
		menu.controlsDiagram = Scenes.Hidden("ControlsDiagram", canvas, typeof(ControllerChooser));
		ControllerChooser chooser = menu.controlsDiagram.GetComponent<ControllerChooser>();
		chooser.pcMac = Scenes.Make("PcMacControls", menu.controlsDiagram);
		chooser.nintendoSwitch = Scenes.Hidden("SwitchControls", menu.controlsDiagram);
		menu.secondControllerWarning = Scenes.Hidden("SecondControllerWarning", canvas, typeof(AudioSource));
		menu.secondControllerWarning.GetComponent<AudioSource>().clip = new AudioClip("ControllerWarning", 1f);

		// Begin: story for 1 or 2, endless (shown once the roof is beaten), unlocked items, options, quit.
		menu.beginPanel = Scenes.Hidden("BeginPanel", canvas, typeof(DisplayEndlessMenu));
		menu.beginPanelDefault = Button(menu.beginPanel, "OnePlayerButton", menu.OnePlayButtonClicked);
		menu.twoPlayerButton = Button(menu.beginPanel, "TwoPlayerButton", menu.TwoPlayButtonClicked);
		menu.beginPanel.GetComponent<DisplayEndlessMenu>().endlessMenuItem = Button(menu.beginPanel, "EndlessButton", menu.EndlessButtonPressed);
		Button(menu.beginPanel, "UnlockedButton", menu.UnlockedButtonPressed);
		Button(menu.beginPanel, "OptionsButton", menu.OptionsButtonClicked);
		Button(menu.beginPanel, "QuitButton", menu.QuitButtonClicked);

		menu.optionsPanel = Scenes.Hidden("OptionsPanel", canvas);
		Heading(menu.optionsPanel, "OptionsTitle", "Options", "Options", "Optionen", "オプション", "Opções", "Настройки", "Opciones");
		menu.optionsPanelDefault = Button(menu.optionsPanel, "ControlsButton", menu.ControlsButtonPressed);
		Button(menu.optionsPanel, "AudioButton", menu.AudioButtonPressed);
		Button(menu.optionsPanel, "VideoButton", menu.VideoButtonPressed);
		Button(menu.optionsPanel, "LanguageButton", menu.LanguageButtonPressed);
		Button(menu.optionsPanel, "CreditsButton", menu.CreditsButtonPressed);
		Button(menu.optionsPanel, "ResetDataButton", menu.ResetDataButtonPressed);
		Button(menu.optionsPanel, "BackButton", menu.BackButtonClicked);

		menu.controlsPanel = Scenes.Hidden("ControlsPanel", canvas);
		menu.controlsPanelDefault = Button(menu.controlsPanel, "BackButton", menu.BackButtonClicked);

		// Audio: the sliders run in dB from -80 to 0; moving one sets the mixer and saves both.
		menu.audioPanel = Scenes.Hidden("AudioPanel", canvas);
		menu.MusicSlider = Slider(menu.audioPanel, "MusicSlider", v => { menu.SetMusicLevel(v); menu.MusicValueCheck(); });
		menu.SFXSlider = Slider(menu.audioPanel, "SFXSlider", v => { menu.SetSfxLevel(v); menu.MusicValueCheck(); });
		menu.audioPanelDefault = menu.MusicSlider.gameObject;
		Button(menu.audioPanel, "BuySoundtrackButton", menu.BuySoundtrackButtonPressed);
		Button(menu.audioPanel, "BackButton", menu.BackButtonClicked);

		menu.videoPanel = Scenes.Hidden("VideoPanel", canvas);
		menu.videoPanelDefault = Button(menu.videoPanel, "FullScreenButton", menu.FullScreenButtonPressed);
		Button(menu.videoPanel, "WindowedButton", menu.WindowedButtonPressed);
		Button(menu.videoPanel, "BackButton", menu.BackButtonClicked);

		menu.languagePanel = Scenes.Hidden("LanguagePanel", canvas);
		LanguageSwitcher header = Scenes.Make("LanguageHeader", menu.languagePanel, typeof(Image), typeof(LanguageSwitcher)).GetComponent<LanguageSwitcher>();
		header.isHeader = true;
		header.sprites = Scenes.Sprites("LanguageHeader", 7);
		header.englishSize = header.otherSize = 1f;
		for (int i = 0; i < Languages.Length; i++)
		{
			int code = i + 1;
			GameObject button = Button(menu.languagePanel, Languages[i] + "Button", () => menu.SpecificLanguageClicked(code));
			if (code == 1)
			{
				menu.languagePanelDefault = button;
			}
		}
		Button(menu.languagePanel, "BackButton", menu.BackButtonClicked);

		menu.creditsPanel = Scenes.Hidden("CreditsPanel", canvas);
		LanguageSwitcher credits = Scenes.Make("CreditsText", menu.creditsPanel, typeof(Text), typeof(LanguageSwitcher)).GetComponent<LanguageSwitcher>();
		credits.GetComponent<Text>().text = "Code Steward\nArt Steward\nAudio Steward\nSpecial Thanks";
		credits.isCredits = true;
		credits.creditsFont = new Font("Credits");
		credits.altCreditsFont = new Font("AltCredits");
		menu.creditsPanelDefault = Button(menu.creditsPanel, "BackButton", menu.BackButtonClicked);

		BuildUnlockedPanel(menu, canvas);

		menu.endlessPanel = Scenes.Hidden("EndlessPanel", canvas);
		menu.endlessPanelDefault = Button(menu.endlessPanel, "OnePlayerEndlessButton", menu.OnePlayEndlessButtonClicked);
		menu.twoPlayerButtonEndless = Button(menu.endlessPanel, "TwoPlayerEndlessButton", menu.TwoPlayEndlessButtonClicked);
		DisplayEndlessWave wave = Scenes.Make("HighScore", menu.endlessPanel, typeof(Text), typeof(DisplayEndlessWave)).GetComponent<DisplayEndlessWave>();
		wave.prtFont = new Font("Portuguese");
		wave.allOtherFont = new Font("Menu");
		Button(menu.endlessPanel, "BackButton", menu.BackButtonClicked);

		menu.pausePanel = Scenes.Hidden("PausePanel", canvas);
		menu.pausePanelDefault = Button(menu.pausePanel, "ResumeButton", menu.UnPause);
		Button(menu.pausePanel, "ControlsButton", menu.ControlsButtonPressed);
		Button(menu.pausePanel, "AudioButton", menu.AudioButtonPressed);
		Button(menu.pausePanel, "VideoButton", menu.VideoButtonPressed);
		Button(menu.pausePanel, "LanguageButton", menu.LanguageButtonPressed);
		Button(menu.pausePanel, "QuitButton", menu.QuitButtonClicked);

		menu.resetDataPanel = Scenes.Hidden("ResetDataPanel", canvas);
		Button(menu.resetDataPanel, "YesButton", menu.YesButtonPressed);
		menu.resetPanelDefault = Button(menu.resetDataPanel, "NoButton", menu.BackButtonClicked);

		menu.loadingText = Scenes.Hidden("LoadingText", canvas, typeof(TextMesh));
		menu.loadingText.GetComponent<TextMesh>().text = "Loading...";
		menu.PressToContinueText = Scenes.Hidden("PressToContinue", canvas, typeof(Prompts));
		Prompts prompt = menu.PressToContinueText.GetComponent<Prompts>();
		prompt.topMesh = Scenes.Make("Top", menu.PressToContinueText, typeof(TextMesh)).GetComponent<TextMesh>();
		prompt.bottomMesh = Scenes.Make("Bottom", menu.PressToContinueText, typeof(TextMesh)).GetComponent<TextMesh>();
		prompt.blinkTime = 1f;
		prompt.keyboardMouse = new[] { "Press Space", "Appuyez sur Espace", "Leertaste drücken", "スペースを押す", "Pressione Espaço", "Нажмите пробел", "Pulsa Espacio" };
		prompt.gamePad = new[] { "Press A", "Appuyez sur A", "A drücken", "Aを押す", "Pressione A", "Нажмите A", "Pulsa A" };

		BuildNewsie(menu, canvas);
		return menu;
	}

	/// <summary>The unlocked items, one per unlockable slot, in the "Scroll View"; a click toggles an earned item.</summary>
	static void BuildUnlockedPanel(MenuLogic menu, GameObject canvas)
	{
		menu.unlockedPanel = Scenes.Hidden("UnlockedPanel", canvas, typeof(CompletionSwitcher));
		CompletionSwitcher completion = menu.unlockedPanel.GetComponent<CompletionSwitcher>();
		completion.normalUlockText = Scenes.Make("UnlockedHeader", menu.unlockedPanel);
		completion.fancyUlockText = Scenes.Hidden("UnlockedHeaderAllGears", menu.unlockedPanel);
		GameObject scroll = Scenes.Make("Scroll View", menu.unlockedPanel, typeof(ScrollRect));
		foreach (int index in Unlockables)
		{
			GameObject item = Button(scroll, "Unlock" + index, null);
			UnlockItemButtonController controller = item.AddComponent<UnlockItemButtonController>();
			item.GetComponent<Button>().onClick.AddListener(controller.UnlockItemButtonHit);
			Scenes.Set(controller, "index", index);
			Scenes.Set(controller, "disabledColor", new Color(0.3f, 0.3f, 0.3f, 1f));
			Scenes.Set(controller, "enabledColor", Color.white);
			Scenes.Set(controller, "icon", Scenes.Make("Icon", item, typeof(Image)).GetComponent<Image>());
			Scenes.Set(controller, "description", Scenes.Make("Description", item, typeof(Image)).GetComponent<Image>());
			Scenes.Set(controller, "textDescription", Scenes.Label(item, "Text", "Unlockable " + index));
			Scenes.Set(controller, "questionMarks", Scenes.Make("QuestionMarks", item, typeof(Image)).GetComponent<Image>());
			if (menu.unlockedPanelDefault == null)
			{
				menu.unlockedPanelDefault = item;
			}
		}
		Button(menu.unlockedPanel, "BackButton", menu.BackButtonClicked);
	}

	/// <summary>
	/// "Newsie": the newspaper that flies in on the overworld while a level loads. Its
	/// OnLevelWasLoaded hides it in every scene but the overworld, so it lives with the menu canvas.
	/// </summary>
	static void BuildNewsie(MenuLogic menu, GameObject canvas)
	{
		NewspaperMan newsie = Scenes.Make("Newsie", canvas, typeof(NewspaperMan)).GetComponent<NewspaperMan>();
		newsie.newsPaper = Scenes.Hidden("Newspaper", newsie.gameObject, typeof(SpriteRenderer), typeof(NewsPaperController), typeof(FlyInNewsPaper));
		newsie.flyIn = newsie.newsPaper.GetComponent<FlyInNewsPaper>();
		newsie.flyIn.countDown = 1f;
		newsie.paperController = newsie.newsPaper.GetComponent<NewsPaperController>();
		Papers(newsie.paperController, 25);
		newsie.texts = new[] { Scenes.Make("Headline", newsie.newsPaper, typeof(TextMesh)).GetComponent<TextMesh>() };
		newsie.elevatorBackground = Scenes.Hidden("ElevatorBackground", newsie.newsPaper);
		newsie.loadingText = menu.loadingText;
		newsie.pressToContinue = menu.PressToContinueText;
	}

	/// <summary>Blank newspaper sprites, count per language.</summary>
	static void Papers(NewsPaperController paper, int count)
	{
		paper.newsPapers = Scenes.Sprites("News", count);
		paper.newsPapersFRA = Scenes.Sprites("NewsFRA", count);
		paper.newsPapersGER = Scenes.Sprites("NewsGER", count);
		paper.newsPapersJPN = Scenes.Sprites("NewsJPN", count);
		paper.newsPapersPRT = Scenes.Sprites("NewsPRT", count);
		paper.newsPapersRUS = Scenes.Sprites("NewsRUS", count);
		paper.newsPapersSPA = Scenes.Sprites("NewsSPA", count);
	}

	/// <summary>
	/// The TitleScreen scene: the camera, the title manager with the title music (PlayOnReady tells
	/// it Ready when the intro ends, and the first menu comes up), and the endless-mode newspaper.
	/// </summary>
	public static void Build()
	{
		GameObject camera = Scenes.Make("Main Camera", null, typeof(Camera));

		GameObject manager = Scenes.Make("TitleManager", null, typeof(TitleScreenManager), typeof(AudioSource), typeof(PlayOnReady));
		PlayOnReady music = manager.GetComponent<PlayOnReady>();
		music.audioSource = manager.GetComponent<AudioSource>();
		music.audioSource.playOnAwake = false;
		music.introClip = new AudioClip("TitleIntro", 1.5f);
		music.loop = new AudioClip("TitleLoop", 60f);
		music.toNotify = manager;
		music.manager = manager.GetComponent<TitleScreenManager>();

		GameObject paper = Scenes.Make("NewsPaper", null, typeof(SpriteRenderer), typeof(NewsPaperController), typeof(FlyInNewsPaper));
		paper.transform.position = new Vector3(0.57f, -14.5f, 0f);
		NewsPaperController endless = paper.GetComponent<NewsPaperController>();
		endless.endless = true;
		Papers(endless, 3);
		FlyInNewsPaper flyIn = paper.GetComponent<FlyInNewsPaper>();
		flyIn.enabled = false;
		flyIn.cameraTransform = camera.transform;
		flyIn.countDown = 1f;
	}

	/// <summary>A menu button with its label: TextHighlighter swaps the label on selection, LanguageSwitcher picks its sprites by language.</summary>
	static GameObject Button(GameObject panel, string name, UnityEngine.Events.UnityAction onClick)
	{
		GameObject button = Scenes.Button(panel, name, onClick).gameObject;
		GameObject label = Scenes.Make("Label", button, typeof(Image));
		TextHighlighter highlight = button.AddComponent<TextHighlighter>();
		highlight.textLabel = label;
		LanguageSwitcher language = button.AddComponent<LanguageSwitcher>();
		language.isTextLabel = true;
		language.textLabelObject = label;
		language.sprites = Scenes.Sprites(name, 14);
		language.englishSize = language.otherSize = 1f;
		return button;
	}

	/// <summary>A slider from -80 to 0 dB, at 0, telling onChange when it moves.</summary>
	static Slider Slider(GameObject panel, string name, UnityEngine.Events.UnityAction<float> onChange)
	{
		Slider slider = Scenes.Make(name, panel, typeof(Slider)).GetComponent<Slider>();
		slider.minValue = -80f;
		slider.maxValue = 0f;
		slider.value = 0f;
		slider.onValueChanged.AddListener(onChange);
		return slider;
	}

	/// <summary>A text in the menu language: LanguageSwitcher writes the string for the chosen language.</summary>
	static void Heading(GameObject panel, string name, params string[] perLanguage)
	{
		LanguageSwitcher language = Scenes.Make(name, panel, typeof(Text), typeof(LanguageSwitcher)).GetComponent<LanguageSwitcher>();
		language.isTextSwitcher = true;
		language.strings = perLanguage;
	}
}
