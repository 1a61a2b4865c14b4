using UnityEngine;

public class CleanerLogic : MonoBehaviour
{

    //Use for the random poor guys walking down and stuff
    public GameObject surroundingBuilding;
    public bool floorCleaner;
    /// <summary>
    /// Objects are sorted by substring of their name, case-sensitive, and the order of the checks
    /// decides the outcome. Players and Good Guy only have their character child hidden. A floor
    /// cleaner destroys everything else immediately.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (!other.name.Contains("Wall") && !other.name.Contains("ChainsawCollider"))  //Can't destroy the chainsaw cause it will be huge motherfucking lag bro
        {                                                                                   //the chainsaw is parented to its owner

            if(other.name.Contains("ShaftAndBuilding"))

            {
                return;
            }

            if (other.name.Contains("Player") || other.name.Contains("Good Guy"))
            {
                if (other.transform.Find("character"))
                {
                    other.transform.Find("character").gameObject.SetActive(false);
                }
            }
            else if (floorCleaner)
            {
                Destroy(other.gameObject);
            }
            else
            {
                // Bombs and Snow return early, so they are never lowered or reparented.
                if (other.name.Contains("Bomb"))
                {
                    other.SendMessage("F_Em_Up", SendMessageOptions.DontRequireReceiver);
                    return;
                }

                else if (other.name.Contains("Snow"))
                {
                    Destroy(other.gameObject);
                    return;
                }

                other.SendMessage("ElevatorDown", SendMessageOptions.DontRequireReceiver);//Send message down so the gameobject gets lowered to the ground before deleting

                if (other.GetComponent<Rigidbody>())
                {
                    Destroy(other.GetComponent<Rigidbody>());//Remove the rigidbody too as to not have this object fall through
                }

                // Flags are lowered and lose their Rigidbody but are never destroyed here.
                if (other.name.Contains("Flag"))
                {
                    return;
                }
                Destroy(other.gameObject, 4);//After it's been completed lowered to hell, destory the body
                // Destroy is delayed 4 seconds, so reparenting afterwards is valid. The body then
                // moves with surroundingBuilding until it is removed.
                other.transform.parent = surroundingBuilding.transform;
            }


        }
    }
}
