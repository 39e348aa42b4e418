/*
 * Counts laps by finding the entry in positionPoints nearest the player each frame, treating the
 * last entry as the finish line. A lap counts only when three things hold: the last waypoint is
 * nearest, DirectionScript.distanceCovered exceeds 1000, and waypoint 35 has re-armed counting.
 * Laps 2 and 3 spawn a notice texture, and reaching lap 4 loads the game-over scene.
 */
using System;

public class PlayerPosition : UnityEngine.MonoBehaviour
{
    [System.NonSerialized]
    public static int lapCount = 1;

    [System.NonSerialized]
    public static int waypointCount;

    public int previousWaypoint;

    public UnityEngine.Transform[] positionPoints;

    public UnityEngine.GUITexture lap2;

    public UnityEngine.GUITexture lap3;

    private bool lapNow;

    public virtual void Start()
    {
        // The statics outlive a scene load, so each race starts its laps and distance afresh.
        lapCount = 1;
        DirectionScript.distanceCovered = 0;
    }

    public virtual void Update()
    {
        // Waypoints farther than 200 units away are never chosen.
        float distance = 200;
        UnityEngine.Vector3 position = this.transform.position;
        for (int i = 0;i < positionPoints.Length;++i)
        {
            UnityEngine.Transform t = this.positionPoints[i];
            float dist = UnityEngine.Vector3.Distance(position, t.position);
            if (dist < distance)
            {
                distance = dist;
                waypointCount = i;
                // When waypoint 35 is the nearest found so far, lap counting is re-armed.
                if (waypointCount == 35 && lapNow)
                {
                    lapNow = false;
                }
                if (waypointCount >= this.positionPoints.Length - 1 && !lapNow && DirectionScript.distanceCovered > 1000)
                {
                    DirectionScript.distanceCovered = 0;
                    HUDScript.lapCountIncrement = true;
                    lapCount++;
                    if (lapCount == 2)
                    {
                        UnityEngine.Object.Instantiate(lap2);
                    }
                    else if (lapCount == 3)
                    {
                        UnityEngine.Object.Instantiate(lap3);
                    }
                    else if (lapCount == 4)
                    {
                        waypointCount = 0;
                        lapNow = true;
                        UnityEngine.Application.LoadLevel("GameOver1");
                    }
                    // Resetting and disarming here stops a single pass over the finish line from
                    // counting twice.
                    waypointCount = 0;
                    lapNow = true;
                    break;
                }
            }
        }
    }

    public void Main()
    {
    }
}
