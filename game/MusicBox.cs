/*
 * Adaptive music that crossfades between two AudioSources. A new track is loaded on the silent
 * source at the same sample position as the audible one. Update then waits for a rhythm-aligned
 * sample point, fades the volumes over fadeLength and flips toB. Intensity is driven by static
 * calls on the one instance: Escalate and Deescalate set flags handled on the next Update, and
 * SetTo queues a higher track in trackOnDeck. After 10 seconds without a SetTo refresh, trackDecay
 * allows a step down. Boss, win and game-over calls stop both sources, play one clip on sourceA
 * and set flags that freeze the adaptive logic. The noise bus fades in on the top two tracks.
 */
using UnityEngine;

[System.Serializable]
public class MusicBox : MonoBehaviour {
		public AudioClip[] tracks;

		public AudioSource sourceA;
		public AudioSource sourceB;
		public AudioSource noiseBus;

		/// <summary>
		/// When toB is true, sourceA is the audible source and the next crossfade goes to sourceB.
		/// </summary>
		public bool toB= true;
		public bool switching = false;

		public int currentTrack;

		public float fadeLength = 1;
		public float _fade = 0;

		//dynamics:

		public bool escalate = false;
		public bool deescalate = false;

		public float noiseTimer = 0;
		public float trackDecay = 0;

		//circumstantial tracks
		public AudioClip loseMusic;
		public AudioClip loseSting;
		public AudioClip winSong;
		private bool gameOver = false;
		private bool gameWon = false;

		private bool begun = false;


		[System.NonSerialized]
		public static MusicBox instance;
		private float chatterTimeout = 0.0f;

		public AudioClip bossMusic;
		public bool playingBossMusic = false;


		public bool canDeescalate = false;

		public bool permCanDeescalate = false;
		public int trackOnDeck;

		public bool elevator = false;


		public void OnDestroy(){
			if(instance == this)
				instance = null;
		}
		public void Awake()
		{
			// A newer MusicBox replaces the old one. Destroy here removes only the old component,
			// not its GameObject.
			if (instance != null)
    			Destroy(instance);
    		instance = this;
    		trackOnDeck = -1;
		}
		public void Start () {

			// The listener is muted in Start and set back to 1 at the top of every Update.
			AudioListener.volume = 0;
			// At least two tracks are required. Both sources start together so their sample
			// positions stay aligned.
			sourceA.clip = tracks[0];
			sourceB.clip = tracks[1];
			sourceA.Play();
			sourceB.volume = 0;
			sourceB.Play();

			currentTrack = 0;

			noiseBus.volume = 0;
			noiseBus.Play();

		}

		public static void Escalate(){
			instance.escalate = true;
		}

		public static bool Chatter(){

			// Returns true at most once per random 0.5 to 2 second window; Update counts
			// chatterTimeout down.
			if(instance.chatterTimeout < 0){
				instance.chatterTimeout = Random.Range(0.5f,2f);
				return true;
			}
			return false;
		}

		public static void Deescalate(){
			instance.deescalate = true;

		}

		public static void SetTo(int track){
			// A track is queued only if it is above both the queued and current tracks. For
			// example, with current 2 and nothing queued, SetTo(3) queues 3 and SetTo(1) is
			// ignored. Asking for the current track only resets its decay timer.
			if(instance.trackOnDeck < track && instance.currentTrack < track)	{
				instance.trackOnDeck = track;
				instance.trackDecay = 0;
			}
			else if(instance.currentTrack == track)
			instance.trackDecay = 0;
			 //is the track on deck more important than the existing track?
		}

		public static void StopMusic(){
			instance._StopMusic();
		}

		public static void WonGame(){
			instance._Win();
		}
		public static void BossFight(){
			instance.SwitchToBossMusic();
		}

		public void _StopMusic(){
			sourceA.Stop();
			sourceB.Stop();
			noiseBus.Stop();
			// Setting playingBossMusic here is what halts the adaptive branch of Update for game
			// over and win as well.
			playingBossMusic = true;
		}

		public static void GameOver(){
			instance._GameOver();
		}

		public void _GameOver(){
			_StopMusic();
			gameOver = true;
			sourceA.loop = false;
			sourceA.clip = loseSting;
			sourceA.timeSamples = 0;
			sourceA.volume = 1;
			sourceA.Play();
			//lose stuff
		}

		public void _Win(){
			_StopMusic();
			gameWon = true;
			sourceA.clip = winSong;
			sourceA.timeSamples = 0;
			sourceA.volume = 1;
			sourceA.Play();
		}

		public void SwitchToBossMusic(){
			_StopMusic();
			sourceA.loop = true;
			sourceA.clip = bossMusic;
			sourceA.timeSamples = 0;
			sourceA.volume = 1;
			sourceA.Play();

		}



		public void Update () {
			AudioListener.volume = 1;
			trackDecay -= Time.deltaTime;
			chatterTimeout -= Time.deltaTime;
			// The lose sting does not loop; once it ends, the looping loseMusic starts in its
			// place.
			if(gameOver && !sourceA.isPlaying){
				sourceA.clip = loseMusic;
				sourceA.loop = true;
				sourceA.timeSamples = 0;
				sourceA.Play();
			}
			if(playingBossMusic || gameOver || gameWon)
				return;

			// trackDecay is reset to 0 whenever a track is chosen or refreshed, so this takes 10
			// seconds without a refresh.
			if(trackDecay < -10)
				canDeescalate = true;
			if(escalate){
				_Escalate();
				escalate = false;
			}
			if(deescalate){
				_Deescalate();
				deescalate = false;

			}

			// The noise rises when on one of the top two tracks, for example track 3 or 4 of 5. It
			// rises at rate deltaTime and falls at 0.3 times that.
			if(currentTrack >= tracks.Length -2){

				noiseBus.volume = Mathf.Lerp(noiseBus.volume, 1, Time.deltaTime);

			}else{

				noiseBus.volume = Mathf.Lerp(noiseBus.volume, 0, Time.deltaTime *.3f);
			}

			if(!switching){
				// The music steps down one level only when nothing is queued, it is above track 0
				// and permCanDeescalate is off. Setting _fade to -2.5 makes this crossfade take
				// 2.5 seconds longer before the final snap.
				if(trackOnDeck == -1 && canDeescalate && currentTrack > 0 && !permCanDeescalate){
					_SetTo(Mathf.Max(currentTrack - 1, 0));
					_fade = -2.5f;
					canDeescalate = false;
					trackDecay = 0;
				}else if( trackOnDeck == currentTrack){
					Debug.Log("What the fuck? It shouldn't have become the track on deck if it was the same.");
				}else if(trackOnDeck > currentTrack){
					_SetTo(trackOnDeck);
					trackOnDeck = -1;
					canDeescalate = false;
					trackDecay = 0;
				}
			}else{


				// current is the sample position of the source that is audible now.
				int current;
				if(toB)
					current = sourceA.timeSamples;
				else
					current = sourceB.timeSamples;

				//if not begun and is not in an appropriate place to restart... return.
				if(!begun)
					if(current % (22050*1.25f) > Time.deltaTime * 2 * 44100)
						return;
				// Entering the last track restarts the noise bus from its first sample when the
				// fade begins.
				if(currentTrack == tracks.Length - 1 && !begun)
					noiseBus.timeSamples = 0;
				begun = true;

				_fade = _fade + Time.deltaTime;
				//sync things


				if(toB){
					sourceA.volume = Mathf.Lerp(sourceA.volume, 0, Time.deltaTime * 1/fadeLength);
					sourceB.volume = Mathf.Lerp(sourceB.volume, 1, Time.deltaTime * 1/fadeLength);
				}else{
					sourceA.volume = Mathf.Lerp(sourceA.volume, 1, Time.deltaTime * 1/fadeLength);
					sourceB.volume = Mathf.Lerp(sourceB.volume, 0, Time.deltaTime * 1/fadeLength);
				}
				// Lerp only approaches its target, so once the fade time has passed the volumes
				// are snapped and toB flips for the next switch.
				if(_fade > fadeLength){
					if(toB){
						sourceA.volume = 0;
						sourceB.volume = 1;
					}else{
						sourceA.volume = 1;
						sourceB.volume = 0;
					}
					toB = !toB;

					switching = false;
					_fade = 0;
				}
			}

		}

		public void _Escalate(){
			if(!elevator){
				// Escalation is clamped to the last track. A queued track that is no longer above
				// the new current track is discarded.
				_SetTo(Mathf.Min(currentTrack+1,tracks.Length-1));
				if(trackOnDeck <= currentTrack)
					trackOnDeck = -1;
			}
		}

		public void _Deescalate(){
			if(!elevator && !permCanDeescalate){
				_SetTo(Mathf.Max(currentTrack - 1, 0));
			}
		}

		public void ElevatorMusic(){
			// This forces track 0 and starts a crossfade even when elevator is set, because it
			// bypasses _SetTo.
			currentTrack = 0;
			if(toB){
				sourceB.clip = tracks[currentTrack];
				sourceB.Play();
				sourceB.timeSamples = sourceA.timeSamples;
			}else{
				sourceA.clip = tracks[currentTrack];
				sourceA.Play();
				sourceA.timeSamples = sourceB.timeSamples;

			}
			begun = false;
			switching = true;

		}
		public void HallwayMusic(){
			currentTrack = 1;
			if(toB){
				sourceB.clip = tracks[currentTrack];
				sourceB.Play();

			}else{
				sourceA.clip = tracks[currentTrack];
				sourceA.Play();
				sourceA.timeSamples = sourceB.timeSamples;
			}

			begun = false;
			switching = true;

		}

		public void _SetTo(int track){
			// currentTrack is updated even when boss music or elevator mode skips the audio
			// change, so the level keeps being tracked.
			currentTrack = track;
			if(playingBossMusic || elevator)
				return;
			if(toB){
				sourceB.clip = tracks[currentTrack];
				sourceB.Play();
				// timeSamples is set after Play so the new track continues in step with the
				// audible one.
				sourceB.timeSamples = sourceA.timeSamples;
			}else{
				sourceA.clip = tracks[currentTrack];
				sourceA.Play();
				sourceA.timeSamples = sourceB.timeSamples;
			}

			begun = false;
			switching = true;

		}
}
