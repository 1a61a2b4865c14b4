// Stand-in for Unity UI (UnityEngine.UI: Graphic, Text, Image, Selectable, Button, Slider, ScrollRect): written from the game's calls; not Unity's code.
// The components keep their state; nothing is drawn. Button.onClick is run by the host's `click NAME`; Slider.onValueChanged when its value changes.
using System;
using UnityEngine.Events;

namespace UnityEngine
{
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

namespace UnityEngine.UI
{
	[Serializable]
	public class Graphic : MonoBehaviour
	{
		[SerializeField] internal Color colorValue = Color.white;

		public Color color
		{
			get { return colorValue; }
			set { colorValue = value; }
		}
	}

	[Serializable]
	public class Text : Graphic
	{
		[SerializeField] internal string textValue = "";
		[SerializeField] internal Font fontValue;
		[SerializeField] internal int fontSizeValue = 14;
		[SerializeField] internal float lineSpacingValue = 1f;
		[SerializeField] internal TextAnchor alignmentValue = TextAnchor.UpperLeft;

		public string text
		{
			get { return textValue; }
			set { textValue = value ?? ""; }
		}

		public Font font
		{
			get { return fontValue; }
			set { fontValue = value; }
		}

		public int fontSize
		{
			get { return fontSizeValue; }
			set { fontSizeValue = value; }
		}

		public float lineSpacing
		{
			get { return lineSpacingValue; }
			set { lineSpacingValue = value; }
		}

		public TextAnchor alignment
		{
			get { return alignmentValue; }
			set { alignmentValue = value; }
		}
	}

	[Serializable]
	public class Image : Graphic
	{
		[SerializeField] internal Sprite spriteValue;

		public Sprite sprite
		{
			get { return spriteValue; }
			set { spriteValue = value; }
		}
	}

	[Serializable]
	public struct SpriteState
	{
		public Sprite highlightedSprite;
		public Sprite pressedSprite;
	}

	[Serializable]
	public class Selectable : MonoBehaviour
	{
		[SerializeField] internal Image imageValue;
		[SerializeField] internal SpriteState spriteStateValue;

		/// The target image; without one set, the Image on the same object.
		public Image image
		{
			get { return imageValue != null ? imageValue : GetComponent<Image>(); }
			set { imageValue = value; }
		}

		public SpriteState spriteState
		{
			get { return spriteStateValue; }
			set { spriteStateValue = value; }
		}
	}

	[Serializable]
	public class Button : Selectable
	{
		// Listeners are runtime state: a clone starts with none, as in Unity.
		[NonSerialized] UnityEvent onClickEvent = new UnityEvent();

		public UnityEvent onClick
		{
			get { return onClickEvent; }
			set { onClickEvent = value; }
		}
	}

	[Serializable]
	public class Slider : Selectable
	{
		[SerializeField] internal float minValueField;
		[SerializeField] internal float maxValueField = 1f;
		[SerializeField] internal float valueField;

		public float minValue
		{
			get { return minValueField; }
			set { minValueField = value; this.value = valueField; }
		}

		public float maxValue
		{
			get { return maxValueField; }
			set { maxValueField = value; this.value = valueField; }
		}

		// Listeners are runtime state: a clone starts with none, as in Unity.
		[NonSerialized] SliderEvent onValueChangedEvent = new SliderEvent();

		/// Told the new value whenever value changes, as when the player moves the slider.
		public SliderEvent onValueChanged
		{
			get { return onValueChangedEvent; }
			set { onValueChangedEvent = value; }
		}

		public float value
		{
			get { return valueField; }
			set
			{
				float old = valueField;
				valueField = Mathf.Clamp(value, minValueField, maxValueField);
				if (valueField != old)
				{
					onValueChangedEvent.Invoke(valueField);
				}
			}
		}

		[Serializable]
		public class SliderEvent : UnityEvent<float>
		{
		}
	}

	[Serializable]
	public class ScrollRect : MonoBehaviour
	{
		[SerializeField] internal float verticalPosition = 1f;

		public float verticalNormalizedPosition
		{
			get { return verticalPosition; }
			set { verticalPosition = value; }
		}
	}
}
