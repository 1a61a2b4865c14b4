using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TextHighlighter : MonoBehaviour, ISelectHandler, IDeselectHandler
{
    public GameObject textLabel;

    public Sprite on;
    public Sprite off;

    // required for ISelectHandler interface method implementation
    public void OnSelect(BaseEventData eventData)
    {
        // textLabel must carry an Image. Selection by mouse, keyboard or pad swaps the sprite, and
        // deselect restores it.
        textLabel.GetComponent<Image>().sprite = on;
    }

    // required for IDeselectHandler interface method implementation.
    public void OnDeselect(BaseEventData eventData)
    {
        textLabel.GetComponent<Image>().sprite = off;
    }
}
