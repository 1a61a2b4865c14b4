/*
 * Shows a blinking prompt on two stacked text meshes. On enable it picks the text for the current
 * language from one of three string arrays and makes both meshes transparent. Each frame after an
 * optional delay, it fades the top mesh between color and half alpha, and the bottom mesh between
 * shaddowColor and half alpha, on the same timing.
 */
using System.Collections;
using System.Collections.Generic;
using Rewired;
using UnityEngine;
using UnityEngine.Serialization;

public class Prompts : MonoBehaviour
{
	public float blinkTime;

	public Color color;

	public Color shaddowColor;

	private Color fadeOutColor;

	private Color shaddowFadeOutColor;

	/// <summary>
	/// Blink timer that swings between -blinkTime/2 and blinkTime; Lerp clamps negative values to
	/// 0, so the full color is held for part of each cycle.
	/// </summary>
	private float percentageFinder;

	public TextMesh topMesh;

	public TextMesh bottomMesh;

	public Font englishFont;

	public Font altFont;

	private bool goingUp;

	public float delayedFade;

	private float realDelayedFade;

	public bool controllerIndependent;

	public string[] controllerIndieStrings;

	public bool dontResize;

	[Multiline] public string[] keyboardMouse;

	[Multiline] public string[] gamePad;

	void OnEnable()
	{
		fadeOutColor = new Color(color.r, color.g, color.b, 0.5f);
		shaddowFadeOutColor = new Color(shaddowColor.r, shaddowColor.g, shaddowColor.b, 0.5f);
		// Both meshes stay fully transparent until Update gets past the delay.
		topMesh.color = new Color(color.r, color.g, color.b, 0);
		bottomMesh.color = new Color(shaddowColor.r, shaddowColor.g, shaddowColor.b, 0);
		realDelayedFade = delayedFade;
		if (!dontResize)
		{
			if (LanguageEvents.current.languageIndex == 6)
			{
				topMesh.fontSize = 32;
				bottomMesh.fontSize = 32;
			}
			else
			{
				topMesh.fontSize = 40;
				bottomMesh.fontSize = 40;
			}
		}

		if (controllerIndependent)
		{
			// languageIndex counts from 1, so index 1 reads element 0 of each string array.
			topMesh.text = controllerIndieStrings[LanguageEvents.current.languageIndex - 1];
			bottomMesh.text = controllerIndieStrings[LanguageEvents.current.languageIndex - 1];
		}
		else
		{
			IList<IGamepadTemplate> gamepadTemplate = ReInput.controllers.GetControllerTemplates<IGamepadTemplate>();
			// If no gamepad template is reported, the keyboard-and-mouse text is used.
			if (gamepadTemplate.Count == 0)
			{
				topMesh.text = keyboardMouse[LanguageEvents.current.languageIndex - 1];
				bottomMesh.text = keyboardMouse[LanguageEvents.current.languageIndex - 1];
			}
			else
			{
				topMesh.text = gamePad[LanguageEvents.current.languageIndex - 1];
				bottomMesh.text = gamePad[LanguageEvents.current.languageIndex - 1];
			}
		}
	}

	void Update()
	{
		if (realDelayedFade > 0)
		{
			realDelayedFade -= Time.deltaTime;
			return;
		}

		if (percentageFinder < -blinkTime / 2)
		{
			goingUp = true;
		}
		else if (percentageFinder > blinkTime)
		{
			goingUp = false;
		}

		if (goingUp)
		{
			percentageFinder += Time.deltaTime;
		}
		else
		{
			percentageFinder -= Time.deltaTime;
		}

		topMesh.color = Color.Lerp(color, fadeOutColor, percentageFinder / blinkTime);
		bottomMesh.color = Color.Lerp(shaddowColor, shaddowFadeOutColor, percentageFinder / blinkTime);
	}
}
