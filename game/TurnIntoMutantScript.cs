/*
 * Swaps this character for a mutant prefab. Touching a trigger whose name contains Mutagen marks
 * the character as transformed and calls BecomeTheMutant. That call may start the one-time mutant
 * dialog on levels 14 to 17, spawns MutantToTransform in place with its MutantType taken from
 * MutantTypeString, and destroys this object.
 */
using UnityEngine;

public class TurnIntoMutantScript : MonoBehaviour
{
    public GameObject MutantToTransform;
    public string MutantTypeString;

    bool HasTranformed = false;
    float StartingYPositon;

    MenuLogic menuLogic;

    // Start is called before the first frame update
    void Start()
    {
        StartingYPositon = transform.position.y;
        menuLogic = GameObject.Find("MenuCanvasAndScript").GetComponent<MenuLogic>();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.name.Contains("Mutagen"))
        {
            if (!HasTranformed)
            {
                // HasTranformed must be true before BecomeTheMutant runs, because that method's
                // guard returns early unless the flag is set or dir is exactly -13.
                HasTranformed = true;
                BecomeTheMutant(transform.localScale.x);
                Destroy(this.gameObject);
            }

        }
    }

    public void BecomeTheMutant(float dir)
    {
        if (!HasTranformed && dir != -13.0f)
        {
            return;
        }

        HasTranformed = true;

        // alreadyTalkedToMutant lives on the shared MenuLogic, so the dialog plays once across all
        // mutants, not once per object. The level check keeps it to indices 14 through 17.
        if(!menuLogic.alreadyTalkedToMutant && menuLogic.currentLevelIndex >13 && menuLogic.currentLevelIndex < 18)
		{
            menuLogic.alreadyTalkedToMutant = true;
            GameObject.Find("TalkingHeadCanvasHolder").GetComponent<TalkingHeadSystemLogic>().RunDialogEvent("mutant");
        }


        GameObject mutant = Instantiate(MutantToTransform, transform.position, Quaternion.identity) as GameObject;
        mutant.GetComponent<MutantAI>().MutantType = MutantTypeString;

        Destroy(this.gameObject);
    }
}
