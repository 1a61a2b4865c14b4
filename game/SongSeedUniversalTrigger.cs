using UnityEngine;
using System.Collections.Generic;
using System;

/// <summary>
/// Calls one MusicManager method when the selected Unity event fires. Every handler first checks
/// trigger, so all other events do nothing. Exactly one function branch runs per call, and a
/// function value not listed does nothing.
/// </summary>
public class SongSeedUniversalTrigger : MonoBehaviour
{

	/// <summary>
	/// Needed by every function except PauseAll, UnpauseAll, StopAll and SetVolumeAll, which are
	/// called on the class itself.
	/// </summary>
	public MusicManager musicManager;					//Reference to the MusicManager you are working with.

	public TriggerVia trigger;							//How music event or method is initiated.

	public ColliderMatching colliderMatches;			//If triggering via a collider event (by using a defined collider collection).

	/// <summary>
	/// Compared exactly and case-sensitively with gameObject.name. Instantiated objects carry a
	/// "(Clone)" suffix, so a bare prefab name will not match them.
	/// </summary>
	public string colliderName = string.Empty;			//Name of the collider to spawn from.

	/// <summary>
	/// Compared with == against gameObject.tag, so the tag must match exactly.
	/// </summary>
	public string tagName = string.Empty;				//TagName of the collider trigger.

	public MusicFunction function;						//MusicManager method that you wish to trigger.

	public KeyCode keyCode;								//If triggering music method via a key press.

	public MouseButton mouseButton;						//If triggering music method via a mouse press.

	/// <summary>
	/// A layer index from 0 to 31, compared with gameObject.layer. It is not a LayerMask bit value.
	/// </summary>
	public int layerInt;								//If triggering music via a layer collider match.

	/// <summary>
	/// Compared by GameObject, so any collider on this object matches.
	/// </summary>
	public GameObject specificGO;						//If triggering via specific Collider match.

	public float blendTime;								//Amount of time in seconds the music method will blend with becoming current.

	/// <summary>
	/// Each number is read only by the functions of its own kind.
	/// </summary>
	public int bridgeNumber;							//MusicEvent holds with default bridge it has.

	public int loopNumber;								//MusicEvent holds the default loop it has.

	public int outroNumber;								//MusicEvent holds the default outro it has.

	/// <summary>
	/// fadeTime and setVolume are read only by SetVolume and SetVolumeAll.
	/// </summary>
	public float fadeTime;								//If selecting a SetVolume method, how long the fade takes.

	public float setVolume;								//Volume level within the range of 0.0 to 1.0.


	//List of embedded music found in the audioClipFilenameList
	public string[] audioClipFilenameList = new string[] { };	//List of MusicEventPlaylists seeded.



	//SongSeed Universal Trigger - This script exists in the Project as a way to control SongSeed without knowledge of which event you are working with.
	//It uses a functionTrigger to control the Music Manager Object.
	void TriggerMusicFunction()
	{
		//If call is made to methods that select specific music event within the playlist by number (loop, bridge, outro)
		//then there needs to be integer value in the script (for passing integer through these functions).

		//Loop Music Method (if you choose these, you can chose a loopNumber integer to set the loop) SEE INSPECTOR.
		if (function == MusicFunction.LoopImmediate)
		{
			musicManager.LoopImmediate(blendTime,loopNumber);
		}
		else if (function == MusicFunction.LoopPost)
		{
			musicManager.LoopPost(blendTime,loopNumber);
		}

		//Bridge Loop Music Method (if you choose these, you can chose a bridgeNumber and a loopNumber integer to set the bridge/loop) SEE INSPECTOR.
		else if (function == MusicFunction.BridgeLoopImmediate)
		{
			musicManager.BridgeLoopImmediate(blendTime, bridgeNumber, loopNumber);
		}
		else if (function == MusicFunction.BridgeLoopPost)
		{
			musicManager.BridgeLoopPost(blendTime, bridgeNumber, loopNumber);
		}

		//Outro Music Method (if you choose these, you can chose an outroNumber integer to set the outro) SEE INSPECTOR.
		else if (function == MusicFunction.OutroImmediate)
		{
			musicManager.OutroImmediate(blendTime,outroNumber);
		}
		else if (function == MusicFunction.OutroPost)
		{
			musicManager.OutroPost(blendTime, outroNumber);
		}
		//Methods that are not playing music playlist (pause, unpause, stop, etc.) can be addressed by selecting any music number (Loop). This does not select music defined in the playlist.
		//They calls function so there is no music in process (music events were not called).
		else if (function == MusicFunction.Pause)
		{
			musicManager.Pause();
		}
		else if (function == MusicFunction.PauseAll)
		{
			MusicManager.PauseAll();
		}
		else if (function == MusicFunction.Unpause)
		{
			musicManager.Unpause();
		}
		else if (function == MusicFunction.UnpauseAll)
		{
			MusicManager.UnpauseAll();
		}
		else if (function == MusicFunction.Stop)
		{
			musicManager.Stop();
		}
		else if (function == MusicFunction.StopAll)
		{
			MusicManager.StopAll();
		}
		else if (function == MusicFunction.SetVolume)
		{
			musicManager.SetVolume(fadeTime, setVolume);
		}
		else if (function == MusicFunction.SetVolumeAll)
		{
			MusicManager.SetVolumeAll(fadeTime, setVolume);
		}
		else if (function == MusicFunction.LoadMusicList)
		{
			musicManager.LoadAudioClips();
		}
		else if (function == MusicFunction.LoadMusicListAll)
		{
			// Unlike the other *All functions, this one goes through the instance, so musicManager
			// must be assigned.
			musicManager.LoadAudioClipsAll();
		}
		else if (function == MusicFunction.UnloadMusicList)
		{
			musicManager.UnloadResources();
		}
	}



	//Various select methods for determining which event will call the method function defined in SongSeed.
	void OnBecameInvisible()
	{
		// Needs a Renderer on this object. Any camera counts, including the Scene view camera in
		// the editor.
		if (trigger == TriggerVia.OnBecameInvisible)
		{
			TriggerMusicFunction();
		}
	}

	void OnBecameVisible()
	{
		if (trigger == TriggerVia.OnBecameVisible)
		{
			TriggerMusicFunction();
		}
	}


	void OnCollisionEnter(Collision collision)
	{
		if (trigger == TriggerVia.OnCollisionEnter)
		{
			// Only the selected matching mode is tested. If it does not match, nothing happens.
			if (colliderMatches == ColliderMatching.ByAnyCollider)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderName && collision.gameObject.name == colliderName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderTag && collision.gameObject.tag == tagName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderLayer && collision.gameObject.layer == layerInt)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches== ColliderMatching.BySpecificCollider && collision.gameObject == specificGO)
			{
				TriggerMusicFunction();
			}
		}
	}

	/// <summary>
	/// Same matching rules as OnCollisionEnter, fed by 2D physics.
	/// </summary>
	void OnCollisionEnter2D(Collision2D collision2d)
	{
		if (trigger == TriggerVia.OnCollisionEnter2D)
		{
			if (colliderMatches == ColliderMatching.ByAnyCollider)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderName && collision2d.gameObject.name == colliderName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderTag && collision2d.gameObject.tag == tagName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderLayer && collision2d.gameObject.layer == layerInt)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.BySpecificCollider && collision2d.gameObject == specificGO)
			{
				TriggerMusicFunction();
			}
		}
	}

	/// <summary>
	/// Same matching rules as OnCollisionEnter.
	/// </summary>
	void OnCollisionExit(Collision collision)
	{
		if (trigger == TriggerVia.OnCollisionExit)
		{
			if (colliderMatches == ColliderMatching.ByAnyCollider)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderName && collision.gameObject.name == colliderName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderTag && collision.gameObject.tag == tagName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderLayer && collision.gameObject.layer == layerInt)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.BySpecificCollider && collision.gameObject == specificGO)
			{
				TriggerMusicFunction();
			}
		}
	}

	void OnCollisionExit2D(Collision2D collision2d)
	{
		if (trigger == TriggerVia.OnCollisionExit2D)
		{
			if (colliderMatches == ColliderMatching.ByAnyCollider)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderName && collision2d.gameObject.name == colliderName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderTag && collision2d.gameObject.tag == tagName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderLayer && collision2d.gameObject.layer == layerInt)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.BySpecificCollider && collision2d.gameObject == specificGO)
			{
				TriggerMusicFunction();
			}
		}
	}


	/// <summary>
	/// Unity sends this for each hit during CharacterController movement, so the function can fire
	/// many times. colliderMatches is not consulted here.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit)
	{
		if (trigger == TriggerVia.OnControllerColliderHit)
		{
			TriggerMusicFunction();
		}
	}


	void OnDestroy()
	{
		if (trigger == TriggerVia.OnDestroy)
		{
			TriggerMusicFunction();
		}
	}

	void OnDisable()
	{
		if (trigger == TriggerVia.OnDisable)
		{
			TriggerMusicFunction();
		}
	}

	/// <summary>
	/// Fires on every re-enable, not only the first, and runs before Start.
	/// </summary>
	void OnEnable()
	{
		if (trigger == TriggerVia.OnEnable)
		{
			TriggerMusicFunction();
		}
	}

	void OnLevelWasLoaded()
	{
		if (trigger == TriggerVia.OnLevelWasLoaded)
		{
			TriggerMusicFunction();
		}
	}

	/// <summary>
	/// Mouse events need a Collider on this object.
	/// </summary>
	void OnMouseDown()
	{
		if (trigger == TriggerVia.OnMouseDown)
		{
			TriggerMusicFunction();
		}
	}

	void OnMouseEnter()
	{
		if (trigger == TriggerVia.OnMouseEnter)
		{
			TriggerMusicFunction();
		}
	}

	void OnMouseExit()
	{
		if (trigger == TriggerVia.OnMouseExit)
		{
			TriggerMusicFunction();
		}
	}

	void OnMouseUp()
	{
		if (trigger == TriggerVia.OnMouseUp)
		{
			TriggerMusicFunction();
		}
	}

	void OnMouseUpAsButton()
	{
		// Fires only when the button is released over the same collider it was pressed on.
		if (trigger == TriggerVia.OnMouseUpAsButton)
		{
			TriggerMusicFunction();
		}
	}

	/// <summary>
	/// Fires when either collider is a trigger. Same matching rules as OnCollisionEnter.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if (trigger == TriggerVia.OnTriggerEnter)
		{
			if (colliderMatches == ColliderMatching.ByAnyCollider)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderName && collider.gameObject.name == colliderName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderTag && collider.gameObject.tag == tagName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderLayer && collider.gameObject.layer == layerInt)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.BySpecificCollider && collider.gameObject == specificGO)
			{
				TriggerMusicFunction();
			}
		}
	}


	void OnTriggerEnter2D(Collider2D collider2d)
	{
		if (trigger == TriggerVia.OnTriggerEnter2D)
		{
			if (colliderMatches == ColliderMatching.ByAnyCollider)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderName && collider2d.gameObject.name == colliderName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderTag && collider2d.gameObject.tag == tagName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderLayer && collider2d.gameObject.layer == layerInt)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.BySpecificCollider && collider2d.gameObject == specificGO)
			{
				TriggerMusicFunction();
			}
		}
	}

	void OnTriggerExit(Collider collider)
	{
		if (trigger == TriggerVia.OnTriggerExit)
		{
			if (colliderMatches == ColliderMatching.ByAnyCollider)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderName && collider.gameObject.name == colliderName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderTag && collider.gameObject.tag == tagName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderLayer && collider.gameObject.layer == layerInt)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.BySpecificCollider && collider.gameObject == specificGO)
			{
				TriggerMusicFunction();
			}
		}
	}


	void OnTriggerExit2D(Collider2D collider2d)
	{
		if (trigger == TriggerVia.OnTriggerExit2D)
		{
			if (colliderMatches == ColliderMatching.ByAnyCollider)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderName && collider2d.gameObject.name == colliderName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderTag && collider2d.gameObject.tag == tagName)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.ByColliderLayer && collider2d.gameObject.layer == layerInt)
			{
				TriggerMusicFunction();
			}
			else if (colliderMatches == ColliderMatching.BySpecificCollider && collider2d.gameObject == specificGO)
			{
				TriggerMusicFunction();
			}
		}
	}

	/// <summary>
	/// Entry point for SendMessage or direct calls. It acts only when trigger is OnSendMessage.
	/// </summary>
	public void CustomTrigger()
	{
		if (trigger == TriggerVia.OnSendMessage)
		{
			TriggerMusicFunction();
		}
	}


	//This way for controlling music (called from code that is within this file)
	void Start()
	{
		// Runs once, in the first frame the component is enabled.
		if (trigger == TriggerVia.Start)
		{
			TriggerMusicFunction();
		}
	}

	void Update()
	{
		// Input is polled every frame, and only the selected input mode is checked.
		if (trigger == TriggerVia.InputGetKeyDown)
		{
			if (Input.GetKeyDown(keyCode))
			{
				TriggerMusicFunction();
			}
		}

		else if (trigger == TriggerVia.InputGetKeyUp)
		{
			if (Input.GetKeyUp(keyCode))
			{
				TriggerMusicFunction();
			}
		}

		else if (trigger == TriggerVia.InputAnyKeyDown)
		{
			if (Input.anyKeyDown)
			{
				TriggerMusicFunction();
			}
		}

		else if (trigger == TriggerVia.InputGetMouseButtonDown)
		{
			// The enum counts from None = 0, so one less than its integer is Unity's button index:
			// 0 left, 1 right, 2 middle.
			if (Input.GetMouseButtonDown(Convert.ToInt32(mouseButton) - 1))
			{
				TriggerMusicFunction();
			}
		}

		else if (trigger == TriggerVia.InputGetMouseButtonUp)
		{
			if (Input.GetMouseButtonUp(Convert.ToInt32(mouseButton) - 1))
			{
				TriggerMusicFunction();
			}
		}
	}
}
