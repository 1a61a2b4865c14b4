/*
 * Spawns a splash at any player, follower or enemy entering this trigger. For the Player it also
 * reports FellOffDock to the menu object.
 */
using UnityEngine;

public class DrownerLogic : MonoBehaviour
{
    public GameObject splash;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Player" || other.gameObject.tag == "follower1" || other.gameObject.tag == "follower2" || other.gameObject.tag == "follower" || other.gameObject.tag == "enemy")
        {
            if(other.gameObject.tag == "Player")
            {
                GameObject.Find("MenuCanvasAndScript").SendMessage("FellOffDock");
            }
            // Passing a null parent puts the splash at the scene root, independent of the object
            // that fell.
            Instantiate(splash, other.transform.position, Quaternion.identity, null);
        }

    }
}
