// Stand-in for Spine's Unity runtime (SkeletonAnimation): written from the game's calls; not Esoteric Software's code.
using System;
using UnityEngine;

// Global namespace: the game names it with and without `using Spine;`. Setting AnimationName starts
// that animation on track 0 with the current loop flag (the same name again leaves it running);
// Update advances the state on the frame clock.
public class SkeletonAnimation : MonoBehaviour
{
	// Shared by copies of the object, like the skeleton data asset.
	public Spine.SkeletonData skeletonData;
	public bool loop;
	[SerializeField] string _animationName;

	[NonSerialized] Spine.AnimationState animationState;
	[NonSerialized] Spine.Skeleton skeletonValue;

	public Spine.AnimationState state
	{
		get
		{
			if (animationState == null)
			{
				animationState = new Spine.AnimationState(skeletonData);
				if (!string.IsNullOrEmpty(_animationName))
				{
					animationState.SetAnimation(0, _animationName, loop);
				}
			}
			return animationState;
		}
	}

	public Spine.Skeleton skeleton
	{
		get
		{
			if (skeletonValue == null)
			{
				skeletonValue = new Spine.Skeleton();
			}
			return skeletonValue;
		}
	}

	public string AnimationName
	{
		get
		{
			Spine.TrackEntry entry = state.GetCurrent(0);
			return entry == null ? null : entry.Animation.Name;
		}
		set
		{
			Spine.AnimationState s = state;
			if (value == AnimationName)
			{
				return;
			}
			_animationName = value;
			if (string.IsNullOrEmpty(value))
			{
				s.ClearTrack(0);
			}
			else
			{
				s.SetAnimation(0, value, loop);
			}
		}
	}

	void Update()
	{
		state.Update(Time.deltaTime);
	}
}
