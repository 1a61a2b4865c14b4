/*
 * Runs a two-sided talking-head dialog. Each line is shown by firing "appear" on one side's
 * Animator, writing that side's Text, waiting a multiple of standardWaitToStayOnScreen, then
 * firing "go". RunDialogEvent maps trigger names to coroutines, Start can launch a first-visit
 * line, and RunEndlessDialog feeds endless-mode waves in. Most text is chosen by comparing
 * LanguageEvents.current.languageIndex with each language in turn, and the tutorial coroutines
 * also read Rewired's controller lists to pick which control-icon overlay to show. State shared
 * between calls lives in this component's flags and frame counters and in counters and flags on
 * the MenuLogic found in Start.
 */
using Rewired;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

//controls the dialog system, including when your character and other characters speak 
public class TalkingHeadSystemLogic : MonoBehaviour {

	/// <summary>
	/// Each side is a pair. The Animator receives only "appear" and "go" triggers in this class,
	/// and the Text holds the words for that head. Coroutines set the Text after firing "appear",
	/// so the animation and the new text begin on the same frame.
	/// </summary>
	public Animator leftAnim;
	/// <summary>
	/// Font size, line spacing and alignment of this Text are changed by many coroutines.
	/// RunDialogEvent puts them back to 46, 0.82 and MiddleCenter before most triggers.
	/// </summary>
	public Text leftSpeach;

	/// <summary>
	/// The right head is used for the opponents' lines, for the dog's lines in Dog and for the
	/// endless-mode notes. Its Text is reset the same way as the left one.
	/// </summary>
	public Animator rightAnim;
	public Text rightSpeach;

	public Font orangeKid;
	public Font openFont;

	/// <summary>
	/// Nearly every wait in this class multiplies this value, so changing it stretches all dialog
	/// in proportion. For example, at 2 seconds a ×1.7 wait lasts 3.4 seconds and a ×0.2 gap lasts
	/// 0.4 seconds.
	/// </summary>
	public float standardWaitToStayOnScreen;    //how long the text will stay on screen after it has "typed it out"
	/// <summary>
	/// Used as the gap between two speakers. Larger multiples of it give the long pauses in Kraken
	/// (×3) and DieHard (up to ×8.5).
	/// </summary>
	public float standardWaitBetweenConversation;   //how long after a character is done speaking that the next one will start
	public float standardWaitBetweenLetters;    //longer waits give a more gradual typing, shorter waits make it faster

	/// <summary>
	/// Throw-hint overlays for the different devices. Throwing shows one member of this group at a
	/// time and turns all five off when the hint ends, whichever one was shown.
	/// </summary>
	public GameObject throwButtonSet;
	public GameObject throwMouseSet;
	public GameObject throwProSwitchButtonSet;
	public GameObject throwJoySwitchButtonSet;
	public GameObject throwBothSwitchButtonSet;

	/// <summary>
	/// Fire-hint overlays shown by Initial. Liberate also switches all five off when it interrupts
	/// Initial, so no overlay is left behind.
	/// </summary>
	public GameObject fireButtonSet;
	public GameObject fireKBMouseSet;
	public GameObject fireSwitchButtonSet;
	public GameObject fireJoySwitchButtonSet;
	public GameObject fireBothSwitchButtonSet;

	/// <summary>
	/// Liberate-hint overlays. liberateGenSwitchButtonSet serves both the joyCon-only case and the
	/// mixed case on the isNinSwitch path.
	/// </summary>
	public GameObject liberateButtonSet;
	public GameObject liberateShiftSet;
	public GameObject liberateSwitchButtonSet;
	public GameObject liberateGenSwitchButtonSet;

	/// <summary>
	/// Weapon-switching hint overlays. switchingButtonSet serves both a non-joyCon pad on the
	/// isNinSwitch path and a gamepad on other platforms.
	/// </summary>
	public GameObject switchingButtonSet;
	public GameObject switchingKeyboardMouseSet;
	public GameObject switchingGenSwitchButtonSet;
	public GameObject switchingBothSwitchButtonSet;

	/// <summary>
	/// Directing-hint overlays, activated by Directing and all switched off together after its
	/// final 3.4-unit wait.
	/// </summary>
	public GameObject directButtonSet;
	public GameObject directMouseSet;
	public GameObject directBothSwitchButtonSet;
	public GameObject directJoySwitchButtonSet;
	public GameObject directProSwitchButtonSet;

	/// <summary>
	/// When true, Update adds up frames and elapsed time. Endless turns this on and off around two
	/// measurement windows and reads the average rate as frameCount / timeCount.
	/// </summary>
	public bool trackFPS = false;
	/// <summary>
	/// Both counters are zeroed by Endless after each window is read, so each window starts from
	/// nothing.
	/// </summary>
	private int frameCount = 0;
	private float timeCount = 0;

	/// <summary>
	/// True while Initial's fire hint or Survive's line holds the left head. Liberate checks it to
	/// dismiss that hint early. Initial checks it after its wait to learn whether Liberate already
	/// took over; if so, Initial skips its own "go" and never starts Survive.
	/// </summary>
	public bool initialBusy;
	/// <summary>
	/// Selects the branch of the tutorial coroutines that sorts each Rewired joystick by its name,
	/// instead of asking Rewired for gamepad templates.
	/// </summary>
	public bool isNinSwitch;

	/// <summary>
	/// Has two effects. It enables the MenuLogic lookup in Start, and it makes RunDialogEvent
	/// refuse the "mutant" trigger, which then falls through to the unknown-trigger log.
	/// </summary>
	public bool skipMutant;
	/// <summary>
	/// Combined with menu.alreadySawKrakenLevel in Start, so the Kraken line plays only on the
	/// first visit recorded on the menu.
	/// </summary>
	public bool isKraken;

	/// <summary>
	/// Shared by the "maskConvo" and "laydown" triggers. Whichever arrives first sets it, so the
	/// other never plays while this component exists.
	/// </summary>
	public bool alreadyHadMaskConvo;

	/// <summary>
	/// Set only by the "dontsurvive" trigger. Survive reads it once, when it starts, so the flag
	/// must be set before Initial's hint finishes to suppress the line.
	/// </summary>
	private bool dontTriggerSurvive;

	/// <summary>
	/// A per-instance guard that lets GacyLiberate speak only once in scene build index 9. Being a
	/// private field, it starts false again whenever this component is created anew.
	/// </summary>
	private bool gacyAlreadyFirstLiberated;

	/// <summary>
	/// Assigned only in Start, and only when skipMutant is set. Start's kraken check and the Dog,
	/// Reminder, FinalBoss1, GacyFirst and DieHard coroutines read counters and flags through this
	/// reference, so they depend on that lookup having run.
	/// </summary>
	private MenuLogic menu;

	/// <summary>
	/// The three groups below start out inactive and are switched on during the wave-26 sequence in
	/// Endless. Right after activating this one, Endless looks up an object named "Riot Dog".
	/// </summary>
	public GameObject riotDogs;
	public GameObject slugs;
	public GameObject vultures;

	// Use this for initialization
	void Start() {
		
		// Only when this flag is set is the menu reference looked up; the kraken check below uses
		// it whenever isKraken is true.
		if (skipMutant)
		{
			// GameObject.Find matches by exact name and returns only active objects, so the menu
			// canvas must be active in the scene when Start runs.
			menu = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();
		}

		//is the level where you see a kraken for the first time
		if (isKraken && !menu.alreadySawKrakenLevel)
		{
			// The menu flag is set before the coroutine's three-gap wait. Leaving the level during
			// that wait still counts as having seen the kraken.
			menu.alreadySawKrakenLevel = true;
			StartCoroutine(Kraken());
		}

	}

	//dialog at the end of each wave of endless mode, analyses how the runner is doing and makes appropriate responses
	public void RunEndlessDialog(int wave) {

		// Every wave starts a coroutine, but only wave 26 produces any dialog; for other waves the
		// coroutine ends immediately.
		StartCoroutine(Endless(wave));

	}

	void Update()
	{
		// Elapsed time is summed frame by frame so the later average covers the whole window even
		// when frames vary in length. For example, 90 frames over 1.5 seconds gives 60 frames per
		// second.
		if (trackFPS) { 
		frameCount++;
		timeCount += Time.deltaTime;
		}
	}

	//figures out which dialog to run when a specified trigger in used
	public void RunDialogEvent(string triggerName) {

		// The layout reset is skipped for "dontsurvive" because that trigger only records a flag
		// and shows nothing. Resetting here would change the font and alignment of whatever line
		// is already on screen.
		if (triggerName != "dontsurvive")
		{
			// Undoes the changes earlier coroutines leave behind: Japanese and Russian lines
			// shrink text to 36 with spacing 1, and tutorial hints switch to UpperCenter or
			// UpperLeft. Coroutines started elsewhere (Survive, Kraken, Endless) do not pass
			// through here and set or inherit layout on their own.
			rightSpeach.fontSize = 46;
			rightSpeach.lineSpacing = 0.82f;
			rightSpeach.alignment = TextAnchor.MiddleCenter;

			leftSpeach.fontSize = 46;
			leftSpeach.lineSpacing = 0.82f;
			leftSpeach.alignment = TextAnchor.MiddleCenter;
		}

		// Names are compared exactly and case-sensitively, top to bottom. Mixed-case names such as
		// "GuaiHairAsk" and "Dog" must be spelled exactly, or the call ends in the unknown-trigger
		// log with no dialog.
		if (triggerName == "initial")
		{
			StartCoroutine(Initial());
		}
		else if (triggerName == "dontsurvive")
		{
			// The only branch handled without a coroutine, since it just records a flag for
			// Survive to read later.
			DontSurvive();
		}
		else if (triggerName == "throwing")
		{
			StartCoroutine(Throwing());
		}
		else if (triggerName == "liberate")
		{
			StartCoroutine(Liberate());
		}
		else if (triggerName == "switching")
		{
			StartCoroutine(Switching());
		}
		else if (triggerName == "reminder")
		{
			StartCoroutine(Reminder());
		}
		else if (triggerName == "directing")
		{
			StartCoroutine(Directing());
		}
		else if (triggerName == "gacyFirst")
		{
			StartCoroutine(GacyFirst());
		}
		else if (triggerName == "gacyLiberate")
		{
			StartCoroutine(GacyLiberate());
		}
		else if (triggerName == "gacySurprise")
		{
			StartCoroutine(GacySurprise());
		}
		else if (triggerName == "gacyHeli")
		{
			StartCoroutine(GacyHeli());
		}
		else if (triggerName == "lastStand")
		{
			StartCoroutine(LastStand());
		}
		else if (triggerName == "stopResisting")
		{
			// Starts the line even when only a few followers remain; StopResisting itself checks
			// the follower count.
			StartCoroutine(StopResisting());
			
		}
		else if (triggerName == "bortles")
		{
			StartCoroutine(Bortles());
		}
		else if (triggerName == "maskConvo")
		{
			// The flag is set here, when the trigger is received, not when the line is shown. A
			// later "laydown" trigger is therefore blocked even though MaskConvo waits before
			// speaking.
			if (!alreadyHadMaskConvo)
			{
				alreadyHadMaskConvo = true;

				StartCoroutine(MaskConvo());
			}
		}
		else if (triggerName == "laydown")
		{
			// Uses the same flag as "maskConvo", so at most one of the two conversations runs per
			// component. LayDown can consume the flag even when it then shows nothing for
			// non-English languages.
			if (!alreadyHadMaskConvo)
			{
				alreadyHadMaskConvo = true;
				
				StartCoroutine(LayDown());
			}
		}
		else if (triggerName == "mutantRun")
		{
			StartCoroutine(MutantRun());
		}
		else if (triggerName == "firstBoss")
		{
			StartCoroutine(FirstBoss());
		}
		else if (triggerName == "finalBoss1")
		{
			StartCoroutine(FinalBoss1());
		}
		else if (triggerName == "finalBoss2")
		{
			StartCoroutine(FinalBoss2());
		}
		else if (triggerName == "finalBoss3")
		{
			StartCoroutine(FinalBoss3());
		}
		else if (triggerName == "finalBoss4")
		{
			StartCoroutine(FinalBoss4());
		}
		else if (triggerName == "finalBoss5")
		{
			StartCoroutine(FinalBoss5());
		}
		else if (triggerName == "finalBoss6")
		{
			StartCoroutine(FinalBoss6());
		}
		else if (triggerName == "GuaiHairAsk")
		{
			StartCoroutine(GuaiHairAsk());
		}
		else if (triggerName == "Dog")
		{
			StartCoroutine(Dog());
		}
		else if (triggerName == "dieHard")
		{
			StartCoroutine(DieHard());
		}
		else if (triggerName == "seized")
		{
			StartCoroutine(Seized());
		}
		else if (triggerName == "mutant" && !skipMutant)
		{
			// With skipMutant true, the condition fails and "mutant" falls to the final else,
			// where it is logged as unknown.
			StartCoroutine(Mutant());
		}
		else
		{
			// Unknown names are only logged. The layout reset above has already been applied by
			// this point, and no coroutine is started.
			Debug.Log("unknown trigger name: " + triggerName);
		}
	}

	/// <summary>
	/// The whole wave-26 sequence plays on the right head, except for one line on the left during
	/// the dogs. Its body sits inside a single if, so any other wave yields nothing.
	/// </summary>
	IEnumerator Endless(int wave) {

		// Moves the wave that triggers the sequence. At 0 it runs at wave 26; at 3 it would run at
		// wave 23.
		int testingMod = 0;

		if (wave == 26 - testingMod)
		{

			// This value is sent to each Player now, and its reciprocal is sent at the end of the
			// sequence. With 4 the two values are 4 and 0.25.
			float beefAmount = 4f;

			// Followers are counted over both tags before any line plays. The later message then
			// reports how many were lost while the notes were shown.
			int followersAtStart = GameObject.FindGameObjectsWithTag("follower1").Length + GameObject.FindGameObjectsWithTag("follower2").Length;

			// The array is captured once and reused for the closing message. Players that appear
			// later in the sequence never receive that message.
			GameObject[] players = GameObject.FindGameObjectsWithTag("Player");

			foreach (GameObject player in players)
			{
				// SendMessage with no options requires a receiver, so a Player without a
				// BeefUpHealth method makes Unity log an error. The closing call passes
				// DontRequireReceiver instead.
				player.SendMessage("BeefUpHealth", beefAmount);
			}


			// The right head is reset here because this coroutine is started by RunEndlessDialog,
			// not through RunDialogEvent's reset.
			rightSpeach.fontSize = 46;
			rightSpeach.lineSpacing = 0.82f;
			rightSpeach.alignment = TextAnchor.MiddleCenter;

			rightAnim.SetTrigger("appear");
			rightSpeach.text = "A note from the developers: This is about as far as we thoroughly tested.";
			// Each note pairs a stay wait with a short gap after "go". With
			// standardWaitToStayOnScreen at 2 seconds, this note stays 4.6 seconds and the gap
			// lasts 0.4 seconds.
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.3f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);

			rightAnim.SetTrigger("appear");
			rightSpeach.text = "So, sorry for all the bugs you'll inevitably encounter after this point.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .4f);

			rightAnim.SetTrigger("appear");
			rightSpeach.text = "And while we are apologizing for stuff, sorry to any non-English speakers playing right now.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.3f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			rightAnim.SetTrigger("appear");
			// Only this note is localized; the others are English for every language. If the index
			// matches none of the seven branches, the head reappears still holding the previous
			// note's text.
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "We added these notes after the game was already translated.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = "Nous avons ajouté ces notes après avoir traduit le jeu. \nPardon.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Wir haben diese Notizen nach der Übersetzung des Spiels hinzugefügt. \nEs tut uns leid.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				// Japanese and Russian shrink the text for this single note. The defaults are
				// restored further down before the next note appears.
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "ゲームを翻訳した後にこれらのメモを追加しました。 ごめんなさい。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Adicionamos essas notas após a tradução do jogo. Desculpe.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Мы добавили эти заметки после перевода игры. Сожалею.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "Agregamos estas notas después de traducir el juego. Lo siento.";
			}
			
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.2f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1f);


			// Brings the right Text back to 46 and 0.82 after the possible shrink above. Without
			// this, every following note would inherit the smaller Japanese or Russian layout.
			rightSpeach.fontSize = 46;
			rightSpeach.lineSpacing = 0.82f;

			rightAnim.SetTrigger("appear");
			rightSpeach.text = "And sorry for all the obscure old memes.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.7f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);

			rightAnim.SetTrigger("appear");
			rightSpeach.text = "Making fun of that Kendall Jenner Pepsi commercial was hilarious two years ago when we put that unlock in the game, but who remembers it now?";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.3f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .17f);

			rightAnim.SetTrigger("appear");
			rightSpeach.text = "And Cheeki Breeki is like a decade old.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.6f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);

			rightAnim.SetTrigger("appear");
			rightSpeach.text = "You, the player, deserve fresher memes than what we have provided, and for that we are deeply sorry.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.1f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.5f);



			rightAnim.SetTrigger("appear");
			rightSpeach.text = "Also, sorry for distracting you from your game with all these pop-ups.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);



			// Recounted after the apology notes have played, so comparing with followersAtStart
			// measures losses during the sequence itself.
			int followersNow = GameObject.FindGameObjectsWithTag("follower1").Length + GameObject.FindGameObjectsWithTag("follower2").Length;

			rightAnim.SetTrigger("appear");
			// The order of the checks matters. Zero followers wins even if many were lost. From 10
			// at start: 7 now gives a difference of 3 and the second message reports 3; 9 now
			// gives 1, which falls to the third message, as does a gain.
			if (followersNow == 0)
			{
				rightSpeach.text = "We can't help but think we had something to do with the fact all your fellow workers are gone.";
			}
			else if (followersAtStart - followersNow > 1)
			{
				rightSpeach.text = "You've lost at least " + (followersAtStart - followersNow) + " workers since these pop-ups started, and we can't help but think we had something to do with that.\u00A0";
			}
			else
			{
				rightSpeach.text = "Maybe you are just ignoring the pop-ups, because you are still doing amazingly well.";
			}

			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.3f);
			rightAnim.SetTrigger("go");
			// A gap of 14.2 stay units follows, the longest pause in the sequence, before the next
			// note appears.
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 14.2f);


			rightAnim.SetTrigger("appear");
			rightSpeach.text = "We are flattered that you've stuck with our game this long, but at this point we are confused both about why and how you've gotten this far.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2f);
			// The first frame-rate window opens after this note's stay. It covers the following
			// gap and the next note's stay, 1.7 + 2.3 = 4.0 stay units, before any riot dog is
			// active.
			trackFPS = true;
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.7f);


			rightAnim.SetTrigger("appear");
			rightSpeach.text = "Either you are better than we are at our own game, or the game is glitching out in some way.\nKnowing this game, we are guessing it's a glitch.\u00A0";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.3f);

			trackFPS = false;
			// 1 / (timeCount / frameCount) equals frameCount / timeCount, the mean frames per
			// second. For example, 240 frames over 4 seconds gives 60. The counters are then
			// zeroed so the second window starts fresh.
			float storedFrameRate = 1 / (timeCount / frameCount);
			Debug.Log("Stored frame rate " + storedFrameRate);
			timeCount = 0;
			frameCount = 0;

			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1f);

			rightAnim.SetTrigger("appear");
			rightSpeach.text = "Since the game is glitching anyway, here's 30 to 50 Riot Dogs.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.12f);
			// The second window opens just before the dogs are activated. It spans 0.1 + 0.7 + 0.1
			// + 0.4 + 0.32 + 0.6 = 2.22 stay units of their presence.
			trackFPS = true;
			// Must come before the Find below, because GameObject.Find skips inactive objects and
			// would not see a dog inside an inactive group.
			riotDogs.SetActive(true);
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .1f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .7f);

			// Find returns the first active object with this exact name, or null if none exists.
			// All the Bark messages below go to this single object.
			GameObject dog = GameObject.Find("Riot Dog");

			leftAnim.SetTrigger("appear");
			leftSpeach.text = "Yippee-Ki-Yay, αδέρφια!";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .1f);
			// The barks are spaced by fractions of the stay time while the left head shows its
			// line, so they overlap the speech rather than follow it.
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .4f);

			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .32f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .6f);
			leftAnim.SetTrigger("go");

			trackFPS = false;
			float dogFrameRate = 1 / (timeCount / frameCount);
			Debug.Log("Stored frame rate " + dogFrameRate);
			timeCount = 0;
			frameCount = 0;

			// The drop note appears only when the dog window averaged more than 20 frames per
			// second below the first window. Rates of 60 then 35 give 25 and show it; 60 then 45
			// give 15 and go straight to the next wait.
			if (storedFrameRate - dogFrameRate > 20)
			{

				yield return new WaitForSeconds(standardWaitToStayOnScreen * .6f);

				rightAnim.SetTrigger("appear");
				// ToString("F1") formats with one decimal place, so 59.87 becomes "59.9" and 35.04
				// becomes "35.0".
				rightSpeach.text = "If you were curious, these Loukánika have already dropped the frame rate from " + storedFrameRate.ToString("F1") + " to " + dogFrameRate.ToString("F1");
				yield return new WaitForSeconds(standardWaitToStayOnScreen * 2f);
				rightAnim.SetTrigger("go");

			}

			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2f);

			rightAnim.SetTrigger("appear");
			rightSpeach.text = "Let's make this a full-blown director's commentary, and talk about what was cut from the game.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);

			rightAnim.SetTrigger("appear");
			rightSpeach.text = "There were enemies that just never worked or felt right, like a bespoke mech miniboss in the rich area, and mutant slug babies that would emerge from the Dockyard mutants.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			rightAnim.SetTrigger("appear");
			rightSpeach.text = "Let's see those slugs!";
			// The slug group is activated while its note is still on screen, so the slugs appear
			// alongside the text.
			slugs.SetActive(true);
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.9f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			rightAnim.SetTrigger("appear");
			rightSpeach.text = "Our sound engineer loved those slug babies, but players somehow didn't.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.7f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .9f);
			rightAnim.SetTrigger("appear");
			rightSpeach.text = "As we write this (end of January 2020) protesters in Chile have faced brutality for months.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.8f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			rightAnim.SetTrigger("appear");
			rightSpeach.text = "We rejected some ideas for references\u00A0to those protests\u00A0(like a saxophone bard) because we didn't want to make light of the protesters being killed there.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.8f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			rightAnim.SetTrigger("appear");
			rightSpeach.text = "We considered putting in laser\u00A0pointers, which are being used in Chile and in other protests, but they never worked right in game.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.8f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			rightAnim.SetTrigger("appear");
			rightSpeach.text = "Riot dog's red bandanna is a reference\u00A0to Negro Matapacos, a dog who participated in earlier Chilean protests, but we didn't include anything from the current uprising.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.8f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			rightAnim.SetTrigger("appear");
			rightSpeach.text = "We also toyed with referencing\u00A0the other big world news item right now, this coronavirus outbreak.\n\nBTW, hello from the past. How'd we all turn out?";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.8f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			rightAnim.SetTrigger("appear");
			rightSpeach.text = "No matter how far this virus spreads, we can predict\u00A0one thing: Here in the US, a person's wealth will continue to determine their health outcomes to a huge extent.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.8f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			rightAnim.SetTrigger("appear");
			rightSpeach.text = "There is absolutely no excuse for keeping an inefficient private system that wastes\u00A0both money and human life, and an outbreak just highlights that fact.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.8f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .4f);
			rightAnim.SetTrigger("appear");
			rightSpeach.text = "One more thing we decided to leave out is a variant of the helicopter, with Metal Slug (big inspiration for us generally) style bombs, because it made the frame rate drop dramatically.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.7f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			rightAnim.SetTrigger("appear");
			rightSpeach.text = "Here's the deal—endless mode doesn't have an end, but we can't keep writing these notes forever.\n\nWell, we could, but we don't want to.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.2f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);


			rightAnim.SetTrigger("appear");
			rightSpeach.text = "So we are sending a couple of those frame rate killer helicopters to you now.";
			// Activated together with its note. The remaining notes play while the vultures are
			// active, and the sequence does not switch them off again.
			vultures.SetActive(true);
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.7f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);

			rightAnim.SetTrigger("appear");
			rightSpeach.text = "They will make the game even more unplayable, so hopefully you'll quit and go do something awesome, like taking a nap, reading a book, or doing something kind for someone else.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.6f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);

			rightAnim.SetTrigger("appear");
			rightSpeach.text = "In meantime, we just want to say that violent revolution is only inevitable when peaceful revolution is impossible.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.2f);
			rightAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			rightAnim.SetTrigger("appear");
			rightSpeach.text = "So if you live in a free democracy, let's find candidates who aren't beholden to wealthy special interests, and support their campaigns.";


			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.2f);
			rightAnim.SetTrigger("go");

			//end-of-game special thanks
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			rightAnim.SetTrigger("appear");
			// The final note begins with a newline and pads its sign-off with non-breaking spaces,
			// which keeps those words together when the Text wraps.
			rightSpeach.text = "\nThank you so much for playing Tonight We Riot!!!\n\n\nIn solidarity,\u00A0 \u00A0 \u00A0 \u00A0 \u00A0 \u00A0 \u00A0 \u00A0 \u00A0 \u00A0 \nTelroVik";

			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.4f);
			rightAnim.SetTrigger("go");



			// Sends 1 / beefAmount (0.25 for 4) to the players captured at the start.
			// DontRequireReceiver keeps Unity from logging an error for objects without the
			// method.
			foreach (GameObject player in players)
			{
				player.SendMessage("BeefUpHealth", 1f/beefAmount, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	//clears the right speaker, used when levels use the dialogTrigger to hide an ongoing conversation
	public void RightClear() {

		// Fires only the "go" trigger. A coroutine that is still running is not stopped and will
		// keep setting text and firing its own triggers afterwards.
		rightAnim.SetTrigger("go");

	}

	//wipes both sides clear, triggered by the dialogTrigger shared with cutscenes
	public void NoTalking() {

		// Hides both heads the same way as RightClear. Running coroutines continue, so a later
		// "appear" from one of them can bring a head back.
		rightAnim.SetTrigger("go");
		leftAnim.SetTrigger("go");

	}

	/// <summary>
	/// Plays a random riot-dog exchange. The dog barks twice, then there is an optional left
	/// greeting, a weighted pick of one right-head line with barks, and an optional left reply.
	/// menu.alreadyTalkedToDog makes the first full encounter predictable.
	/// </summary>
	IEnumerator Dog() {

		// Finds the first active object with this name, which every Bark below targets. The group
		// holding it must already be active when the trigger fires.
		GameObject dog = GameObject.Find("Riot Dog");
		dog.SendMessage("Bark");
		yield return new WaitForSeconds(standardWaitToStayOnScreen * .4f);
		dog.SendMessage("Bark");

		// Random.Range with int arguments excludes the maximum, so this draws 0–99. Once the dog
		// has talked before, the greeting is skipped 60% of the time; before that the greeting
		// always shows.
		if (UnityEngine.Random.Range(0, 100) < 60 && menu.alreadyTalkedToDog) {

		}
		else
		{
			leftAnim.SetTrigger("appear");
			// An even split between the two greetings, each localized for seven languages.
			if (UnityEngine.Random.Range(0, 100) < 50)
			{
				if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
					leftSpeach.text = "Loukanikos! \nWe all missed you, buddy.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
					leftSpeach.text = "Loukanikos! Tu nous as manqué, mon vieux.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
					leftSpeach.text = "Loukanikos! Wir haben dich alle vermisst, Kumpel.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
					// Japanese and Russian shrink the left Text for this greeting. The size stays
					// until the next RunDialogEvent reset or an explicit change.
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "ルカニコス！\n我々は君の帰りをずっと待っていたんだ、\n相棒！";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
					leftSpeach.text = "Loukanikos! Nós todos sentimos sua falta, parceiro.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "Луканикос! \nМы все скучали по тебе, дружище.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
					leftSpeach.text = "Loukanikos! Tu nous as manqué, mon vieux.";
				}
				
			}
			else
			{
				if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
					leftSpeach.text = "Look! \nIt's Loukanikos!!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
					leftSpeach.text = "Regardez! C'est Loukanikos!!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
					leftSpeach.text = "Schau! Es ist Loukanikos!!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "見てください！\nルカニコスです！！";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
					leftSpeach.text = "Veja! É o Loukanikos!!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "Смотри! \nЭто Луканикос!!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
					leftSpeach.text = "¡Mira! ¡Es Loukanikos!!";
				}
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.2f);
			leftAnim.SetTrigger("go");

			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
		}

		// dice is 0–999, and each branch below takes the range from the previous bound up to its
		// own. That gives 200–349 (15%), 350–399, 400–449, 450–499 and 500–549 (5% each), 550–574
		// (2.5%), 575–699 (12.5%), 700–715, 716–731, 732–809, 810–899 and 900–999.
		int dice = UnityEngine.Random.Range(0, 1000);

		// One time in five, the dog barks once more and the coroutine ends. Both the right line
		// and the left reply are skipped.
		if (dice < 200)
		{
			dog.SendMessage("Bark");
			yield break;
		}

		// Before the first talk, dice is forced to 850, which lands in the 810–899 branch. That
		// branch sets alreadyTalkedToDog, so the first spoken line is always the same. The
		// branches guarded by alreadyTalkedToDog are taken only once the flag is already true.
		if (!menu.alreadyTalkedToDog)
		{
			dice = 850;
		}

		// The right layout is set again just before the line appears, since the greeting above
		// spent up to 1.5 stay units during which other coroutines could change it. Alignment is
		// left as it is.
		rightSpeach.lineSpacing = .82f;
		rightSpeach.fontSize = 46;
		rightAnim.SetTrigger("appear");
		// The branches that set alreadyTalkedToDog are 0–349, 450–499, 500–549, 550–574, 810–899
		// and 900–999. The 350–449 and 575–809 lines leave the flag unchanged.
		if (dice < 350)
		{
			rightSpeach.text = "Ο σύγχρονος καπιταλισμός είναι θανάσιμη απειλή για τον πλανήτη";
			menu.alreadyTalkedToDog = true;
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
		}
		else if (dice < 400)
		{
			rightSpeach.text = "όλος ο κόσμος κοιτάει!!";
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);

		}
		else if (dice < 450)
		{
			rightSpeach.text = "Υπάρχουν αξίες πάνω από τους νόυους!!";
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .4f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);

		}
		else if (dice < 500)
		{
			// For Japanese, this branch and the final else both show a different wording of the
			// line's second sentence. Every other language gets the same text.
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.text = "Ας τρέμουν οι κυρίαρχες τάξεις. \nΕιδικά καπιταλιστής Τανούκι.";
			} else {
				rightSpeach.text = "Ας τρέμουν οι κυρίαρχες τάξεις. \nΕιδικά ρακούν καπιταλιστές.";
			}
			menu.alreadyTalkedToDog = true;
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");

		}
		else if (dice < 550)
		{
			rightSpeach.text = "Δεν έχουμε τίποτα να χάσουμε, παρά μόνο τα λουριά μας.\n\n Έχουμε να κερδίσουμε έναν ολόκληρο κόσμο.";
			menu.alreadyTalkedToDog = true;
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			dog.SendMessage("Bark");



		}
		else if (dice < 575)
		{
			rightSpeach.text = "Οι προλετάριοι δεν έχουν να χάσουν σ' αυτήν τίποτε άλλο, εκτός από τις αλυσίδες τους. Έχουν να κερδίσουν έναν κόσμο ολόκληρο.";
			menu.alreadyTalkedToDog = true;
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");

		}
		else if (dice < 700)
		{
			rightSpeach.text = "Γεύσεις όπως λουκάνικο χοιρινού κρέατος. Γευστικός!";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			dog.SendMessage("Bark");
		}
		else if (dice < 716 && menu.alreadyTalkedToDog)
		{
			rightSpeach.text = "Θέλω να γίνω ειλικρινής, οι νεοφιλελεύθεροι κάνουν μερικά καλά σημεία.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			dog.SendMessage("Bark");
		}
		else if (dice < 732 && menu.alreadyTalkedToDog)
		{
			rightSpeach.text = "Το ξανασκέφτηκ, ίσως τελικά θα έπρεπε να διαβάσω τον Πλούτο των Εθνών.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			dog.SendMessage("Bark");
		}
		else if (dice < 810 && menu.alreadyTalkedToDog)
		{
			rightSpeach.text = "Σε αυτό το σημείο θα συμβιβαζόμουν με καθολικό βασικό εισόδημα και ισχυρό φόρο άνθρακα. Επιπλέον, ασφαλώς, ελευθερία έκφρασης και δημοκρατία.";
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .18f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");

		}

		else if (dice < 900)
		{
			rightSpeach.text = "Δεν έχουμε τίποτα να χάσουμε, παρά μόνο τα λουριά μας.\n\n Έχουμε να κερδίσουμε έναν ολόκληρο κόσμο.";
			menu.alreadyTalkedToDog = true;
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
			dog.SendMessage("Bark");



		}
		else
		{
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.text = "Ας τρέμουν οι κυρίαρχες τάξεις. \nΕιδικά καπιταλιστής Τανούκι.";
			} else {
				rightSpeach.text = "Ας τρέμουν οι κυρίαρχες τάξεις. \nΕιδικά ρακούν καπιταλιστές.";
			}
			menu.alreadyTalkedToDog = true;
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);
			dog.SendMessage("Bark");
		}


		// The right head is dismissed only after the chosen branch's barks and waits finish, so
		// how long the line stays varies from about 0.5 to 1.3 stay units.
		rightAnim.SetTrigger("go");
		yield return new WaitForSeconds(standardWaitToStayOnScreen * .3f);

		// A draw below 85 out of 0–499 skips the left reply, which happens 17% of the time.
		// Otherwise the first reply is picked 30% of the time and the second 70%.
		if (UnityEngine.Random.Range(0, 500) < 85)
		{
		}
		else
		{
			leftAnim.SetTrigger("appear");
			if (UnityEngine.Random.Range(0, 100) < 30)
			{
				if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
					leftSpeach.text = "Thanks for the assist, comrade Louk!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
					leftSpeach.text = "Merci pour ton aide, camarade Louk!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
					leftSpeach.text = "Danke für die Hilfe, Genosse Louk!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "支援に感謝します、\n同志ルーク！";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
					leftSpeach.text = "Obrigado pela ajuda, camarada Louk!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "Спасибо за помощь, товарищ Лук!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
					leftSpeach.text = "¡Gracias por la ayuda, camarada Louk!";
				}
			}
			else
			{
				if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
					leftSpeach.text = "That's right! \nGive 'em hell, Louk!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
					leftSpeach.text = "C'est ça! Montre-leur de quoi tu es capable, Louk!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
					leftSpeach.text = "So ist es! Zeig's ihnen, Louk!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "そうだ！\n奴らをぶちのめせ、ルーク！";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
					leftSpeach.text = "Isso mesmo! Acabe com eles, Louk!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "Вот так! Задай им жару, Лук!";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
					leftSpeach.text = "¡Así es! ¡Mándalos al infierno, Louk!";
				}
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .7f);
			leftAnim.SetTrigger("go");
		}

	}
	//dialog when mutants spawn
	IEnumerator Mutant() {

		// The growl follows the spawn after 0.4 stay units and stays 0.9 units. The text is not
		// localized because it is the same for every language.
		yield return new WaitForSeconds(standardWaitToStayOnScreen * .4f);

		rightAnim.SetTrigger("appear");
		rightSpeach.text = "Grr... Argh...";
		yield return new WaitForSeconds(standardWaitToStayOnScreen * .9f);
		rightAnim.SetTrigger("go");

	}

	//dialog when you encounter the seize mean triggering new level
	IEnumerator Seized(){
		// Waits 0.9 stay units before the left head speaks, then keeps the line up for 1.8 units.
		yield return new WaitForSeconds(standardWaitToStayOnScreen * .9f);
		leftAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			leftSpeach.text = "That's a nice means of production you got there.\nBe a shame if someone... \nseized it.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			leftSpeach.text = "C'est un bel outil de production que tu as là. Ce serait dommage que quelqu'un… \ns'en empare.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			leftSpeach.text = "Das ist ein schönes Produktionsmittel, das du da hast. Wäre schade, wenn jemand... \nes beschlagnahmen würde.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "それはあなたが\n成功する良い生産手段\nである。\n誰かがそれを独り占めするなら残念だ";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			leftSpeach.text = "Esse é um bom meio de produção que você tem aí. Seria uma vergonha se alguém... \npegasse.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "Хорошие средства производства вы получили. \nЖаль, если кто-то их ... \nзахватит.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			leftSpeach.text = "Ese es un buen medio de producción que tienes. \nSería una lástima si alguien… \nse apoderara de él.";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.8f);
		leftAnim.SetTrigger("go");
	}


	//dialog at the ending of each level that advances late game plot, this bit when it looks like you will be rescued
	IEnumerator GuaiHairAsk() {

		// The left head speaks first, with no initial delay. The right head's reply follows after
		// one conversation gap.
		leftAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			leftSpeach.text = "GuaiHair our old friend!! Whippleton is hiding behind his goons, machines, and towers. Can you help us?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			leftSpeach.text = "Notre bon vieux Gwaihir!! Whippleton se planque derrière ses hommes de main, ses machines et ses tours. \nPeux-tu nous aider?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			leftSpeach.text = "GuaiHair unser alter Freund!! Whippleton versteckt sich hinter seinen Schlägern, Maschinen und Türmen. Kannst du uns helfen?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "グワイヒア、我々の旧友よ!!\u3000\nホイップルトンは、\nやつの犯罪組織、幹部連中とともに塔の奥に隠れている。手伝ってくれるか？";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			leftSpeach.text = "GuaiHair nosso velho amigo!! Whippleton está escondido atrás de seus capangas, máquinas e torres. Você pode ajudar a gente?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "Гваигир наш старый друг!! Уипплтон прячется за своими жлобами, машинами и башнями. \nТы можешь нам помочь?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			leftSpeach.text = "¡GuaiHair, nuestro viejo amigo! Whippleton se esconde detrás de sus matones, máquinas y torres. \n¿Puedes ayudarnos?";
		}

		yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.7f);
		leftAnim.SetTrigger("go");
		yield return new WaitForSeconds(standardWaitBetweenConversation);
		rightAnim.SetTrigger("appear");
		// The right head appears empty and then fills with one to four dots. These waits are fixed
		// seconds, not scaled by standardWaitToStayOnScreen: 0.8 + 0.4 + 0.4 + 0.4 + 1.0 = 3.0
		// seconds from appear to go.
		rightSpeach.text = string.Empty;
		yield return new WaitForSeconds(.8f);
		rightSpeach.text = ".";
		yield return new WaitForSeconds(.4f);
		rightSpeach.text = ". .";
		yield return new WaitForSeconds(.4f);
		rightSpeach.text = ". . .";
		yield return new WaitForSeconds(.4f);
		rightSpeach.text = ". . . .";
		yield return new WaitForSeconds(1f);
		rightAnim.SetTrigger("go");

	} 

	IEnumerator LayDown() {

		// Only English shows anything. For every other language the coroutine ends without a line,
		// although RunDialogEvent has already used up alreadyHadMaskConvo.
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			rightAnim.SetTrigger("appear");
			// Draws 0–99, so the first line is picked 20% of the time and the second 80%.
			if (UnityEngine.Random.Range(0, 100) < 20)
			{
				rightSpeach.text = "All right, boys. \nI'm ready to lay down my life to keep the market strong! \n\nWho's with me?!\u00A0";
			}
			else
			{
				rightSpeach.text = "So much for the \"tolerant left,\" huh boys.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.4f);
			rightAnim.SetTrigger("go");
		}

	} 

	IEnumerator MaskConvo() {

		// Waits one full stay unit before the question. The reply comes one conversation gap after
		// the question's "go".
		yield return new WaitForSeconds(standardWaitToStayOnScreen);
		rightAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			rightSpeach.text = "Gas masks are for the wealthy. How did you afford those?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			rightSpeach.text = "Les masques à gaz sont destinés aux riches. Comment avez-vous pu vous les permettre?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			rightSpeach.text = "Gasmasken sind für wohlhabende Leute. Wie haben Sie sich die leisten können?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "ガスマスクは裕福な人向けです。 どのようにそれらを買う余裕がありましたか？";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			rightSpeach.text = "Máscaras de gás são para pessoas ricas. Como você conseguiu isso?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "Противогазы для состоятельных людей. Как ты себе это позволил?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			rightSpeach.text = "Las máscaras de gas son para personas ricas. ¿Cómo conseguiste esos?";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.4f);
		rightAnim.SetTrigger("go");
		yield return new WaitForSeconds(standardWaitBetweenConversation);

		leftAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			leftSpeach.text = "3D printer";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			leftSpeach.text = "Imprimante 3D";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			leftSpeach.text = "3D-Druck";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "3Dプリンター";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			leftSpeach.text = "Impressoras 3D";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "3D-принтер";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			leftSpeach.text = "Impresoras 3D";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * .9f);
		leftAnim.SetTrigger("go");

	} 

	//dialog during the levels's final boss battles
	IEnumerator FinalBoss1() {

		// Incremented on every call, before any branch, so the first call sees 1. The count lives
		// on MenuLogic and therefore carries across retries.
		menu.timesTalkedToChet++;

		// For English with levelStates[24] == 0, the full exchange plays only on calls 1 and 2.
		// Calls 3 and 4 show nothing, calls 5 and 6 show a hint, and calls from 7 on show nothing.
		// Any other language, or a nonzero levelStates[24], always gets the full exchange.
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English && menu.timesTalkedToChet > 2 && menu.levelStates[24] == 0)
		{
			// | is the non-short-circuit boolean OR. Both comparisons are evaluated, with the same
			// result as ||.
			if (menu.timesTalkedToChet == 5 | menu.timesTalkedToChet == 6)
			{
				yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.8f);
				leftAnim.SetTrigger("appear");
				leftSpeach.text = "It looks like those hands could be vulnerable to fire.";

				yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.2f);
				leftAnim.SetTrigger("go");
			}
		}
		else
		{

		// The full exchange waits one stay unit, shows the right line for 1.2 units, pauses one
		// conversation gap, then shows the left answer for 0.9 units.
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 1f);


		rightAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			rightSpeach.text = "I worked hard to inherit this empire. What did you ever build?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			rightSpeach.text = "J'ai travaillé dur pour hériter de ce royaume. Et toi, qu'as-tu fait?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			rightSpeach.text = "Ich habe hart gearbeitet, um dieses Imperium zu erben. Was habt Ihr jemals aufgebaut?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "私はこの帝国を相続するために一生懸命働いたのだ。お前たちが何を作ったのだ？";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			rightSpeach.text = "Eu trabalhei duro para herdar esse império. O que você já construiu?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "Я много работал, чтобы унаследовать эту империю. \nЧто вы когда - либо создали?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			rightSpeach.text = "Trabajé duro para heredar este imperio. ¿Qué has construido tú?";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.2f);
		rightAnim.SetTrigger("go");
		yield return new WaitForSeconds(standardWaitBetweenConversation);

		leftAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			leftSpeach.text = "Everything!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			leftSpeach.text = "Tout!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			leftSpeach.text = "Alles!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "すべてだ！";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			leftSpeach.text = "Tudo!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "Все!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			leftSpeach.text = "¡Todo!";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * .9f);
		leftAnim.SetTrigger("go");

		}

	} 

	//dialog during the levels's final boss battles
	IEnumerator FinalBoss2() {

		// Waits 1.1 stay units before speaking and keeps the line up for 0.7 units.
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.1f);

		rightAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			rightSpeach.text = "Fools! Who will create jobs without me?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			rightSpeach.text = "Imbéciles! Qui créera du travail sans moi?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			rightSpeach.text = "Dummköpfe! Wer wird ohne mich Arbeitsplätze schaffen?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "愚か者め！誰が私なしで仕事を作ったのだ？";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			rightSpeach.text = "Tolos! Quem criará empregos sem mim?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "Дураки! Кто будет создавать рабочие места без меня?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			rightSpeach.text = "¡Tonto! ¿Quién creará empleos sin mí?";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * .7f);
		rightAnim.SetTrigger("go");

	} 

	//dialog during the levels's final boss battles
	IEnumerator FinalBoss3() {

		// FinalBoss3 through FinalBoss6 speak immediately when triggered, unlike FinalBoss1 and
		// FinalBoss2, which wait first.
		rightAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			rightSpeach.text = "Face me without all your weapons, and I'll teach you to stay in your place.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			rightSpeach.text = "Tenez-vous face à moi sans vos armes, et je vous apprendrai à rester à votre place.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			rightSpeach.text = "Stellt euch mir ohne eure Waffen, und ich werde euch beibringen, auf eurem Platz zu bleiben.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "すべての武器を捨て私に向き合うのだ。\nお前たちの場所にとどまろうとするなら承知しないぞ。";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			rightSpeach.text = "Enfrente-me sem todas as suas armas, e eu o ensinarei a ficar no seu lugar.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "Сразитесь со мной без всего вашего оружия и явы узнаете своё место.";	
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			rightSpeach.text = "Enfréntame sin todas tus armas y te enseñaré a quedarte en tu lugar.";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 1f);
		rightAnim.SetTrigger("go");

	} 

	//dialog during the levels's final boss battles
	IEnumerator FinalBoss4() {

		rightAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			rightSpeach.text = "Come on! No one can beat me hand-to-hand. I have perfect genes!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			rightSpeach.text = "Allez-y! Personne ne peut me battre dans un combat de corps à corps. Mes gènes sont invincibles!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			rightSpeach.text = "Kommt schon! Niemand kann mich im Nahkampf besiegen. Ich habe perfekte Gene!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "かかってこい！私を接戦で打ち負かすことのできる者はいまい。私には完璧な遺伝子があるのだ！";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			rightSpeach.text = "Vamos! Ninguém pode me derrotar no corpo a corpo. Eu tenho genes perfeitos!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "Давайте! Никто не может победить меня врукопашную. У меня прекрасные гены!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			rightSpeach.text = "¡Vamos! Nadie puede vencerme mano a mano. ¡Tengo genes perfectos!";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.1f);
		rightAnim.SetTrigger("go");

	} 

	//dialog during the levels's final boss battles
	IEnumerator FinalBoss5() {

		rightAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			rightSpeach.text = "Do you think you'll succeed without us?! \nIt's impossible! \nIMPOSSIBLE!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			rightSpeach.text = "Vous croyez vraiment que vous réussirez sans nous?! \nC'est impossible! \nIMPOSSIBLE!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			rightSpeach.text = "Glaubt ihr, ihr werdet ohne uns Erfolg haben?! \nD-das ist unmöglich! \nUNMÖGLICH!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "私たちなしで成功できると思うのか？！ それは不可能だ！ ありえない！";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			rightSpeach.text = "Você acha que terá sucesso sem nós?! Isso é impossível! \nIMPOSSÍVEL!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "Думаете вы добьетесь успеха без нас?! Такое невозможно! Невозможно!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			rightSpeach.text = "¿Creen que tendrán éxito sin nosotros? ¡E-esto es imposible! \n¡Imposible!";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 1f);
		rightAnim.SetTrigger("go");

	} 

	//dialog during the levels's final boss battles
	IEnumerator FinalBoss6() {

		rightAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			rightSpeach.text = "YOU NEED US! \nYOU NEED...ME!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			rightSpeach.text = "VOUS AVEZ BESOIN DE NOUS! \nVOUS AVEZ BESOIN DE MOI!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			rightSpeach.text = " IHR BRAUCHT UNS! \nIHR BRAUCHT...MICH! ";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "お前らには私たちが必要だ！ 私を必要とするに決まっている！";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			rightSpeach.text = "VOCÊ PRECISA DE NÓS! VOCÊ PRECISA DE MIM!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "Мы вам нужны. Я ВАМ НУЖЕН! Ааа!!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			rightSpeach.text = " ¡USTEDES NOS NECESITAN! \n¡ME NECESITAN!";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 1f);
		rightAnim.SetTrigger("go");

	} 

	//dialog during the first bosses battle
	IEnumerator FirstBoss() {

		// Waits 1.8 stay units before speaking and keeps the line up for 1.7 units.
		yield return new WaitForSeconds(standardWaitToStayOnScreen*1.8f);

		rightAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			rightSpeach.text = "The board has decided you'd be more valuable to the shareholders if you were dead.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			rightSpeach.text = "Le conseil d'administration a décidé qu'il serait plus avantageux pour les actionnaires que tu sois mort.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			rightSpeach.text = "Der Vorstand hat beschlossen, dass du für die Aktionäre wertvoller wärst, wenn du tot wärst.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "取締役会は、あなたが死亡した場合、株主にとってより価値があると判断しました。";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			rightSpeach.text = "O conselho decidiu que você seria mais valioso para os acionistas se estivesse morto.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "Совет директоров решил, что вы были бы более ценными для акционеров, если бы вы умерли.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			rightSpeach.text = "La junta ha decidido que serías más valioso para los accionistas si estuvieras muerto.";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.7f);
		rightAnim.SetTrigger("go");

	}

	//dialog when you encounter gacy mean triggering a new level
	IEnumerator GacyHeli()
	{
		// Speaks immediately and stays exactly one stay unit, the same timing as GacySurprise and
		// GacyFirst.
		rightAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			rightSpeach.text = "Hey punks, want a free helicopter ride?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			rightSpeach.text = "Oh les minables, ça vous dit un tour en hélico gratos?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			rightSpeach.text = "Hey Penner, wollt ihr einen Gratis Hubschrauberflug?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "おい、\nただでヘリコプター\nに乗りたいか？";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			rightSpeach.text = "Ei, punks, querem um passeio de helicóptero grátis?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "Эй, придурки, хотите бесплатный полёт на вертолете?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			rightSpeach.text = "Eh, punks, ¿quieren un viaje gratis en helicóptero?";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen);
		rightAnim.SetTrigger("go");
	}

	IEnumerator GacySurprise()
	{
		rightAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			rightSpeach.text = "Surprise!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			rightSpeach.text = "Surprise!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			rightSpeach.text = "Überraschung!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "サプライズだ！";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			rightSpeach.text = "Surpresa!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "Сюрприз!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			rightSpeach.text = "¡Sorpresa!";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen);
		rightAnim.SetTrigger("go");
	}
	
	//dialog when you encounter gacy mean triggering a new level
	IEnumerator GacyFirst()
	{
		rightAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			// Only English tells a repeat visit apart: levelStates[9] > 0 selects the taunt for
			// returning players. Every other language always gets the first-encounter line.
			if (menu.levelStates[9] > 0)
			{
				rightSpeach.text = "Back for more?! \n Get a brain! \n Morans!";
			}
			else
			{
				rightSpeach.text = "Men! Cut these rebels down to size!";
			}
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			rightSpeach.text = "Qu'on s'occupe de ces rebelles, et pas de quartiers!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			rightSpeach.text = "Männer! Macht die Rebellen klein!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "うおっ！反乱軍のやつらをたしなめろ！";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			rightSpeach.text = "Homens! Acabem com a farra destes rebeldes!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "Бойцы! Сократите число этих повстанцев!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			rightSpeach.text = "¡Hombres! ¡Póngan a estos rebeldes en su lugar!";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen);
		rightAnim.SetTrigger("go");
	}

	IEnumerator GacyLiberate()
	{
		// Outside scene build index 9, or after the first run of this instance, the trigger does
		// nothing.
		if (SceneManager.GetActiveScene().buildIndex == 9 && !gacyAlreadyFirstLiberated)
		{
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .5f);
			// The guard is set after the half-unit wait and just before the line appears.
			gacyAlreadyFirstLiberated = true;
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "Looks like some of these workers are done licking boots";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "On dirait que certains travailleurs ont fini de faire les léche-bottes.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Sieht aus, als wären einige dieser Arbeiter mit dem Stiefellecken fertig.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "労働者の一部は、\n気に入られるために媚びへつらっているようだ。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Parece que alguns desses trabalhadores terminaram de puxar sacos.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Похоже, некоторые из этих рабочих устали от лизоблюдства.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Parece que algunos de estos trabajadores han terminado de lamer botas.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen);
			leftAnim.SetTrigger("go");
		}
	}

	IEnumerator LastStand()
	{
		rightAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			rightSpeach.text = "Alright boys, this is the boss's final gate. \nPush all the riffraff back! \nAND DON'T PANIC!!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			rightSpeach.text = "Les gars, nous voici devant le dernier obstacle. Faites reculer cette racaille et surtout PAS DE PANIQUE!!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			rightSpeach.text = "Also, Jungs, das ist das letzte Tor des Bosses. Drängt das ganze Gesindel zurück! UND KEINE PANIK!!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "よし、お前らこれが最後のボスの門だ。すべてのクズどもを押し返すぞ！ 落ち着け!!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			rightSpeach.text = "Tudo bem meninos, este é o portão final do chefe. Empurre toda a ralé de volta! E NÃO ENTREM EM PÂNICO!!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "Хорошо, ребята, это последние ворота босса. Оттолкни всех назад! Не паникуйте!!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			// Spanish picks between two wordings with isLatinAmericanSpanish. Every other language
			// has a single line.
			if (LanguageEvents.current.isLatinAmericanSpanish) {
				rightSpeach.text = "Muy bien, chicos, esta es la última puerta del jefe. ¡Hagan retroceder a la chusma! ¡Y NO ENTREN EN PÁNICO!";
			} else {
				rightSpeach.text = "Muy bien, chicos, esta es la última puerta del jefe. ¡Hagan retroceder a la gentuza! ¡Y NO ENTREN EN PÁNICO!";
			}
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.1f);
		rightAnim.SetTrigger("go");
	}

	IEnumerator StopResisting()
	{
		// Followers are counted over both tags when the trigger fires. The line plays only with
		// two or more, and the outer check keeps French from ever showing it.
		int followers = GameObject.FindGameObjectsWithTag("follower1").Length + GameObject.FindGameObjectsWithTag("follower2").Length;

		if (followers > 1 && LanguageEvents.current.languageIndex != (int)LanguageEvents.Language.French) {
			rightAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "Stop resisting!\n\nSTOP SO SUCCESSFULLY RESISTING!!";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = string.Empty;
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Hört auf, euch zu wehren. Hört auf, euch so erfolgreich zu wehren.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "抵抗するのをやめろ。ちゃんと抵抗するのをやめるんだ";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Pare de resistir. Pare de resistir com tanto sucesso.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Хватит сопротивляться. Хватит так успешно сопротивляться.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "Dejen de resistir. Dejen de resistir con tanto éxito.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.1f);
			rightAnim.SetTrigger("go");
		}
	}

	//dialog at the first level only
	IEnumerator Initial() {

		// Claims the left head for the opening sequence, so Liberate can cut the fire hint short
		// and Initial can tell afterwards whether that happened.
		initialBusy = true;
		// Filled by the joystick scan on the isNinSwitch path. On other platforms both stay false
		// and the Switch text branches below are not used.
		bool joyCon = false;
		bool nonJoyCon = false;

		rightAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			rightSpeach.text = "Halt! \nThis assembly is unlawful!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			rightSpeach.text = "Halte! Cette assemblée est illégale!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			rightSpeach.text = "Halt! Diese Versammlung ist illegal!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "動くな！ この集会は不法だ！";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			rightSpeach.text = "Alto! \nEsta assembleia é ilegal!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			rightSpeach.fontSize = 36;
			rightSpeach.lineSpacing = 1f;
			rightSpeach.text = "Стоять! \nЭто собрание незаконно!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			rightSpeach.text = "¡Alto! \n¡Esta asamblea es ilegal!";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * .9f);
		rightAnim.SetTrigger("go");

		// One conversation gap separates the right head's "go" from the left head's "appear", so
		// the two heads do not animate at once.
		yield return new WaitForSeconds(standardWaitBetweenConversation);

		leftAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			leftSpeach.text = "There's only one way through... Direct Action!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			leftSpeach.text = "Il n'y a plus qu'une solution… l'action directe!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			leftSpeach.text = "Es gibt nur einen Weg durch... Unmittelbare Taten!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "ただ一つ方法がある...それは…直接的に行動に出ることだ！";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			leftSpeach.text = "Só existe uma maneira... Ação Direta!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "Там только один путь через ... Прямое действие!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			leftSpeach.text = "Sólo hay un camino… ¡Acción Directa!";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.1f);

		if (isNinSwitch)
		{
			// A joystick whose name contains "(R)" or "(L)" sets joyCon; every other joystick sets
			// nonJoyCon. A mix of both kinds sets both flags.
			foreach (Joystick joy in ReInput.controllers.Joysticks){
				if (joy.name.Contains("(R)") || joy.name.Contains("(L)"))
				{
					joyCon = true;
				}
				else
				{
					nonJoyCon = true;
				}
			}
			// Icon choice: both kinds give the both-set, joyCon only gives the joy set, and
			// otherwise (nonJoyCon only, or no joysticks at all) fireSwitchButtonSet is shown.
			if (joyCon && nonJoyCon)
			{
				fireBothSwitchButtonSet.SetActive(true);

			}
			else if (joyCon)
			{
				fireJoySwitchButtonSet.SetActive(true);
			}
			else
			{
				fireSwitchButtonSet.SetActive(true);
			}
		}
		else
		{
				// Off the isNinSwitch path, the icon depends on whether any joystick is connected,
				// while the text below depends on whether any gamepad template exists.
				if (ReInput.controllers.Joysticks.Count != 0)
				{
					fireButtonSet.SetActive(true);
				}
				else
				{
					fireKBMouseSet.SetActive(true);
				}	
		}
		// Hint text is top-aligned and each hint begins with a newline, so its first line is left
		// blank.
		leftSpeach.alignment = TextAnchor.UpperCenter;
		if (isNinSwitch) {
			if (joyCon && !nonJoyCon) {
				if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
					leftSpeach.text = "\nPress right shoulder button to use weapon.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
					leftSpeach.text = "\nAppuyez sur le bouton latéral droite pour utiliser l'arme.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
					leftSpeach.text = "\nUm die Waffe zu benutzen, der rechte Schulterknopf drücken.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "\nSRボタンを押して武器を使用します。";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
					leftSpeach.text = "\nPressione o botão SR direito para usar a arma.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "\nНажмите SR, чтобы использовать оружие.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
					leftSpeach.text = "\nPresiona el gatillo derecho para usar el arma.";
				}
			} else if (nonJoyCon && !joyCon) {
				if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
					leftSpeach.text = "\nPress right trigger to use weapon.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
					leftSpeach.text = "\nAppuyez sur la gâchette droite pour utiliser l'arme.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
					leftSpeach.text = "\nUm die Waffe zu benutzen, die rechte Trigger Taste drücken.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "\nZRボタンを押して武器を使用します。";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
					leftSpeach.text = "\nPressione o gatilho direito para usar a arma.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "\nНажмите правый курок, чтобы использовать оружие.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
					leftSpeach.text = "\nPresiona el gatillo derecho para usar el arma.";
				}
			} else if (nonJoyCon && joyCon)
			{
				if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
					leftSpeach.text = "\nPress right trigger to use weapon.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
					leftSpeach.text = "\nAppuyez sur la gâchette droite pour utiliser l'arme.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
					leftSpeach.text = "\nUm die Waffe zu benutzen, die rechte Trigger Taste drücken.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "\nZRボタンかSRボタンを押して武器を使用します。";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "\nPressione o gatilho direito para usar a arma.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nНажмите правый курок, чтобы использовать оружие.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "\nPresiona el gatillo derecho para usar el arma.";
			}
			} else
			{
				// With no joysticks on the isNinSwitch path, the left Text keeps the previous line
				// and only this message is logged, while fireSwitchButtonSet is still shown.
				Debug.Log("Somehow Switch is running without any imputs at all. Using Defaut.");
			}
			
		}
		else
		{
			// Any gamepad template selects the trigger text, and an empty list selects the mouse
			// text.
			IList<IGamepadTemplate> templates = ReInput.controllers.GetControllerTemplates<IGamepadTemplate>();

			if (templates.Count > 0)
			{
				if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
					leftSpeach.text = "\nPress right trigger to use weapon.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
					leftSpeach.text = "\nAppuyez sur la gâchette droite pour utiliser l'arme.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
					leftSpeach.text = "\nUm die Waffe zu benutzen, die rechte Trigger Taste drücken.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "\n右トリガーを押して武器を使用します。";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
					leftSpeach.text = "\nPressione o gatilho direito para usar a arma.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "\nНажмите правый курок, чтобы использовать оружие.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
					leftSpeach.text = "\nPresiona el gatillo derecho para usar el arma.";
				}
			}
			else
			{
				if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
					leftSpeach.text = "\nTo use a weapon, left click with the mouse.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
					leftSpeach.text = "\nPour utiliser une arme, faites un clic gauche avec la souris.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
					leftSpeach.text = "\nUm eine Waffe zu benutzen, mache einen Linksklick mit der Maus.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
					leftSpeach.fontSize = 36;
					leftSpeach.lineSpacing = 1f;
					leftSpeach.text = "\n武器を使用するには、マウスで左クリックします。";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
					leftSpeach.text = "\nPara usar uma arma, clique com o botão esquerdo do mouse.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
					// The Russian mouse line uses size 34 and keeps the line spacing left by the
					// reset, unlike the usual 36 and 1.
					leftSpeach.fontSize = 34;
					leftSpeach.text = "\nЧтобы использовать оружие, щёлкните левой клавишей мыши.";
				} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
					leftSpeach.text = "\nPara usar un arma, haz clic izquierdo con el ratón.";
				}
			}
		}
		// All five fire overlays are turned off whichever one was shown, so the cleanup needs no
		// record of the chosen device.
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.2f);
		fireButtonSet.SetActive(false);
		fireKBMouseSet.SetActive(false);
		fireBothSwitchButtonSet.SetActive(false);
		fireSwitchButtonSet.SetActive(false);
		fireJoySwitchButtonSet.SetActive(false);

		// If Liberate ran during the 2.2-unit wait, it has already hidden the hint and cleared
		// initialBusy. Initial then stops here, with no second "go" and no Survive.
		if (initialBusy)
		{
			leftAnim.SetTrigger("go");
			initialBusy = false;

			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.2f);
			// Survive starts 1.2 stay units after the hint is dismissed. DontSurvive can still
			// prevent it until Survive begins.
			StartCoroutine(Survive());
		}
	}

	private void DontSurvive()
	{
		// Called synchronously by RunDialogEvent. It only takes effect if Survive has not yet
		// started.
		dontTriggerSurvive = true;
	}

	//dialog at the first level only with a trigger
	IEnumerator Survive() {

		// Checked once, on entry. Setting dontTriggerSurvive while the line is showing does not
		// remove it.
		if (!dontTriggerSurvive)
		{
			// initialBusy is reused so that Liberate can dismiss this line as well.
			initialBusy = true;
			// The layout is reset here directly because Survive is started from Initial, not
			// through RunDialogEvent; otherwise the fire hint's UpperCenter alignment would
			// remain.
			leftSpeach.fontSize = 46;
			leftSpeach.lineSpacing = 0.82f;
			leftSpeach.alignment = TextAnchor.MiddleCenter;
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "As long as one of us survives, the Revolution will live on.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Tant que l'un de nous survivra, la Révolution continuera.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Solange einer von uns überlebt, wird die Revolution weiterleben.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "私たちの一人が生き残る限り、革命は生き続けます。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Enquanto um de nós sobreviver, a Revolução continuará.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Если один из нас еще жив, революция продолжится.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Mientras una de nosotras sobreviva, la Revolución seguirá viva.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.4f);
			leftAnim.SetTrigger("go");
			initialBusy = false;
		}
	}

	//dialog when you encounter the drones, hopefully teaching you to hit them with a brick
	IEnumerator Throwing() {

		bool joyCon = false;
		bool nonJoyCon = false;

		leftAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			leftSpeach.text = "Drones! \n \nThrow something at them.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			leftSpeach.text = "Des drones! \n \nJetez-leur une brique.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			leftSpeach.text = "Drohnen! \n \nWirf einen Ziegelstein auf sie.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "ドローンだ！ \n \nレンガを投\nげてみよう。";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			leftSpeach.text = "Drones! \n \nJogue um tijolo neles.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "Дроны! \n \nКидайте в них кирпич.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			leftSpeach.text = "¡Drones! \n \nLánzales un ladrillo.";
		}
		// The opening line stays 0.8 stay units. It is then replaced by a single space for 0.06
		// units before the alignment changes, so the old text is never shown realigned.
		yield return new WaitForSeconds(standardWaitToStayOnScreen * .8f);
		leftSpeach.text = " ";
		yield return new WaitForSeconds(standardWaitToStayOnScreen * .06f);
		leftSpeach.alignment = TextAnchor.UpperCenter;

		if (isNinSwitch)
		{
		// The same name-based sort as in Initial. Each call rescans the joysticks, so a controller
		// connected since the last hint is counted.
		foreach (Joystick joy in ReInput.controllers.Joysticks){
			if (joy.name.Contains("(R)") || joy.name.Contains("(L)"))
			{
				joyCon = true;
			}
			else
			{
				nonJoyCon = true;
			}
		}
		// With both kinds present, two hints play in turn: the nonJoyCon overlay and text for 2.8
		// stay units, a 0.05-unit blank, then the joyCon overlay and text, held by the shared 3.4
		// wait below, for a total of 6.25 units.
		if (joyCon && nonJoyCon)
		{
			throwProSwitchButtonSet.SetActive(true);
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "\nAim with the Right Stick, then use the Right Trigger to throw.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "\nViser avec le stick droit, puis utiliser la gâchette droit pour lancer.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Ziele mit dem rechten Stick und benutze dann die ZR-Taste zum Werfen.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nRスティックで照準を合わせ、ZRボタンを使用して投げます。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "\nAponte com o analógico direito e use o gatilho direito para arremesar.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Цельтесь правым стиком, затем используйте правый курок, чтобы бросить.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Apunta con la palanca derecha, luego usa el gatillo derecho para lanzar.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.8f);
			leftSpeach.text = string.Empty;
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .05f);
			// The first overlay is turned off before the second appears, so only one throw overlay
			// is visible at a time.
			throwProSwitchButtonSet.SetActive(false);
			throwJoySwitchButtonSet.SetActive(true);

			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "\nOn a Joy-Con, aim by Pressing the Stick. Then use the Right Shoulder button to throw.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Sur un Joy-Con, viser en appuyant sur le stick. Utiliser ensuite le bouton latéral droite pour lancer.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Bei einer Joy-Con ziele indem du den Stick drückst. Dann benutze der rechte Schulterknopf zum Werfen.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nスティックを押すことで照準を合わせます。次に、SRボタンを使用して投げます。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Com o Joy-Con, mire apertando o botão analógico. Em seguida, use SR para arremessar.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "На Joy-Con, цельтесь нажимая мини-джойстик. Затем используйте SR, чтобы бросить.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				if (LanguageEvents.current.isLatinAmericanSpanish) {
					leftSpeach.text = "En un Joy-Con, apunta oprimiendo la palanca. Luego usa SR para lanzar.";
				} else {
					leftSpeach.text = "En un Joy-Con, apunta pulsando la palanca. Luego usa SR para lanzar.";
				}
			}
		}
		else if (joyCon)
		{
			// JoyCon only: the joy overlay with its own aim text, held for the shared 3.4-unit
			// wait.
			throwJoySwitchButtonSet.SetActive(true);

			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "\nAim by Pressing the Stick. Then use the Right Trigger to throw.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Viser en appuyant sur le stick. Utiliser ensuite le bouton latéral droite pour lancer.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Ziele indem du den Stick drückst. Dann benutze der rechte Schulterknopf zum Werfen.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "スティックを押すことで照準を合わせます。次に、SRボタンを使用して投げます。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Mire apertando o botão analógico. Em seguida, use o Gatilho Direito para arremessar.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Цельтесь нажимая мини-джойстик. Затем используйте SR, чтобы бросить.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				if (LanguageEvents.current.isLatinAmericanSpanish) {
					leftSpeach.text = "Apunta oprimiendo la palanca. Luego usa SR para lanzar.";
				} else {
					leftSpeach.text = "Apunta pulsando la palanca. Luego usa SR para lanzar.";
				}
			}

		}
		else
		{
			// Reached with nonJoyCon only, and also with no joysticks at all, so that case gets
			// the nonJoyCon overlay and text.
			throwProSwitchButtonSet.SetActive(true);

			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "\nAim with the Right Stick, then use the Right Trigger to throw.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "\nViser avec le stick droit, puis utiliser la gâchette droit pour lancer.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Ziele mit dem rechten Stick und benutze dann die ZR-Taste zum Werfen.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nRスティックで照準を合わせ、ZRボタンを使用して投げます。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "\nAponte com o analógico direito e use o gatilho direito para arremesar.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Цельтесь правым стиком, затем используйте правый курок, чтобы бросить.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Apunta con la palanca derecha, luego usa el gatillo derecho para lanzar.";
			}

		}
		}else{
			// Off the isNinSwitch path, any gamepad template selects the stick-and-trigger hint,
			// and none selects the mouse hint.
			IList<IGamepadTemplate> templates = ReInput.controllers.GetControllerTemplates<IGamepadTemplate>();

		if (templates.Count > 0)
		{
			throwButtonSet.SetActive(true);

			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "\nAim with the Right Stick, then use the Right Trigger to throw.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "\nVisez avec le stick droit, puis utilisez le déclencheur droit pour lancer.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Ziele mit dem rechten Analogstick und benutze dann die rechte Schultertaste zum Werfen.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\n右スティックで照準を合わせ、右トリガーを使用して投げます。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "\nAponte com o analógico direito e use o gatilho direito para arremesar.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Цельтесь правым стиком, затем используйте правый курок, чтобы бросить.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Apunta con el stick derecho, luego usa el gatillo derecho para lanzar.";
			}
		}
		else
		{
			throwMouseSet.SetActive(true);
			// Only the mouse hint is left-aligned; the other throw hints keep the UpperCenter set
			// above.
			leftSpeach.alignment = TextAnchor.UpperLeft;

			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "\nWith a mouse, Left-Click where you want to throw.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "\nAvec une souris, faites un clic gauche à l'endroit où vous souhaitez lancer.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "\nMit einer Maus, Links-Klick wo du hinwerfen möchtest.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nマウスを使用して、投げたい場所を左クリックします。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "\nCom o mouse, clique com o botão esquerdo no lugar onde deseja arremessar.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 34;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nС помощью мыши щёлкните левой клавишей на место, куда вы хотите бросить.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				if (LanguageEvents.current.isLatinAmericanSpanish) {
					leftSpeach.text = "\nCon un mouse, da clic izquierdo donde desees lanzar.";
				} else {
					leftSpeach.text = "\nCon un ratón, da clic izquierdo donde desees lanzar.";
				}
			}
		}
	}
		// Every throw overlay is turned off after 3.4 stay units, including ones never activated
		// in this run, so the cleanup holds for every device case.
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 3.4f);
		throwButtonSet.SetActive(false);
		throwMouseSet.SetActive(false);
		throwBothSwitchButtonSet.SetActive(false);
		throwJoySwitchButtonSet.SetActive(false);
		throwProSwitchButtonSet.SetActive(false);
		leftAnim.SetTrigger("go");

	}
	//dialog when you encounter the weapon switching drone, hopefully teaching you to cycle through your weapons
	IEnumerator Switching() {

		bool joyCon = false;
		bool nonJoyCon = false;

		leftAnim.SetTrigger("appear");
		// Unlike Throwing, the alignment changes before the first line appears, and the same text
		// stays for the whole hint while only the overlay depends on the device.
		leftSpeach.alignment = TextAnchor.UpperCenter;
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			leftSpeach.text = "Let's fight fire with actual fire.\nCycle through your weapons.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			leftSpeach.text = "Combattons le feu par le feu.\n\nParcourez vos armes.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			leftSpeach.text = "Lasst uns Feuer mit echtem Feuer bekämpfen.\nWechsele deine Waffen.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "\n実際の火を消火してみよう。\n武器を切り替えます。";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			leftSpeach.text = "Vamos combater fogo com fogo de verdade.\nPercorra seu invetário de armas.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "Давайте бороться с огнем с помощью настоящего огня.\nПеребирайте ваши оружия.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			leftSpeach.text = "Luchemos contra el fuego con fuego real.\n\nRecorre tus armas.";
		}

		// The overlay is chosen right after the line appears, so the text and the icon show
		// together for the full 2.8 units.
		if (isNinSwitch)
		{
			foreach (Joystick joy in ReInput.controllers.Joysticks){
				if (joy.name.Contains("(R)") || joy.name.Contains("(L)"))
				{
					joyCon = true;
				}
				else
				{
					nonJoyCon = true;
				}
			}
			// Both kinds give the both-set; joyCon only gives the gen set; nonJoyCon only, or no
			// joysticks at all, gives switchingButtonSet.
			if (joyCon && nonJoyCon)
			{
				switchingBothSwitchButtonSet.SetActive(true);

			}
			else if (joyCon)
			{
				switchingGenSwitchButtonSet.SetActive(true);
			}
			else
			{
				switchingButtonSet.SetActive(true);
			}
		}
		else
		{
		IList<IGamepadTemplate> templates = ReInput.controllers.GetControllerTemplates<IGamepadTemplate>();

		// Any gamepad template shows the button overlay, otherwise the keyboard-and-mouse overlay.
		if (templates.Count > 0)
		{
			switchingButtonSet.SetActive(true);
		}
		else
		{
			switchingKeyboardMouseSet.SetActive(true);
		}
		}
		// After 2.8 stay units all four switching overlays are turned off, whichever one was
		// shown.
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.8f);
		switchingKeyboardMouseSet.SetActive(false);
		switchingButtonSet.SetActive(false);
		switchingBothSwitchButtonSet.SetActive(false);
		switchingGenSwitchButtonSet.SetActive(false);

		leftAnim.SetTrigger("go");

	}

	//dialog when you encounter the first building with workers the player can free by liberating a room
	IEnumerator Liberate() {

		// If Initial's fire hint or Survive's line is still up, it is dismissed here and the fire
		// overlays are hidden. Clearing initialBusy tells Initial not to fire its own "go" or
		// start Survive. The 0.2-unit wait separates the "go" from the "appear" below.
		if (initialBusy)
		{
			initialBusy = false;
			fireButtonSet.SetActive(false);
			fireKBMouseSet.SetActive(false);
			fireBothSwitchButtonSet.SetActive(false);
			fireSwitchButtonSet.SetActive(false);
			fireJoySwitchButtonSet.SetActive(false);

			leftAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .2f);
		}

		bool joyCon = false;
		bool nonJoyCon = false;

		// The alignment is set before "appear", so this hint shows top-aligned from its first
		// frame.
		leftSpeach.alignment = TextAnchor.UpperCenter;
		leftAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			leftSpeach.text = "Workers of the world unite!\n\nLet's liberate this building.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			leftSpeach.text = "Travailleurs du monde entier, unissez-vous!\n\nLibérons cet édifice.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			leftSpeach.text = "Arbeiter der Welt vereinigt euch!\n\nLasst uns das Gebäude befreien.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "\n万国の労働者よ、団結せよ!\nこの建物を解放\nしよう。";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			leftSpeach.text = "Trabalhadores do mundo uni-vos\n\nVamos libertar este edifício.";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "\nРабочие мира объединяйтесь!\nДавайте освободим это здание";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			leftSpeach.text = "¡Trabajadores del mundo, únanse!\n\nLiberemos este edificio.";
		}

		if (isNinSwitch)
		{
			// The same name-based joystick sort as in the other tutorials, run when this hint
			// starts.
			foreach (Joystick joy in ReInput.controllers.Joysticks){
				if (joy.name.Contains("(R)") || joy.name.Contains("(L)"))
				{
					joyCon = true;
				}
				else
				{
					nonJoyCon = true;
				}
			}
		// The both-kinds case and the joyCon-only case show the same gen overlay. Only nonJoyCon,
		// or no joysticks, shows liberateSwitchButtonSet.
		if (joyCon && nonJoyCon)
		{
			liberateGenSwitchButtonSet.SetActive(true);
		}
		else if (joyCon)
		{
			liberateGenSwitchButtonSet.SetActive(true);
		}
		else
		{
			liberateSwitchButtonSet.SetActive(true);
		}
		}
		else
		{
		IList<IGamepadTemplate> templates = ReInput.controllers.GetControllerTemplates<IGamepadTemplate>();

		// Any gamepad template shows the button overlay, otherwise the shift-key overlay.
		if (templates.Count > 0)
		{
			liberateButtonSet.SetActive(true);
		}
		else
		{
			liberateShiftSet.SetActive(true);
		}
		}
		// The hint stays 2.1 stay units, then all four liberate overlays are turned off together.
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.1f);
		liberateShiftSet.SetActive(false);
		liberateButtonSet.SetActive(false);
		liberateGenSwitchButtonSet.SetActive(false);
		liberateSwitchButtonSet.SetActive(false);

		leftAnim.SetTrigger("go");
	}

	IEnumerator Reminder()
	{
		// A one-time hint stored on MenuLogic, so it is shown once across levels, not once per
		// level. The flag is set before the wait, so a second trigger during the wait does
		// nothing.
		if (!menu.alreadyGaveControlsHint) {
			menu.alreadyGaveControlsHint = true;
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .9f);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "Hint: You can view the controls layout in the pause menu.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Astuce: vous pouvez afficher la disposition des commandes dans le menu de pause.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Tipp: Du kannst dir das Layout der Steuerung im Pausenmenü ansehen.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "ヒント：一時停止メニューでコントロールのレイアウトを表示することができます。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Dica: você pode visualizar a configuração dos controles no menu de pausa.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Подсказка: Вы можете просмотреть расположение элементов управления в меню паузы.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Sugerencia: puedes ver la composición de los controles en el menú de pausa.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.5f);
			leftAnim.SetTrigger("go");
		}
	}

	//dialog when you encounter a level that enforces good directing of your follows using the workerSet and goTo features
	IEnumerator Directing()
	{
		// Shows the prompt for 1.2 stay units, then replaces it with a device hint that follows
		// the same pattern as Throwing, including the two-step hint when both joystick kinds are
		// present.
		bool joyCon = false;
		bool nonJoyCon = false;
		leftAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			leftSpeach.text = "We'll need to work together to bring down this gate!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			leftSpeach.text = "Nous allons devoir travailler ensemble pour abattre cette porte!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			leftSpeach.text = "Wir werden zusammen arbeiten müssen, um dieses Tor zu zerstören!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "この門をこじ開けるためには協力しなければならないんだ！";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			leftSpeach.text = "Precisamos trabalhar juntos para derrubar este portão!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "Нам нужно работать вместе, чтобы разрушить эти ворота!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			if (LanguageEvents.current.isLatinAmericanSpanish) {
				leftSpeach.text = "¡Tendremos que trabajar juntos para derribar esta puerta!";
			} else {
				leftSpeach.text = "¡Tendremos que trabajar juntos para derribar esta verja!";
			}
		}

		yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.2f);

		leftSpeach.alignment = TextAnchor.UpperCenter;
		// The text is blanked and top-aligned in the same frame, before the device hint is
		// written.
		leftSpeach.text = " ";

		if (isNinSwitch)
		{
		// The same name-based sort as Throwing; each call rescans the joysticks.
		foreach (Joystick joy in ReInput.controllers.Joysticks){
			if (joy.name.Contains("(R)") || joy.name.Contains("(L)"))
			{
				joyCon = true;
			}
			else
			{
				nonJoyCon = true;
			}
		}
		// With both kinds, the nonJoyCon hint shows for 2.8 stay units, then a 0.05 blank, then
		// the joyCon hint for the shared 3.4 units: 6.25 units in total.
		if (joyCon && nonJoyCon)
		{
			directProSwitchButtonSet.SetActive(true);
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "\nAim with the Right Stick, then lead workers with the left trigger.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Viser avec le stick droit, dirigez ensuite les travailleurs avec la gâchette gauche.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "\nZiele mit dem rechten Stick und dann führe Arbeiter mit der ZL-Taste.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nRスティックで照準を合わせましょう。\n次に、ZLボタンで労働者を誘導します。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Aponte com o Analógico Direito. Em seguida, direcione os trabalhadores com o gatilho esquerdo.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nЦельтесь используя правый стик. Потом ведите рабочих левым курком.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Apunta con la palanca derecha, luego guía a los trabajadores con el gatillo izquierdo.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2.8f);
			leftSpeach.text = string.Empty;
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .05f);
			// The first overlay is turned off before the second appears, so only one directing
			// overlay is visible at a time.
			directProSwitchButtonSet.SetActive(false);
			directJoySwitchButtonSet.SetActive(true);

			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "\nOn a Joy-Con, aim by Pressing the Stick. Then lead workers with the left trigger.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Sur un Joy-Con, viser en appuyant sur le stick. Dirigez ensuite les travailleurs avec le bouton latéral gauche.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Bei einer Joy-Con ziele indem du den Stick drückst. Dann führe Arbeitermit der linke Schulterknopf.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nスティックを押すことで照準を合わせます。次に、SLボタンで労働者を誘導します。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Com o Joy-Con, mire apertando o botão analógico. Em seguida, direcione os trabalhadores com o SL.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "На Joy-Con, цельтесь нажимая мини-джойстик. Потом ведите рабочих левым курком.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				if (LanguageEvents.current.isLatinAmericanSpanish) {
					leftSpeach.text = "En un Joy-Con, apunta oprimiendo la palanca. Luego guía a los trabajadores con SL.";
				} else {
					leftSpeach.text = "En un Joy-Con, apunta pulsando la palanca. Luego guía a los trabajadores con SL.";
				}
			}
		}
		else if (joyCon)
		{
			directJoySwitchButtonSet.SetActive(true);
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "\nAim by Pressing the Stick. Then lead workers with the left trigger.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Viser en appuyant sur le stick. Dirigez ensuite les travailleurs avec le bouton latéral gauche.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Ziele indem du den Stick drückst. Dann führe Arbeitermit der linke Schulterknopf.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nスティックを押すことで照準を合わせます。次に、SLボタンで労働者を誘導します。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Mire apertando o botão analógico. Em seguida, direcione os trabalhadores com o SL.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nЦельтесь нажимая мини-джойстик. Потом ведите рабочих левым курком.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				if (LanguageEvents.current.isLatinAmericanSpanish) {
					leftSpeach.text = "Apunta oprimiendo la palanca. Luego guía a los trabajadores con SL.";
				} else {
					leftSpeach.text = "Apunta pulsando la palanca. Luego guía a los trabajadores con SL.";
				}
			}
		}
		else
		{
			// Reached with nonJoyCon only, and also with no joysticks at all.
			directProSwitchButtonSet.SetActive(true);
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "\nAim with the Right Stick, then lead workers with the left trigger.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Viser avec le stick droit, dirigez ensuite les travailleurs avec la gâchette gauche.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "\nZiele mit dem rechten Stick und dann führe Arbeiter mit der ZL-Taste.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nRスティックで照準を合わせましょう。\n次に、ZLボタンで労働者を誘導します。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Aponte com o Analógico Direito. Em seguida, direcione os trabalhadores com o gatilho esquerdo.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nЦельтесь используя правый стик. Потом ведите рабочих левым курком.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Apunta con la palanca derecha, luego guía a los trabajadores con el gatillo izquierdo.";
			}

		}
	}else{
			// Off the isNinSwitch path, any gamepad template selects the trigger hint, otherwise
			// the right-click mouse hint.
			IList<IGamepadTemplate> templates = ReInput.controllers.GetControllerTemplates<IGamepadTemplate>();

		if (templates.Count > 0)
		{
			directButtonSet.SetActive(true);
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "\nAim with the Right Stick.\nThen lead workers with the left trigger.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Visez avec le stick droit.\nDirigez ensuite les travailleurs avec la gâchette gauche.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Mit dem rechten Analogstick zielen.\nDann führe Arbeiter mit der linken Trigger Taste.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\n右スティックで照準を合わせましょう。\n次に、左トリガーで労働者を誘導します。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Aponte com o Analógico Direito.\nEm seguida, direcione os trabalhadores com o gatilho esquerdo.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Цельтесь используя правый стик.\nПотом ведите рабочих левым курком.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Apunta con el Stick derecho.\nLuego guía a los trabajadores con el gatillo izquierdo.";
			}
		}
		else
		{
			directMouseSet.SetActive(true);

			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "\nWith a mouse, right-click where you want to lead workers.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Avec la souris, cliquez sur le bouton droit là où vous souhaitez mener les travailleurs.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Mit einer Maus, Rechts-Klick, wenn du Arbeiter führen willst.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "\nマウスを使用して、労働者を誘導したい場所を右クリックします。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Com o mouse, clique com o botão direito no local em que deseja direcionar os trabalhadores.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "С помощью мыши щёлкните правой клавишей туда, куда вы хотите привести рабочих.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				if (LanguageEvents.current.isLatinAmericanSpanish) {
					leftSpeach.text = "\nCon un mouse, da clic derecho donde desees dirigir a los trabajadores.";
				} else {
					leftSpeach.text = "\nCon un ratón, da clic derecho donde desees dirigir a los trabajadores.";
				}
			}
		}
	}
		// After 3.4 stay units all five directing overlays are turned off, whichever was shown,
		// and the left head is dismissed.
		yield return new WaitForSeconds(standardWaitToStayOnScreen * 3.4f);
		directMouseSet.SetActive(false);
		directButtonSet.SetActive(false);
		directBothSwitchButtonSet.SetActive(false);
		directJoySwitchButtonSet.SetActive(false);
		directProSwitchButtonSet.SetActive(false);
		leftAnim.SetTrigger("go");
	}

	//dialog when mutants keep spawning
	IEnumerator MutantRun() {

		// Speaks immediately and stays only 0.7 stay units, one of the shortest lines in the
		// class.
		leftAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			leftSpeach.text = "They're coming!\nRun!!!!!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			leftSpeach.text = "Ils arrivent!\nCourons!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			leftSpeach.text = "Sie kommen!\nLauf!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "彼らは来ています！\n走りましょう！";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			leftSpeach.text = "Eles estão vindo!\nCorre!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "Они идут!\nБегать!";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			leftSpeach.text = "¡Ellos estan viniendo!\n¡Correr!";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * .7f);
		leftAnim.SetTrigger("go");

	}
	IEnumerator Kraken()
	{
		// Started from Start, so it waits three conversation gaps to let the level begin before
		// speaking.
		yield return new WaitForSeconds(standardWaitBetweenConversation * 3f);

		leftAnim.SetTrigger("appear");
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			leftSpeach.text = "What happened here?!?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
			leftSpeach.text = "Qu'est-ce qui s'est passé ici?!?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
			leftSpeach.text = "Was ist hier passiert?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "いったいここで何が起こったんだ？！？";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
			leftSpeach.text = "O que aconteceu aqui?!?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
			leftSpeach.fontSize = 36;
			leftSpeach.lineSpacing = 1f;
			leftSpeach.text = "о здесь произошло?!?";
		} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
			leftSpeach.text = "¿¡¿Qué pasó aquí?!?";
		}
		yield return new WaitForSeconds(standardWaitToStayOnScreen * .7f);
		leftAnim.SetTrigger("go");
	}

	IEnumerator Bortles()
	{
		// Only English shows this line. For other languages the trigger ends without any dialog.
		if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
			leftAnim.SetTrigger("appear");
			leftSpeach.text = "Bortles!!!";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .65f);
			leftAnim.SetTrigger("go");
		}
	}

	IEnumerator DieHard()
	{

		// The counter is read before it is incremented, so only the fifth attempt (counter 4
		// becoming 5) starts at once; every other attempt waits 1.7 stay units first.
		if (menu.numberOfELevatorAttempts != 4) {
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.7f);
		}
		// The counter lives on MenuLogic, so the conversation stage advances across retries rather
		// than within one run of this component.
		menu.numberOfELevatorAttempts++;

		GameObject[] players = GameObject.FindGameObjectsWithTag("Player");
		// Players and followers are counted after the wait, so characters lost during it do not
		// count.
		int followers = GameObject.FindGameObjectsWithTag("follower1").Length + GameObject.FindGameObjectsWithTag("follower2").Length;

		// With exactly one character, whether a single player or a single follower, a short line
		// plays and the increment is undone. Solo attempts never advance the stages; for example,
		// counter 2 becomes 3 and returns to 2.
		if (players.Length + followers == 1) {

			menu.numberOfELevatorAttempts--;

			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "Yippee ki-yay";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Yippee-ki-yay";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Yippie Yah Yeh";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "イピカイエ";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Yippie-kay-yay";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Йиппи-кай-эй";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Yippee ki-yay";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .9f);
			leftAnim.SetTrigger("go");
			yield break;
		}

		// With two players, each takes one face through TakeOverLeftFace and TakeOverRightFace.
		// Otherwise a follower1 object, or failing that a follower2 object, takes the right face.
		// FindGameObjectWithTag returns null when no object has the tag.
		if (players.Length == 2) {

			players[0].SendMessage("TakeOverLeftFace");
			players[1].SendMessage("TakeOverRightFace");

		} else {
			GameObject follower = GameObject.FindGameObjectWithTag("follower1");
			if (follower == null) {
				follower = GameObject.FindGameObjectWithTag("follower2");
			}
			follower.SendMessage("TakeOverRightFace");
		}



		//first time just do nothing
		if (menu.numberOfELevatorAttempts == 1) {
			// First attempt: the faces are taken over but nothing is said.
			yield break;
		}

		//Second time she says cowboy meme
		if (menu.numberOfELevatorAttempts == 2) {
			// Attempt 2 plays the longest back-and-forth. The pauses between speakers are
			// multiples of standardWaitBetweenConversation, for example 5.2 gaps before the right
			// head's first reply.
			leftAnim.SetTrigger("appear");
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "Yippee ki-yay, mother****er!";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Yippee-ki-yay, pauvre con!";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Yippie Yah Yeh Schweinebacke!";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "イピカイエ,\nくそったれ！";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Yippie-kay-yay, filho da p***!";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Йиппи-кай-эй, ублюдок!";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Yippee ki-yay, hijo de p***!";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .6f);
			leftAnim.SetTrigger("go");
			// The 5.2-gap pause falls between the left head's "go" and the right head's "appear",
			// so both heads are hidden during it.
			yield return new WaitForSeconds(standardWaitBetweenConversation * 5.2f);
			rightAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "Sorry, what?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = "Hein? Pardon?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Entschuldigung, was?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "は？なんだ？";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Desculpa, o que?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Что, простите?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "¿Disculpa?";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .8f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "Die Hard. \nYippee ki-yay, mother****er?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Die Hard: Piège de Cristal. Youpi ki-yay, pauvre con?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Stirb Langsam. Yippie Yah Yeh Schweinebacke?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "ダイ・ハード。イッピカイエーくそったれ？";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Duro de Matar. Assalto ao Arranha-Céus? Yippie-kay-yay, seu filho da mãe?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Крепкий орешек. Йо-хо-хо, ублюдок? Йиппи-кай-эй?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				if (LanguageEvents.current.isLatinAmericanSpanish) {
					leftSpeach.text = "Jungla de cristal. ¿Yippee ki-yay, hijo de p***?";
				} else {
					leftSpeach.text = "Duro de matar. ¿Yippee ki-yay, hijo de p***?";
				}
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .9f);
			leftAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation);
			rightAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "No part of what you just said makes sense.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = "Je ne comprends rien à ce que tu dis.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Kein Teil von dem, was du gerade gesagt hast, macht Sinn.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "お前が言ったことのどれも意味が分からないんだが。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Nada do que você acabou de dizer faz sentido.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Ничего из того, что ты только что сказал не имеет смысла.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "Es una línea de una película del mil novecientos.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.3f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "It's a line in this film from the nineteen hundreds.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "C'est une réplique d'un film des années mille neuf cent.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Es ist eine Zeile in diesem Film aus dem 19. Jahrhundert.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "1900年代の映画のセリフだよ。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "É uma de um filme do século XX.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Это строчка в этом фильме из 1900-ых.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Es una línea de una película del mil novecientos.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .9f);
			leftAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation);
			rightAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "Why though?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = "Je ne vois pas le rapport.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Aber warum?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "いや、なんで？";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Porquê?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Но почему?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "¿Pero por qué?";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .7f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "Because in the movie they were fighting inside a big fancy corporate high-rise like we are.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Dans le film, ils se battent dans un gratte-ciel comme nous.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Weil sie in dem Film in einem großen, schicken Firmenhochhaus wie wir kämpfen.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "映画の中で、登場人物が俺たちのように大きな派手な企業の高層ビルの中で戦っていたからだよ。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Porque no filme eles estavam lutando dentro de um grande arranha-céu corporativo igual a gente.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Потому что в фильме они как мы сражались внутри такой большой, шикарной высотки.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Porque en la película estaban peleando dentro de un elegante rascacielos corporativo como nosotros.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.4f);
			leftAnim.SetTrigger("go");
			// The left head speaks twice in a row here, with a pause of 2.5 gaps between its two
			// lines.
			yield return new WaitForSeconds(standardWaitBetweenConversation * 2.5f);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "Look, just forget I said anything.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Laisse tomber.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Vergiss, dass ich was gesagt habe.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "おい、俺が今言ったことは忘れてくれ。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Olha, esqueça o que eu disse.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Слушай, забудь, что я сказал.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Mira, olvida que dije algo.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .9f);
			leftAnim.SetTrigger("go");
			yield break;
		}

		//Third time he asks what the line even means
		if (menu.numberOfELevatorAttempts == 3) {
			// Attempt 3 begins with the right head, straight after the 1.7-unit start wait.
			rightAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "But... what does yippee ki-yay mother****er even mean?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = "Mais... ça veut dire quoi youpi ki-yay pauvre con?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Aber... was bedeutet \"Yippie Yah Yeh Schweinebacke\" überhaupt?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "いや…イッピカイエーくそったれっていうのはいったいどういう意味なんだ？";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Mas ... o que significa yippee ki-yay, filho da p***?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Но ... что вообще значит Йиппи-кай?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "Pero... ¿qué significa yippee ki-yay hijo de p***?";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.3f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "I don't know. John McClane said it because the evil German guy called him \"Mr. Cowboy\".";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "J'en sais rien. John McClane le dit parce qu'un méchant allemand l'appelait \"Mister Cowboy\".";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Keine Ahnung, aber... John McClane sagte es, weil der böse Deutsche ihn \"Hr.Cowboy\" nannte.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "分からん。ジョン・マクレーンが言うには、悪いドイツ人の男が彼を「ミスター・カウボーイ」と呼んだからだそうだ。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Eu não sei. John McClane disse isso porque o alemão malvado chamou ele de \"Sr.Cowboy\".";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Я не знаю. Джон Макклейн сказал это потому, что злой немец назвал его \"Ковбой\"».";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "No lo sé.. John McClane lo dijo porque el villano alemán lo llamó \"Sr.Vaquero\".";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.6f);
			leftAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation * 2.5f);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "I guess it's something cowboys say.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Ça doit être un truc que disent les cowboys.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Ich schätze, es ist etwas, das Cowboys sagen.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "つまりそのセリフはカウボーイが言うものだと俺は思う。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Eu acho que é algo que os cowboys dizem.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Наверное, так говорят ковбои.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Supongo que es algo que dicen los vaqueros.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.3f);
			leftAnim.SetTrigger("go");
			// The pause of 8.5 gaps before the right head's question is the longest in DieHard.
			yield return new WaitForSeconds(standardWaitBetweenConversation * 8.5f);
			rightAnim.SetTrigger("appear");
			// The English text is written first, so if the language index matches no branch the
			// head still shows it rather than the previous line.
			rightSpeach.text = "So it was a western film?";
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "So it was a western film?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = "Donc c'est un western?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Es war also ein Westernfilm?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "西部劇映画\nだったのか？";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Então era um filme de faroeste?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Так это был вестерн?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "¿Entonces fue una película de vaqueros?";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.2f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation * 1f);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "No, I think people actually considered it a Christmas film.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Non, je crois que c'était même considéré comme un film de Noël.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Nein, ich glaube, die Leute sahen es tatsächlich als Weihnachtsfilm an.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "いや、実際にその映画はクリスマス映画\nと考えられていたと\n思うぜ。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Não, acho que as pessoas realmente o consideraram um filme de Natal.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Нет, я думаю, что люди на самом деле считали это рождественским фильмом.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "No, creo que la gente realmente la consideró una película navideña.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.5f);
			leftAnim.SetTrigger("go");
			yield break;
		}

		//Fourth time he is still hung up on the line
		if (menu.numberOfELevatorAttempts == 4) {
			// Attempt 4 adds four conversation gaps after the usual 1.7-unit start wait before the
			// right head speaks.
			yield return new WaitForSeconds(standardWaitBetweenConversation * 4f);
			rightAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "Nope, I'm not over it. \nIt's just such a weird thing to say.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = "Non mais ça me perturbe ton truc. C'est tellement bizarre de dire ça.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Nein, ich bin noch nicht drüber hinweg. Es ist nur so was seltsames zu sagen.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "なるほど、だが俺はそうは思わない。\nそれはすごいおかしいと思う。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Não, eu não engulo. É uma coisa tão estranha de se dizer.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Неa, я ещё не отошёл. Так странно об этом говорить.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "No, no lo he superado. Es una cosa tan rara de decir.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.2f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "We were fighting a mutant kraken like yesterday. How is this what you're hung up on?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Hier on se battait contre un kraken mutant et c'est ça qui te perturbe?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Wir haben erst gestern gegen eine Mutanten-Krake gekämpft. Wieso hängst du dich da so rein?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "俺たちは昨日突然変異のクラーケンと戦っていたんだぜ。お前はどうしてそんなことにこだわっているんだ？";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Estávamos lutando contra um kraken mutante tipo ontem. Como é que você fica preso nisso?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Как будто вчера мы боролись с мутантом кракеном. Как ты на этом зациклился?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Apenas ayer estábamos luchando contra un kraken mutante. ¿Cómo es esto con lo que estás obsesionado?";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.6f);
			leftAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation * 1.9f);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "Besides, before the Whippletons took over all media, it was a really popular film.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "D'ailleurs, c'était un film très connu avant que les Whippletons prennent le contrôle des médias.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Außerdem war der Film sehr beliebt, bevor die Whippletons alle Medien übernommen haben.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "それに、ホイップルトンがすべてのメディアを買収する前は、本当に人気のある映画だったんだ。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Além disso, antes dos Whippletons assumirem toda a mídia, era um filme muito popular.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Кроме того, до того, как Уипплтоны захватили все СМИ, это был действительно популярный фильм.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Además, antes de que los Whippletons se apoderaran de todos los medios, era una película muy popular.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.6f);
			leftAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation);
			rightAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "Sure, but if Maria Von Trapp had said \"Yodelayheehoo nazi-****s\" you wouldn't go around saying it.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = "D'accord mais si Maria Von Trapp avait dit \"yodelayheehoo pauvre nazi\", tu ne te serais pas mis à le répéter.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Hätte Maria von Trapp \"Yodelayheehoo Nazi-****s\" gesagt, würdest du das nicht sagen.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "確かに、もしマリア・フォン・トラップが「ヨーデレーヒーホー・ナチ糞」とか言っていたら、お前はそんなことをしゃべり散らすこともないだろう。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Claro, mas se Maria Von Trapp tivesse dito \"Yodelayheehoo nazistas de m****\", você não sairia por aí dizendo isso.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Конечно, но если бы Мария фон Трапп сказала << Йодль-и-у! наци*** ы>>, ты бы не болтал об этом направо и налево.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "Claro, pero si Maria Von Trapp hubiera dicho \"Yodelayheehoo ****s nazis\" no andarías por ahí diciéndolo.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 2f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "First off, who??";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Alors d'un, de qui tu parles?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Erstens, wer?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "え、誰だって??";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Em primeiro lugar, quem??";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Во-первых, кто ??";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Primero que nada, ¿quién?";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .8f);
			leftAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation * 1.9f);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "Secondly, I'm absolutely going to start saying \"Yodelayheehoo nazi-****s\" now.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Et de deux, je vais carrément me mettre à dire \"Yodelayhiihoo pauvre nazi\".";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Zweitens, ich werde jetzt auf jeden Fall anfangen, \"Yodelayheehoo Nazi-****s\" zu sagen.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "今俺は絶対に「ヨーデレーヒーホー・ナチ糞」って言うからな。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Em segundo lugar, com certeza vou começar a dizer \" Yodelayheehoo nazistas de m****\" agora.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Во-вторых, я точно сейчас начну говорить << Йодль-и-у! наци*** ы>>.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "En segundo lugar, ahora voy a comenzar a decir \"Yodelayheehoo ****s nazis\".";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.9f);
			leftAnim.SetTrigger("go");
			yield break;
		}

		//Fifth time the conversation moves on to other movies and strategy
		if (menu.numberOfELevatorAttempts == 5) {
			// Attempt 5 is the one that skips the start wait, so the left head speaks as soon as
			// the faces are taken over.
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "I can't believe you haven't seen Die Hard. Next you'll tell me you've never seen Princess Bride.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Je n'arrive pas à croire que tu ne connaisses pas Piège de cristal. Tu vas aussi me dire que tu n'as jamais vu Princess Bride?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Ich kann nicht glauben, dass du \"Stirb Langsam\" nicht gesehen hast. Als nächstes erzählst du mir, dass du noch nie \"Die Braut des Prinzen\" gesehen hast.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "ダイハードを見たことがないなんて信じられん。次に、お前はプリンセス・ブライド・ストーリーを見たことがないとか言うんだろうな。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Não acredito que você não viu Duro de Matar. Em seguida, você me dirá que nunca viu A Princesa Prometida.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Я не могу поверить, что ты не видел <<Крепкий Орешек>>. Скажи мне ещё, что ты никогда не видел << Принцессу - невесту >>.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				if (LanguageEvents.current.isLatinAmericanSpanish) {
					leftSpeach.text = "No puedo creer que nunca has visto Duro de matar. Luego me dirás que nunca has visto La princesa prometida.";
				} else {
					leftSpeach.text = "No puedo creer que nunca has visto Jungla de cristal. Luego me dirás que nunca has visto La princesa prometida.";
				}
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.6f);
			leftAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation);
			rightAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "Well, the Whippletons only let the remake stream on their internet, so I've just seen that.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = "J'ai vu le remake, Whippleton Internet nous laisse le voir en streaming.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Nun, Whippleton Internet lässt uns das Remake streamen, also habe ich nur das gesehen.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "ああそういえば、ホイップルトン・インターネットはリメイク版をストリーミングできるから、俺はそれを見たことあるぞ。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Bem, na Internet Whippleton dá pra assistir o remake, então eu só vi isso.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Ну, интернет Уипплтона позволяет нам транслировать римейк, так что я видел только его.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "Bueno, el Internet Whippleton nos permite transmitir la nueva versión, así que sólo he visto esa.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.8f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation * .2f);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "Whaaaaaaaaaaaaaaaat?!?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Quuooiii?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Waaaaaaaaaaaaaaaaas?!?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "なにィィィ？？";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "O queeeeeeeeeeeeeeee?!?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Чтооо?!?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "¿Quééééé?";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .6f);
			// The left "go" and the right "appear" fire on the same frame, with no gap between the
			// speakers.
			leftAnim.SetTrigger("go");
			rightAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "Hey, so maybe we should be using this time to strategize or something.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = "Bon, tu ne crois pas qu'on devrait plutôt être en train de réfléchir à une stratégie?";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Hey, vielleicht sollten wir die Zeit nutzen, um eine Strategie zu entwickeln oder so.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "おい、俺たちはこの時間を戦略を練ったり何かに使うべきだろう。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Ei, talvez nós devêssemos usar esse tempo para criar estratégias ou algo assim.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Эй, может быть, мы должны использовать это время, чтобы выработать стратегию.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "Oye, entonces quizás deberíamos estar usando este tiempo para crear estrategias o algo así.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.3f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation * 1.7f);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "Maybe so. Earlier I saw lumberjacks rappel down one of these shafts swinging chainsaws.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Peut-être, oui. Tout à l'heure, j'ai vu des bûcherons qui descendaient en rappel en brandissant des tronçonneuses.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Vielleicht. Vorhin sah ich Holzfäller sich von einem dieser Schächte abseilen und Kettensägen schwingen.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "ああ、賛成だ。以前、木こりがチェーンソーを揺らしながら、シャフトの1つを懸垂下降しているのを見た。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Talvez sim. Mais cedo eu vi lenhadores descerem por um desses eixos balançando motosserras.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Раньше я видел, как лесорубы спускаются по одному из этих валов, качая бензопилы.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Tal vez sea así. Anteriormente vi a unos leñadores hacer rappel en uno de estos conductos blandiendo motosierras.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.8f);
			leftAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation);
			rightAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "Exactly. And we keep trying to assault the same tower again and again without progress.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = "Voilà, tandis que nous on tente toujours en vain d'assaillir la même tour.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Ganz genau. Und wir versuchen immer wieder, denselben Turm anzugreifen, ohne dass es Fortschritte gibt.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "ああ、そうだ。\n進歩なく同じ塔を何度も何度も俺たちは襲撃し続けている。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Exatamente. E continuamos tentando atacar a mesma torre repetidamente, sem progresso.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Именно. И мы продолжаем пытаться атаковать одну и ту же башню снова и снова без прогресса.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "Exactamente. Y seguimos intentando asaltar la misma torre una y otra vez sin progreso.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.2f);
			rightAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "Yeah it's feeling like Groundhog's Day and this tower is Punxsutawney.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "C'est un peu comme Un Jour Sans Fin et la tour serait Punxsutawney.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Ja, es fühlt sich an wie Und täglich grüßt das Murmeltier und dieser Turm ist Punxsutawney.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "ああ、言ってみればそれは恋はデジャ・ブみたいな感じで、この塔はまるでパンクスタウニーだな。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Sim, parece o Feitiço do Tempo e esta torre é Punxsutawney.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Да, это похоже на День Сурка, и эта башня - Панксатони.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				if (LanguageEvents.current.isLatinAmericanSpanish) {
					leftSpeach.text = "Sí, se siente como Hechizo del tiempo y esta torre es Punxsutawney.";
				} else {
					leftSpeach.text = "Sí, se siente como Atrapado en el tiempo y esta torre es Punxsutawney.";
				}
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.3f);
			leftAnim.SetTrigger("go");
			yield return new WaitForSeconds(standardWaitBetweenConversation);
			rightAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "You stopped making sense again, so I'm going to assume that's another movie reference.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = "Je ne comprends plus rien donc je présume que c'est encore une référence de film.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Ich nehme an, das ist wieder eine Filmreferenz, da es sonst keinen Sinn ergibt.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "お前はまた意味が分からないことを言ってるみたいだな、それは別の映画からの引用だろう。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Você parou de fazer sentido de novo, então vou deduzir que é outra referência de filme.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Ты опять стал нести околесицу, поэтому я предположу, что это еще одна ссылка на фильм.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "Dejaste de tener sentido nuevamente, así que voy a asumir que es otra referencia de película.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.5f);
			rightAnim.SetTrigger("go");
			// Non-English players stop after the previous line; the closing right-head line exists
			// only in English.
			if (LanguageEvents.current.languageIndex != (int)LanguageEvents.Language.English) {
				yield break;
			}
			yield return new WaitForSeconds(standardWaitBetweenConversation * 1.4f);
			rightAnim.SetTrigger("appear");
			rightSpeach.text = "Dude, your references are out of control, and everyone knows it.";
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1.6f);
			rightAnim.SetTrigger("go");
			yield break;
		}

		// Attempt 6 is silent. Attempt 7 has a last exchange, and from attempt 8 on no branch
		// matches, so only the face takeover happens.
		if (menu.numberOfELevatorAttempts == 6) {
			yield break;
		}

		if (menu.numberOfELevatorAttempts == 7) {
			// Attempt 7 waits three stay units on top of the 1.7-unit start wait before the left
			// head speaks.
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 3f);
			leftAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				leftSpeach.text = "Yodelayheehoo nazi-****s!";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				leftSpeach.text = "Yodelayhiihoo pauvre nazis!";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				leftSpeach.text = "Yodelayheehoo Nazi-****s!";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "ヨーデレーヒーホー・ナチ糞！";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				leftSpeach.text = "Yodelayheehoo nazistas de m****!";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				leftSpeach.fontSize = 36;
				leftSpeach.lineSpacing = 1f;
				leftSpeach.text = "Йодль-и-у! наци*** ы";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				leftSpeach.text = "Yodelayheehoo ****s nazis!";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * .5f);
			// The left "go" and the right "appear" fire together, so the reply cuts straight in
			// after 0.5 stay units.
			leftAnim.SetTrigger("go");
			rightAnim.SetTrigger("appear");
			if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.English) {
				rightSpeach.text = "Nope. Stop.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.French) {
				rightSpeach.text = "Nan. Arrêtez.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.German) {
				rightSpeach.text = "Nee. Halt.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Japanese) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "いや。やめる。";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.BrazilianPortuguese) {
				rightSpeach.text = "Pare com isso";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Russian) {
				rightSpeach.fontSize = 36;
				rightSpeach.lineSpacing = 1f;
				rightSpeach.text = "Нет. Стоп.";
			} else if (LanguageEvents.current.languageIndex == (int)LanguageEvents.Language.Spanish) {
				rightSpeach.text = "Hemos terminado.";
			}
			yield return new WaitForSeconds(standardWaitToStayOnScreen * 1f);
			rightAnim.SetTrigger("go");
			yield break;
		}
	}




}
