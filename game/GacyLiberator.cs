/*
 * A trigger for freeing a captive. While a Player-tagged collider stays inside, that player is
 * highlighted until the captive is liberated. A Liberate button press then sends Liberate to this
 * object and its parents.
 */
using UnityEngine;
using Rewired;

public class GacyLiberator : MonoBehaviour {

    public bool liberated;

    private void OnTriggerStay(Collider col) {
        if (col.tag == "Player") {
            if (!liberated) {
                col.gameObject.SendMessage("HighlightX");
            }
            // A press by any Rewired player counts, not only the player inside the trigger.
            for (int i = 0; i < ReInput.players.playerCount; i++) {
                Player player = ReInput.players.GetPlayer(i);

                if (player.GetButtonDown("Liberate")) {
                    col.gameObject.SendMessage("UnHighlightX");
                    liberated = true;
                    SendMessageUpwards("Liberate");
                }
            }
        }
    }

    private void OnTriggerExit(Collider col) {
        if (col.tag == "Player") {
            col.gameObject.SendMessage("UnHighlightX");
        }
    }
}
