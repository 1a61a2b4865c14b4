// Stand-in for the Unity engine (UnityEngine.RectTransform): written from the game's calls; not Unity's code.
// Anchors and anchored position are kept, not laid out. RectTransform.Adopt(go) puts one in place of go's plain Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	[Serializable]
	public sealed class RectTransform : Transform
	{
		[SerializeField] internal Vector2 anchorMinValue = new Vector2(0.5f, 0.5f);
		[SerializeField] internal Vector2 anchorMaxValue = new Vector2(0.5f, 0.5f);
		[SerializeField] internal Vector2 anchoredPositionValue;

		public Vector2 anchorMin
		{
			get { return anchorMinValue; }
			set { anchorMinValue = value; }
		}

		public Vector2 anchorMax
		{
			get { return anchorMaxValue; }
			set { anchorMaxValue = value; }
		}

		public Vector2 anchoredPosition
		{
			get { return anchoredPositionValue; }
			set { anchoredPositionValue = value; }
		}

		/// Gives the object a RectTransform in place of its plain Transform (also after AddComponent<RectTransform>()),
		/// keeping its parent, sibling place, children and local position, rotation and scale; returns it.
		public static RectTransform Adopt(GameObject go)
		{
			RectTransform rect = go.components.Find(c => c is RectTransform) as RectTransform;
			if (rect == null)
			{
				rect = new RectTransform();
				go.Attach(rect);
			}
			Transform old = go.components.Find(c => c is Transform && c != rect) as Transform;
			go.transformComponent = rect;
			if (old == null)
			{
				return rect;
			}
			go.components.Remove(rect);
			go.components[go.components.IndexOf(old)] = rect;
			rect.localPositionValue = old.localPositionValue;
			rect.localRotationValue = old.localRotationValue;
			rect.localScaleValue = old.localScaleValue;
			rect.parentTransform = old.parentTransform;
			if (old.parentTransform != null)
			{
				List<Transform> siblings = old.parentTransform.children;
				siblings[siblings.IndexOf(old)] = rect;
			}
			rect.children = old.children;
			foreach (Transform child in rect.children)
			{
				child.parentTransform = rect;
			}
			old.children = new List<Transform>();
			old.parentTransform = null;
			old.destroyed = true;
			return rect;
		}
	}
}
