/*
 * Each frame copies the parent's x scale onto this object so it mirrors with the parent; a parent
 * is required.
 */
using UnityEngine;

[System.Serializable]
public class particleFacing : MonoBehaviour {

    public void Start () {

    }

    public void Update () {
    	var scale = transform.localScale;
    	scale.x = transform.parent.localScale.x;
    	transform.localScale = scale;
    }
}
