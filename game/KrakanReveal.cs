/*
 * Two-stage player trigger. The first stage disables its own collider, enables the next collider
 * and destroys itself after three seconds. The second stage hides originalDock, shows
 * replacementMess and calls KrakenLogic.HaItsMe.
 */
using UnityEngine;

public class KrakanReveal : MonoBehaviour {

    public KrakenLogic kraken;

    public GameObject revealRevealColider;
    public bool isFirstTrigger;
    public GameObject originalDock;
    public GameObject replacementMess;
    
    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
            if (isFirstTrigger)
            {
                GetComponent<BoxCollider>().enabled = false;
                revealRevealColider.SetActive(true);
                Destroy(this.gameObject, 3f);
            }
            else
            {
                GetComponent<BoxCollider>().enabled = false;
                originalDock.SetActive(false);
                replacementMess.SetActive(true);
                kraken.HaItsMe();

            } 
        }
    }
}
