/*
 * A component with an empty OnSceneGUI method and no state.
 */
using UnityEngine;

[System.Serializable]
public class NoClickEditor : MonoBehaviour {

	public void OnSceneGUI () {

	}
}
