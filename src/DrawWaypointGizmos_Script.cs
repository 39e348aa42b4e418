/*
 * Draws editor gizmos for a waypoint chain: a sphere of radius 1 on this object and on each child
 * transform, and red lines joining them in array order, starting from this object itself.
 */
using UnityEngine;

public class DrawWaypointGizmos_Script : MonoBehaviour {

	public void OnDrawGizmos()
	{
		Component[] selectPoints = gameObject.GetComponentsInChildren(typeof(Transform));

		foreach(Transform q in selectPoints) {
			Gizmos.DrawSphere(q.position, 1);
		}
		Gizmos.color = Color.red;

		// Draw Lines between Nodes
		for(int i = 0; i < selectPoints.Length-1; i++){
			if(selectPoints[i+1] != null)
				Gizmos.DrawLine(selectPoints[i].transform.position, selectPoints[i+1].transform.position);
		}
	}
}
