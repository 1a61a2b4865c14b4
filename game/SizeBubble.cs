/*
 * Drives a sliced bubble sprite toward a named frame's size and a target color while shown, or
 * toward a 20x20 size and full transparency while hidden. SetFrame picks the frame and sets show;
 * Update eases each frame and lets the frame's object appear only when the bubble is nearly
 * opaque.
 */
using UnityEngine;

[System.Serializable]
public class SpeechFrame{
	public string name;
	public Vector2 dimensions;
	public GameObject obj; 
}

[System.Serializable]
public class SizeBubble : MonoBehaviour{
	public tk2dSlicedSprite bubbleSprite;
	public float timeOut;
	public SpeechFrame _currentFrame;
	public int _currentFrameId;
	public Vector2 currentDimensions;
	public bool loopSection;
	public Color toColor = Color.white;
	public SpeechFrame[] frames;
	public bool done;
	public bool show;

	// Use this for initialization
	public virtual void Start () {
		bubbleSprite = (tk2dSlicedSprite)GetComponent(typeof(tk2dSlicedSprite));
		
		timeOut = 1;
		_currentFrameId = -1;
	}
	
	public virtual void initFrame(){
	}
	
	// Update is called once per frame
	public virtual void Update () {
		timeOut -= Time.deltaTime;
		
		if (show){
			// Lerp by deltaTime*5 closes a fraction of the remaining gap each frame, about 8% at
			// 60 fps, so the change slows as it nears the target.
			this.bubbleSprite.dimensions = Vector2.Lerp(this.bubbleSprite.dimensions, this._currentFrame.dimensions, Time.deltaTime*5.0f);
			this.bubbleSprite.color = Color.Lerp(this.bubbleSprite.color, this.toColor, Time.deltaTime*5.0f);
		}else{
			this.bubbleSprite.dimensions = Vector2.Lerp(this.bubbleSprite.dimensions, Vector2.one*20.0f, Time.deltaTime*5.0f);
			this.bubbleSprite.color = Color.Lerp(this.bubbleSprite.color, Color.clear, Time.deltaTime*5.0f);
		}
		
		if (this._currentFrame.obj != null)
			this._currentFrame.obj.SetActive(this.bubbleSprite.color.a > 0.9f);
	}
	
	public virtual bool SetFrame(string frameName){
		foreach (SpeechFrame frame in frames){
			if (frame.name == frameName){
				// The old object is switched off only if a different object replaces it.
				if (_currentFrame.obj != null && _currentFrame.obj != frame.obj)
					_currentFrame.obj.SetActive(false);
				// Fields are copied into _currentFrame rather than replacing it with the matched
				// entry.
				_currentFrame.obj = frame.obj;
				_currentFrame.dimensions = frame.dimensions;
				show = true;
				return true;
			}
		}
		
		// An unknown name hides the bubble but keeps the last frame's object, which Update
		// switches off once alpha drops.
		show = false;
		
		return false;
	}
	
	public virtual void Main () {
	}
}
