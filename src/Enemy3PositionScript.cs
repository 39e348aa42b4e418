/*
 * Tracks one opponent's progress in static fields that Lap2Script reads. Each frame waypointCount
 * becomes the index of the nearest position point, and reaching the last index adds a lap unless
 * lapNow is set; only index 35 clears lapNow. Lap2Script also raises lapCount.
 */
using UnityEngine;

public class Enemy3PositionScript : MonoBehaviour {
	
	public static int waypointCount;
	public static int lapCount = 1;
	public int previousWaypoint;
	public Transform[] positionPoints;

	private bool lapNow;

	public void Start(){
		lapCount = 1;
	}

	public void Update(){
		// Starting at 200 ignores points 200 or more units away; if none is nearer, waypointCount
		// keeps its last value.
		float diff = 200;
		Vector3 carPos = transform.position;
		int j = 0;
		foreach(Transform ti in positionPoints){
			float curDiff = Vector3.Distance(carPos, ti.position);
			if(curDiff < diff){
				diff = curDiff;
				waypointCount = j;
				if(waypointCount == 35 && lapNow) lapNow = false;
				if(waypointCount >= positionPoints.Length - 1 && !lapNow){
					lapCount++;
					waypointCount = 0;
					lapNow = true;
					break;
				}
			}
			j++;
		}
	}


}
