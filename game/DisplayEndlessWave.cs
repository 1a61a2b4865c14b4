/*
 * On enable, writes a localized high-score label and appends the best wave stored in
 * MenuLogic.levelStates[0]. The text is chosen by LanguageEvents.current.languageIndex, with 1 to
 * 7 as known languages. Any other value logs a message and falls back to English.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisplayEndlessWave : MonoBehaviour
{
    public Font prtFont;
    public Font allOtherFont;
    void OnEnable()
    {
        // Size and font are reset first because only case 5 changes them; without this, a later
        // re-enable in another language would keep the Portuguese settings.
        gameObject.GetComponent<Text>().fontSize = 36;
        gameObject.GetComponent<Text>().font = allOtherFont;
        switch (LanguageEvents.current.languageIndex)
        {
            case 1: gameObject.GetComponent<Text>().text = "High Score: Wave ";
                break;
            case 2: gameObject.GetComponent<Text>().text = "Meilleur score: Saluer ";
                break;
            case 3: gameObject.GetComponent<Text>().text = "High Score: Welle ";
                break;
            case 4: gameObject.GetComponent<Text>().text = "ハイスコア：波 ";
                break;
            // Portuguese uses its own font at a larger size.
            case 5: gameObject.GetComponent<Text>().fontSize = 40;
                gameObject.GetComponent<Text>().font = prtFont;
                gameObject.GetComponent<Text>().text = "Melhor Pontuação: Onda ";
                break;
            case 6: gameObject.GetComponent<Text>().text = "Рекорд: Волна ";
                break;
            case 7: gameObject.GetComponent<Text>().text = "Puntaje alto: Ola ";
                break;
            default: Debug.Log("Had to use English Default on language switch statement");
                gameObject.GetComponent<Text>().text = "High Score: Wave ";
                break;
        }
        // Appended after the switch, so every branch, including the default, ends with the number,
        // for example "High Score: Wave 12".
        gameObject.GetComponent<Text>().text += GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>().levelStates[0].ToString();
    }
}
