/*
 * Sets this object's particle renderer to the layerName sorting layer at start, in the editor too.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ParticleSystemToMidground : MonoBehaviour {
	public string layerName = "mg";
	// Use this for initialization
	void Start () {
		((Renderer)((ParticleSystem)GetComponent(typeof(ParticleSystem))).GetComponent(typeof(Renderer))).sortingLayerName = layerName;
	}
}
