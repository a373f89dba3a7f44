/*
 * Draws the waypoint path with iTween in the editor's scene view.
 */
using UnityEngine;

public class WayPoints : MonoBehaviour
{
    public Transform[] waypoints;
    
    void OnDrawGizmos()
    {
		iTween.DrawPath(waypoints);
    }
}
