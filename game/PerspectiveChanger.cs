/*
 * A single instance eases every listed ObliqueProjection's projectionScale toward toVector, which
 * ChangeTo sets. Start sets a default target and destroys any duplicate component.
 */
using UnityEngine;

[System.Serializable]
public class PerspectiveChanger : MonoBehaviour {
    [System.NonSerialized]
    protected static PerspectiveChanger _instance;

    public ObliqueProjection[] cameras;
    public Vector2 toVector;
    public Vector2 currentVector;

    public void Start () {
        toVector = new Vector2(-.15f,.70f);
        if(_instance == null)
            _instance = this;
        else
            Destroy(this);

    }

    public static PerspectiveChanger Instance() {
		return _instance;
	}

	public void OnDestroy() {
		if(_instance == this)
			_instance = null;
	}


    public void ChangeTo (Vector2 newAngle) {
        toVector = newAngle;
    }


    public void Update () {
        foreach(var i in cameras){
            // Each frame covers deltaTime times 0.5 of the remaining gap, so the change slows as
            // it nears the target.
            i.projectionScale = Vector2.Lerp(i.projectionScale, toVector, Time.deltaTime*.5f);
        }
    }
}
