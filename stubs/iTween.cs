// Stand-in for the iTween library: only DrawPath, which WayPoints calls.
using UnityEngine;

public class iTween
{
    // Straight segments through the points in order.
    public static void DrawPath(Transform[] path)
    {
        for (int i = 1; i < path.Length; i++)
        {
            Gizmos.DrawLine(path[i - 1].position, path[i].position);
        }
    }
}
