/*
 * Builds a drawn line from a series of points and keeps the LineRenderer and the EdgeCollider2D in
 * step. Points closer than 0.1 to the last accepted point are dropped.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LineScript : MonoBehaviour
{
    public LineRenderer line;
    public EdgeCollider2D col;
    List<Vector2> points;

    public void UpdateLine(Vector2 point)
    {
        // The first call creates the list and always accepts its point.
        if (points == null)
        {
            points = new List<Vector2>();
            SetPoints(point);
           
            return;
        }
        if (Vector2.Distance(points.Last(), point) > 0.1)
        {
            SetPoints(point);
        }

    }

    void SetPoints(Vector2 point)
    {
        points.Add(point);
        line.positionCount = points.Count;
        line.SetPosition(points.Count-1, point);

        // The collider is given points only once there are two, enough to form an edge.
        if (points.Count > 1)
        {
            col.points =points.ToArray();
        }
    }
}
