/*
 * Restyles one UI element for the current language, read from LanguageEvents.current.languageIndex
 * (1 to 7). Inspector flags choose what changes: arrow position, scale, animator, header or button
 * sprites, text label highlight sprites, a per-language string, or credits text. OnEnable applies
 * the language each time the object is enabled, and Start repeats most of that work. Start also
 * subscribes LanguageChange to newLanguageSelected, and OnDestroy unsubscribes it. LanguageChange
 * reuses the rect, image, sR, textLabel and button cached by OnEnable or Start, so those must have
 * run before a language event arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public class LanguageSwitcher : MonoBehaviour
{
	public bool isArrows;
	public bool isButton;
	public bool isHeader;
	public bool killAnim;
	public bool isTextLabel;
	public bool isTextSwitcher;
	public bool isCredits;
	public bool isUnlockDescription;
	public bool turnOnEnglishAnim;
	/// <summary>
	/// Entries 0 to 6 are the highlighted or header sprites for languages 1 to 7, and entries 7 to
	/// 13 are the normal sprites, so buttons and text labels need 14 entries and headers need 7.
	/// </summary>
	public Sprite[] sprites;
	public float englishSize;
	public float otherSize;
	/// <summary>
	/// One string per language, read at languageIndex - 1, so 7 entries are needed.
	/// </summary>
	public string[] strings;
	public Font creditsFont;
	public Font fallbackFont;
	public Font altCreditsFont;
	/// <summary>
	/// The credits text as first read from the Text component. Each language is rebuilt from this
	/// copy, so replacements do not pile up across switches.
	/// </summary>
	string savedCreditsText;
	bool creditsInitialized;
	TextHighlighter textLabel;
	Button button;
	Image image;
	SpriteRenderer sR;
	/// <summary>
	/// Set when the element has no Image, so header sprites go to a SpriteRenderer instead.
	/// </summary>
	bool useSR;
	Transform rect;
	public GameObject textLabelObject;
	
	void Start ()
	{		
		LanguageEvents.current.newLanguageSelected += LanguageChange;	
		if (isArrows)
		{
			// Moves down 50 units per language: index 1 sits at y 200 and index 7 at y -100.
			transform.localPosition = new Vector3 (-7, 250 - (LanguageEvents.current.languageIndex * 50), 0);
		}
		if (killAnim)
		{
			if (LanguageEvents.current.languageIndex == 1)
			{
				GetComponent<Animator>().enabled = true;
			}
			else
			{
				GetComponent<Animator>().enabled = false;
			}
		}
		if (isButton || isHeader || isTextLabel)
		{
			if (isTextLabel)
			{
				// A text label scales and restyles the Image on textLabelObject, not on itself.
				rect = textLabelObject.GetComponent<Transform>();
				image = textLabelObject.GetComponent<Image>();
			}
			else
			{
				rect = GetComponent<Transform>();
				image = GetComponent<Image>();
				if (image == null)
				{
					useSR = true;
					sR = GetComponent<SpriteRenderer>();
				}
			}
			
			if (LanguageEvents.current.languageIndex == 1)
			{
				rect.localScale = new Vector3(englishSize, englishSize, 1);
			}
			else
			{
				rect.localScale = new Vector3(otherSize, otherSize, 1);
			}	
		}
		if (isHeader)
		{
			if (useSR)
			{
				sR.sprite = sprites[LanguageEvents.current.languageIndex - 1];
			}
			else
			{
				image.sprite = sprites[LanguageEvents.current.languageIndex - 1];
			}
		}
		if (isTextLabel)
		{
			textLabel = GetComponent<TextHighlighter>();
			
			// Shows the normal sprite and gives TextHighlighter its pair; for example, index 2
			// uses sprites[1] as on and sprites[8] as off.
			image.sprite = sprites[LanguageEvents.current.languageIndex + 6];
			
			textLabel.on = sprites[LanguageEvents.current.languageIndex - 1];
			textLabel.off = sprites[LanguageEvents.current.languageIndex + 6];
		}
		if (isTextSwitcher)
		{
			if (isUnlockDescription)
			{
				// French, German, Portuguese and Spanish use the fallback font for unlock
				// descriptions; the other languages use creditsFont.
				if (LanguageEvents.current.languageIndex == 2 || LanguageEvents.current.languageIndex == 3 || LanguageEvents.current.languageIndex == 5 || LanguageEvents.current.languageIndex == 7)
				{
					GetComponent<Text>().font = fallbackFont;
				}
				else
				{
					GetComponent<Text>().font = creditsFont;
				}
			}
			GetComponent<Text>().text = strings[LanguageEvents.current.languageIndex - 1];
		}
	}
	
	void UpdateCredits(int index)
	{
		// English, Japanese and Russian keep creditsFont at line spacing 1, with Russian slightly
		// smaller. The other languages use altCreditsFont at size 62 with tighter spacing.
		if (index == 1 || index == 4 || index == 6)
		{
			GetComponent<Text>().font = creditsFont;
			GetComponent<Text>().lineSpacing = 1f;
			if (index == 6)
			{
				GetComponent<Text>().fontSize = 58;
			}
			else
			{
				GetComponent<Text>().fontSize = 60;	
			}
		}
		else
		{
			GetComponent<Text>().font = altCreditsFont;
			GetComponent<Text>().lineSpacing = 0.8f;
			GetComponent<Text>().fontSize = 62;	
		}
		// Each case translates only the role headings in the saved text by string replacement;
		// names and other lines stay as written. Indices outside 1 to 7 show the saved text
		// unchanged.
		switch (index)
		{
			case 1:
				GetComponent<Text>().text = savedCreditsText;
				break;
			case 2:
				GetComponent<Text>().text = savedCreditsText.
				Replace("Art Steward", "Direction Artistique").
				Replace("Audio Steward", "Direction Audio").
				Replace("Code Steward", "Direction Code").
				Replace("Programmer", "Programmation").
				Replace("Quality Assurance", "Assurance qualité").
				Replace("Additional Programming", "Programmation Supplémentaire").
				Replace("Additional Art", "Art Supplémentaire").
				Replace("Special Thanks", "Remerciements Particuliers");
				break;
			case 3:
				GetComponent<Text>().text = savedCreditsText.
				Replace("Art Steward", "Grafik-Steward").
				Replace("Audio Steward", "Audio-Steward").
				Replace("Code Steward", "Code-Steward").
				Replace("Programmer", "Programmierer").
				Replace("Quality Assurance", "Zusätzliche Qualitätssicherung").
				Replace("Additional Programming", "Zusätzliche Programmierung").
				Replace("Additional Art", "Zusätzliche Grafik").
				Replace("Special Thanks", "Besonderer Dank");
				break;
			case 4:
				GetComponent<Text>().text = savedCreditsText.
				Replace("Art Steward", "アートスチュワード").
				Replace("Audio Steward", "オーディオスチュワード").
				Replace("Code Steward", "コードスチュワード").
				Replace("Programmer", "プログラマー").
				Replace("Quality Assurance", "追加の品質保証").
				Replace("Additional Programming", "追加のプログラミング").
				Replace("Additional Art", "追加のアート").
				Replace("Special Thanks", "スペシャルサンクス");
				break;
			case 5:
				GetComponent<Text>().text = savedCreditsText.
				Replace("Art Steward", "Administrador de Arte").
				Replace("Audio Steward", "Administrador de Áudio").
				Replace("Code Steward", "Administrador de Códigos").
				Replace("Programmer", "Programador").
				Replace("Quality Assurance", "Garantia de Qualidade").
				Replace("Additional Programming", "Programação Adicional").
				Replace("Additional Art", "Arte Adicional").
				Replace("Special Thanks", "Agradecimentos Especiais");
				break;
			case 6:
				GetComponent<Text>().text = savedCreditsText.
				Replace("Art Steward", "Арт директор").
				Replace("Audio Steward", "Звукорежиссер").
				Replace("Code Steward", "Долби-консультант").
				Replace("Programmer", "Программист").
				Replace("Quality Assurance", "Дополнительный контроль качества").
				Replace("Additional Programming", "Дополнительное программирование").
				Replace("Additional Art", "Дополнительное искусство").
				Replace("Special Thanks", "Особая благодарность");
				break;
			case 7:
				GetComponent<Text>().text = savedCreditsText.
				Replace("Art Steward", "Administrador de Arte").
				Replace("Audio Steward", "Administrador de Audio").
				Replace("Code Steward", "Administrador de Código").
				Replace("Programmer", "Programador").
				Replace("Quality Assurance", "Garantía de calidad adicional").
				Replace("Additional Programming", "Programación adicional").
				Replace("Additional Art", "Arte adicional").
				Replace("Special Thanks", "Agradecimientos especiales");
				break;
			default:
				Debug.Log("Had to use English Default on language switch statement");	
				GetComponent<Text>().text = savedCreditsText;
				break;	
		}
	}
	
	void OnEnable ()
	{
		// This only switches the animator on for English; other languages leave it as it was.
		if (turnOnEnglishAnim && LanguageEvents.current.languageIndex == 1)
		{
			GetComponent<Animator>().enabled = true;
		}
		if (isCredits)
		{
			// The first enable captures the untranslated credits text, so later calls start from
			// it.
			if (creditsInitialized)
			{
				UpdateCredits(LanguageEvents.current.languageIndex);
			}
			else
			{
				creditsInitialized = true;
				savedCreditsText = GetComponent<Text>().text;
				UpdateCredits(LanguageEvents.current.languageIndex);
			}			
		}
		if (isArrows)
		{
			transform.localPosition = new Vector3 (-7, 250 - (LanguageEvents.current.languageIndex * 50), 0);
		}
		if (isButton || isHeader || isTextLabel)
		{
			if (isTextLabel)
			{
				rect = textLabelObject.GetComponent<Transform>();
				image = textLabelObject.GetComponent<Image>();
			}
			else
			{
				rect = GetComponent<Transform>();
				image = GetComponent<Image>();
				if (image == null)
				{
					useSR = true;
					sR = GetComponent<SpriteRenderer>();
				}
			}
			
			if (LanguageEvents.current.languageIndex == 1)
			{
				rect.localScale = new Vector3(englishSize, englishSize, 1);
			}
			else
			{
				rect.localScale = new Vector3(otherSize, otherSize, 1);
			}	
		}
		if (killAnim)
		{
			if (LanguageEvents.current.languageIndex == 1)
			{
				GetComponent<Animator>().enabled = true;
			}
			else
			{
				GetComponent<Animator>().enabled = false;
			}
		}
		// Caches the button that LanguageChange later reuses.
		if (isButton)
		{
			button = GetComponent<Button>();
			AssignButtonImages(LanguageEvents.current.languageIndex);
		}
		if (isHeader)
		{
			if (useSR)
			{
				sR.sprite = sprites[LanguageEvents.current.languageIndex - 1];
			}
			else
			{
				image.sprite = sprites[LanguageEvents.current.languageIndex - 1];
			}
		}
		if (isTextLabel)
		{
			textLabel = GetComponent<TextHighlighter>();
			
			image.sprite = sprites[LanguageEvents.current.languageIndex + 6];
			
			textLabel.on = sprites[LanguageEvents.current.languageIndex - 1];
			textLabel.off = sprites[LanguageEvents.current.languageIndex + 6];
		}
		if (isTextSwitcher)
		{
			if (isUnlockDescription)
			{
				// Unlike Start and LanguageChange, this also sets font size and line spacing for
				// each font choice.
				if (LanguageEvents.current.languageIndex == 2 || LanguageEvents.current.languageIndex == 3 || LanguageEvents.current.languageIndex == 5 || LanguageEvents.current.languageIndex == 7)
				{
					GetComponent<Text>().font = fallbackFont;
					GetComponent<Text>().fontSize = 50;
					GetComponent<Text>().lineSpacing = 0.75f;
				}
				else
				{
					GetComponent<Text>().font = creditsFont;
					GetComponent<Text>().fontSize = 31;
					GetComponent<Text>().lineSpacing = 1.25f;
				}
			}
			GetComponent<Text>().text = strings[LanguageEvents.current.languageIndex - 1];
		}
		
	}
	
	void AssignButtonImages(int index)
	{
		// Normal and pressed use the off sprite at index + 6, and highlighted uses the on sprite
		// at index - 1; for index 1 that is sprites[7] and sprites[0].
		button.image.sprite = sprites[index + 6];
		
		SpriteState spriteState = new SpriteState();
		spriteState.highlightedSprite = sprites[index - 1];
		spriteState.pressedSprite = sprites[index + 6];
		button.spriteState = spriteState;
	}
	
	/// <summary>
	/// Text and credits follow languageCode, while the other parts read languageIndex;
	/// LanguageSelected updates languageIndex only for codes 1 to 7.
	/// </summary>
	void LanguageChange (int languageCode)
	{
		if (isArrows)
		{
			transform.localPosition = new Vector3 (-7, 250 - (LanguageEvents.current.languageIndex * 50), 0);
		}
		if (isButton || isHeader || isTextLabel)
		{
			if (LanguageEvents.current.languageIndex == 1)
			{
				rect.localScale = new Vector3(englishSize, englishSize, 1);
			}
			else
			{
				rect.localScale = new Vector3(otherSize, otherSize, 1);
			}	
		}
		if (killAnim)
		{
			if (LanguageEvents.current.languageIndex == 1)
			{
				GetComponent<Animator>().enabled = true;
			}
			else
			{
				GetComponent<Animator>().enabled = false;
			}
		}
		if (isButton)
		{
			AssignButtonImages(LanguageEvents.current.languageIndex);
		}
		if (isHeader)
		{
			if (useSR)
			{
				sR.sprite = sprites[LanguageEvents.current.languageIndex - 1];
			}
			else
			{
				image.sprite = sprites[LanguageEvents.current.languageIndex - 1];
			}
		}
		if (isTextLabel)
		{
			image.sprite = sprites[LanguageEvents.current.languageIndex + 6];
			
			textLabel.on = sprites[LanguageEvents.current.languageIndex - 1];
			textLabel.off = sprites[LanguageEvents.current.languageIndex + 6];
		}
		if (isTextSwitcher)
		{
			if (isUnlockDescription)
			{
				if (languageCode == 2 || languageCode == 3 || languageCode == 5 || languageCode == 7)
				{
					GetComponent<Text>().font = fallbackFont;
				}
				else
				{
					GetComponent<Text>().font = creditsFont;
				}
			}
			GetComponent<Text>().text = strings[languageCode - 1];
		}
		// Credits refresh only after OnEnable has captured the original text.
		if (creditsInitialized)
		{
			UpdateCredits(languageCode);
		}
	}

	void OnDestroy()
	{
		// Removes the handler so the event no longer calls into this destroyed component.
		LanguageEvents.current.newLanguageSelected -= LanguageChange;
	}
}
