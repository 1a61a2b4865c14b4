/*
 * On start, plays the "Blank" clip on otherAnim if one is assigned. All other methods are empty.
 */
using UnityEngine;


[System.Serializable]
public class FollowDistance : MonoBehaviour
{
		public float distance = 3.5f;
		
		public SpriteRenderer anim;
		
		public tk2dSpriteAnimator otherAnim;
		
		public float timer;

		public virtual void Start()
		{
			if (otherAnim != null)
			{
				otherAnim.Play("Blank");
			}
		}

		public virtual void MakeVisible()
		{
		}

		public virtual void Update()
		{
		}

		public virtual void Main()
		{
		}
}
