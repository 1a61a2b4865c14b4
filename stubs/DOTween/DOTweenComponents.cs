// Stand-in for DOTween Pro (DOTweenAnimation, DOTweenPath components): written from the game's calls; not Demigiant's code.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
	public enum DOTweenAnimationType { None, Move, LocalMove, Rotate, Scale }
}

namespace DG.Tweening
{
	// Makes its tween on Awake from the inspector values: the object's position, rotation or scale
	// from the value when the tween starts to endValueV3 (added to it when isRelative). None only
	// keeps time.
	public class DOTweenAnimation : MonoBehaviour
	{
		public DOTweenAnimationType animationType;
		public Vector3 endValueV3;
		public bool isRelative;
		public float duration = 1f;
		public float delay;
		public Ease easeType = Ease.OutQuad;
		public int loops = 1;
		public LoopType loopType;
		public bool autoPlay = true;
		public bool autoKill = true;

		[NonSerialized] public Tween tween;

		void Awake()
		{
			Transform t = transform;
			Vector3 from = Vector3.zero;
			Vector3 to = Vector3.zero;
			tween = new Tweener(t, duration, () =>
			{
				from = Read(t);
				to = isRelative ? from + endValueV3 : endValueV3;
			}, p => Write(t, from + (to - from) * p));
			tween.delay = delay;
			tween.ease = easeType;
			tween.loops = loops;
			tween.loopType = loopType;
			tween.autoKill = autoKill;
			tween.Begin(autoPlay);
		}

		Vector3 Read(Transform t)
		{
			switch (animationType)
			{
				case DOTweenAnimationType.Move:
					return t.position;
				case DOTweenAnimationType.LocalMove:
					return t.localPosition;
				case DOTweenAnimationType.Rotate:
					return t.eulerAngles;
				case DOTweenAnimationType.Scale:
					return t.localScale;
				default:
					return Vector3.zero;
			}
		}

		void Write(Transform t, Vector3 value)
		{
			switch (animationType)
			{
				case DOTweenAnimationType.Move:
					t.position = value;
					break;
				case DOTweenAnimationType.LocalMove:
					t.localPosition = value;
					break;
				case DOTweenAnimationType.Rotate:
					t.rotation = Quaternion.Euler(value);
					break;
				case DOTweenAnimationType.Scale:
					t.localScale = value;
					break;
			}
		}
	}

	// Makes a path tween on Awake through the waypoints wps (local when isLocal), starting from where
	// the object is when the tween starts.
	public class DOTweenPath : MonoBehaviour
	{
		public List<Vector3> wps = new List<Vector3>();
		public float duration = 1f;
		public float delay;
		public Ease easeType = Ease.OutQuad;
		public int loops = 1;
		public LoopType loopType;
		public bool isLocal;
		public bool autoPlay = true;
		public bool autoKill = true;

		[NonSerialized] public Tween tween;

		void Awake()
		{
			tween = ShortcutExtensions.PathTween(transform, wps.ToArray(), duration, isLocal);
			tween.delay = delay;
			tween.ease = easeType;
			tween.loops = loops;
			tween.loopType = loopType;
			tween.autoKill = autoKill;
			tween.Begin(autoPlay);
		}

		public void DOPlayBackwards()
		{
			if (tween != null)
			{
				tween.PlayBackwards();
			}
		}
	}
}
