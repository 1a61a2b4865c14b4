/*
 * Moves the object between its start local position and a point throwDistance below it, driven by
 * animation events on parentAnimation. The handler set in Start replaces any handler already
 * assigned.
 */
using UnityEngine;

[System.Serializable]
public class moveWithButton : MonoBehaviour {
		public Vector3 initialPosition;
		public tk2dSpriteAnimator parentAnimation;
		public bool isDown = false;
		public float throwDistance = 0;

		public void Start () {
			initialPosition = transform.localPosition;
			parentAnimation.AnimationEventTriggered = Toggle;
		}

		public void Toggle (tk2dSpriteAnimator anim, tk2dSpriteAnimationClip clip, int frame) {


			// An event on frame 0 returns to the rest position with isDown true; later frames
			// lower the object and set isDown false.
			if(frame > 0){
				transform.localPosition = initialPosition + (Vector3.up * -throwDistance);
				isDown = false;
			} else {
				transform.localPosition = initialPosition;
				isDown = true;
			}

		}
}
