/*
 * Waypoints are authored as offsets from the object and converted to world positions in Start by
 * adding the start position. Waypoint and Next let a caller walk the route in a loop.
 */
using UnityEngine;

[System.Serializable]
public class PatrolRoute : MonoBehaviour {
    public Vector3[] waypoints;
    public Vector3 reference;

    public void Start () {
        reference = transform.position;
        for(int i = 0; i < waypoints.Length; i++)
            waypoints[i] = waypoints[i] + reference;
    }

    public void OnDrawGizmos(){
		if(waypoints != null)
       		foreach(var p in waypoints){
				Gizmos.DrawSphere(reference + p, .5f);
			}
    }

    public Vector3 Waypoint (int index){
        if(waypoints == null || waypoints.Length == 0){
            return reference;
        }
        // An index past the end wraps to the first waypoint.
        if(index >= waypoints.Length)
            index = 0;
        return waypoints[index];

    }

    public int Next (int index){
        if(waypoints == null )
            return 0;

        var waypointCount = waypoints.Length;
        // The index wraps after the last waypoint; with 3 waypoints, Next(2) returns 0. An empty
        // array also yields 0.
        index++;
        if(index >= waypointCount)
            index = 0;
        return index;
    }






    public void Update () {

    }
}
