/*
 * One-shot trigger volume that starts a named dialog on the scene's talking-head system. In normal
 * mode a Player entering disables the box collider and runs the dialog. For the dialog named
 * "Dog", it first shows the dog object, and it does neither when the menu's unlockable at index 23
 * is on. With bortles set, only an object named Molotov counts, and the dialog runs on a coin
 * flip.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;

public class TalkingHeadTrigger : MonoBehaviour
{   
   public GameObject dog;
    public string dialogName;
    private TalkingHeadSystemLogic talkingHeadLogic;

    public bool bortles;


    // Start is called before the first frame update
    void Start()
    {
        talkingHeadLogic = GameObject.Find("TalkingHeadCanvasHolder").GetComponent<TalkingHeadSystemLogic>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (bortles)
        {
            if (other.gameObject.name == "Molotov")
            {
                GetComponent<BoxCollider>().enabled = false;
                // Random.Range with float bounds returns 0 to 1, so this is about an even chance.
                // On the other half, the Molotov hit still disables the trigger without playing
                // any dialog.
                if (Random.Range(0f, 1f) > 0.5f)
				{
                    talkingHeadLogic.RunDialogEvent(dialogName);
				}
            }
        } 
        else if(other.gameObject.tag == "Player")
        {
            GetComponent<BoxCollider>().enabled = false;

			if(dialogName == "Dog")
			{
                // When unlockable 23 is on, no dog and no dialog appear, but the collider was
                // already disabled above, so the trigger is spent.
                if(!GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>().unlockablesEnabled[23])
				{
                    dog.SetActive(true);
                    talkingHeadLogic.RunDialogEvent(dialogName);
                }    
            } 
			else
			{
                talkingHeadLogic.RunDialogEvent(dialogName);
            }
        }
    }
}
