/*
 * Holds an ordered list of waypoint transforms, reversing it at Start when check is set. In the
 * editor it draws each waypoint as a translucent cyan sphere, joins neighbours with red lines, and
 * closes the loop from the last point back to the first.
 */
using UnityEngine;
using System.Collections.Generic;

public class AIWayPoints : MonoBehaviour
{
	public bool check;
	public List<Transform> waypoints = new List<Transform>();

	void Start ()
	{
        if(check)
        {
            // The reversal happens once, so anything reading the list afterwards sees the reversed
            // order.
            waypoints.Reverse();
        }
  
    }

	void OnDrawGizmos (){

		for (int i = 0; i < waypoints.Count; i++) {

			Gizmos.color = new Color (0, 1, 1, 0.3f);
			if (waypoints [i] != null)
				Gizmos.DrawSphere (waypoints [i].transform.position, 0.25f);

			if (i < waypoints.Count - 1 && waypoints [i] != null && waypoints [i + 1] != null && waypoints.Count>0) {
				
				Gizmos.color = Color.red;

				if (i < waypoints.Count - 1)
					Gizmos.DrawLine (waypoints [i].position, waypoints [i + 1].position);
                
                // Needs at least three waypoints: with two, i is never below Count - 2, so the
                // closing line is not drawn.
                if (i < waypoints.Count - 2 && waypoints[0] != null && waypoints[waypoints.Count - 1] != null)
                    Gizmos.DrawLine(waypoints[waypoints.Count - 1].position, waypoints[0].position);
                
			}

		}

	}

}
