using UnityEngine;

public class LanguageEvents : MonoBehaviour
{
	
	/// <summary>
	/// The last instance to run Awake becomes current. LanguageSwitcher reads it in OnEnable and
	/// Start, so this object has to be awake before them.
	/// </summary>
	public static LanguageEvents current;

	void Awake()
	{
		current = this;
	}
    
	//Has to start with 1 or english menu do action isEng because starting language is 0
	public int languageIndex;
	public bool isLatinAmericanSpanish;

	public enum Language
	{
		English = 1, French, German, Japanese, BrazilianPortuguese, Russian, Spanish
	}

	string steam_Language;

	/// <summary>
	/// The order of priority is the saved choice, then the Steam language, then the platform code
	/// unless it is "None", then Unity's system language. Index map: 1 English, 2 French, 3 German,
	/// 4 Japanese, 5 Portuguese, 6 Russian, 7 Spanish.
	/// </summary>
	public void SetInitialLanguage(string switchDesiredLanguage)
	{
		//Save language choice has priority
		int storedLanguageIndex = PlayerPrefs.GetInt("LevelState1");
		
		// A missing key reads as 0, so only 1–7 count as a saved choice. Anything else falls
		// through to detection.
		if (storedLanguageIndex > 0 && storedLanguageIndex < 8)
		{
			languageIndex = storedLanguageIndex;
		}
		else if (SteamManager.Initialized)
		{
			steam_Language = Steamworks.SteamApps.GetCurrentGameLanguage();

			// Checks run in order and the first Contains match wins.
			if (steam_Language.Contains("english"))
			{
				//Steam does not have an option for US for Latin America, and seems defunct anyway.
				languageIndex = 1;
			}
			else if (steam_Language.Contains("french"))
			{
				languageIndex = 2;
            }
			else if (steam_Language.Contains("german"))
			{
				languageIndex = 3;

            }
			else if (steam_Language.Contains("japanese"))
			{
				languageIndex = 4;

            }
			else if (steam_Language.Contains("portuguese") || steam_Language.Contains("brazilian")) //Both are required because the former actually means Portugal, but the latter means Brazil.
			{
				languageIndex = 5;

            }
			else if (steam_Language.Contains("russian"))
			{
				languageIndex = 6;

            }
			else if (steam_Language.Contains("latam") || steam_Language.Contains("spanish")) //non-LatAm is Spanish just for Spain. LatAm was "latam" in the start, but seems to now be spanish in Steam and we have to assume LatAm spanish.
			{
				languageIndex = 7;

            }
			else
			{
				languageIndex = 1;
				Debug.Log("Defaulting to English because the Steam Desired language of " + steam_Language + " was not accomidated.");
			}
		}
		else
		{
			// "None" means no platform language was supplied, so the Unity system language is
			// used.
			if (switchDesiredLanguage != "None")
			{
				//Switch languages are 2 letters, international standard. Videogames mostly use 3, probably for legacy reasons. Hence all these... startswiths
				if (switchDesiredLanguage.StartsWith("en"))
				{
					languageIndex = 1;
				}
				else if (switchDesiredLanguage.StartsWith("fr"))
				{
					languageIndex = 2;
                }
				else if (switchDesiredLanguage.StartsWith("de"))
				{
					languageIndex = 3;
                }
				else if (switchDesiredLanguage.StartsWith("ja"))
				{
					languageIndex = 4;
                }
				else if (switchDesiredLanguage.StartsWith("pt"))
				{
					languageIndex = 5;
                }
				else if (switchDesiredLanguage.StartsWith("ru"))
				{
					languageIndex = 6;
                }
				else if (switchDesiredLanguage.StartsWith("es"))
				{
					// "419" is the Latin American region code, as in "es-419".
					if (switchDesiredLanguage.Contains("419"))
					{
						isLatinAmericanSpanish = true;
					}
					else
					{
						isLatinAmericanSpanish = false;
					}
					languageIndex = 7;
                }
            else
				{
					languageIndex = 1;
					Debug.Log("Defaulting to English because the Switch Desired language of " + switchDesiredLanguage + " was not accomidated.");
				}
			}
			else
			{
				if (Application.systemLanguage == SystemLanguage.English)
				{
					languageIndex = 1;
				}
				else if (Application.systemLanguage == SystemLanguage.French)
				{
					languageIndex = 2;
                }
				else if (Application.systemLanguage == SystemLanguage.German)
				{
					languageIndex = 3;
                }
				else if (Application.systemLanguage == SystemLanguage.Japanese)
				{
					languageIndex = 4;
                }
				else if (Application.systemLanguage == SystemLanguage.Portuguese)
				{
					languageIndex = 5;
                }
				else if (Application.systemLanguage == SystemLanguage.Russian || Application.systemLanguage == SystemLanguage.Belarusian || Application.systemLanguage == SystemLanguage.Ukrainian)
				{
					languageIndex = 6;
                }
				else if (Application.systemLanguage == SystemLanguage.Spanish) //The fact that Unity has a Latin American spanish option but not Latin American portuguese really comes back to bite us on the behind. I think part of the problem is Unity itself doesn't do two-number country code language options, and all other languages come with them to technically
				{																//be more than required, to specify and delineate countries. And it appears Spanish and Latin American Spanish can be determined, but not Portuguese and American Portuguese.
					languageIndex = 7;
					isLatinAmericanSpanish = true;
                }
				else if (Application.systemLanguage == SystemLanguage.Catalan)
				{
					isLatinAmericanSpanish = false;
					languageIndex = 7;
				}
				else
				{
					languageIndex = 1;
					Debug.Log("Defaulting to English because the Unity System language of " + Application.systemLanguage + " was not accomidated.");
				}
			}
		}
	}
	
	//Cannot continue this style for menu because it's delegate method doesn't support arguements
	public event System.Action<int> newLanguageSelected;
	/// <summary>
	/// languageIndex only changes for codes 1–7, but listeners get the given code either way.
	/// </summary>
	public void LanguageSelected(int languageCode)
	{
		Debug.Log("languageSelected");	
		if (languageCode > 0 && languageCode < 8)
		{
			languageIndex = languageCode;
		}
		else
		{
			Debug.Log("Language Code outside of expected range!!");
		}
		newLanguageSelected(languageCode);
	}
}
