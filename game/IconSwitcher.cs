using UnityEngine;
using UnityEngine.Assertions;
using System.Collections.Generic;
using UnityEngine.UI;

/*
Used to modify the Player Head Icon with a new sprite based on character and race.
*/
public class IconSwitcher : MonoBehaviour 
{
	public Sprite[] icons; /* List of existing icons. */
	private Image image; //The currently displayed image.
	public bool skipRandIcon; /* Whether the synced random offset is ignored. 
	If enabled the offset is fixed at 1, 
	otherwise the offset last passed to SyncRandomRace is used. */
    private int rangeLimit; //Integer used to limit the random number assigned.

    static Dictionary<string, int> du;

	/// <summary>
	/// Must be enabled at least once before SwitchImageTo, since that is where image is found.
	/// </summary>
	void OnEnable()
	{
		image = GetComponent<Image>(); //Finds the component based on the GameObject.
	}

    public void SyncRandomRace(int rangeInt)
    {
        rangeLimit = rangeInt;
    }

	//Changes the icon based on the appearance.
	public void SwitchImageTo(string appearance)
	{
		// This overwrites the synced value, so turning skipRandIcon off later keeps 1 until
		// SyncRandomRace is called again.
		if (skipRandIcon) {rangeLimit = 1;} //Overrides the random number picker if skipRandIcon is on by setting the range limit to 1.
		switch (appearance)
		{
			case "main_fem_b_":
			image.sprite = icons [rangeLimit]; //Changes the "source image" to a sprite, such as the female icon.
			break;
			case "main_fem_w_":
			image.sprite = icons [2 + rangeLimit];
			break;
			case "main_male_b_":
			image.sprite = icons [4 + rangeLimit];
			break;
			case "main_male_w_":
			image.sprite = icons [6 + rangeLimit];
			break;
			case "_fem_b_":
			image.sprite = icons [rangeLimit];
			break;
			case "_fem_w_":
			image.sprite = icons [2 + rangeLimit];
			break;
			case "_male_b_":
			image.sprite = icons [4 + rangeLimit];
			break;
			case "_male_w_":
			image.sprite = icons [6 + rangeLimit];
			break;
			case "fem_b_":
			image.sprite = icons [rangeLimit];
			break;
			case "fem_w_":
			image.sprite = icons [2 + rangeLimit];
			break;
			case "male_b_":
			image.sprite = icons [4 + rangeLimit];
			break;
			case "male_w_":
			image.sprite = icons [6 + rangeLimit];
			break;
			case "tracksuit_fem_b_":
			image.sprite = icons [rangeLimit];
			break;
			case "tracksuit_fem_w_":
			image.sprite = icons [2 + rangeLimit];
			break;
			case "tracksuit_male_b_":
			image.sprite = icons [4 + rangeLimit];
			break;
			case "tracksuit_male_w_":
			image.sprite = icons [6 + rangeLimit];
			break;
			case "truck": /* Keeps the current sprite. */
			break;
			default: /* Falls back to the first icon. */
			image.sprite = icons [0];
			break;
		}
	}
}
