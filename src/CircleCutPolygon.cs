using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The hole a finger digs: a circle of radius size around each end of the move, joined into one
/// outline, so a drag cuts a capsule along its path and a tap a circle.
/// </summary>
public class CircleCutPolygon
{
    float size;
    int edgeCount;
    Vector2 posA;
    Vector2 posB;

    public CircleCutPolygon(float size, int edgeCount)
    {
        this.size = size;
        this.edgeCount = edgeCount;
    }

    public void Update(Vector2 posA, Vector2 posB)
    {
        this.posA = posA;
        this.posB = posB;
    }

    /// <summary>
    /// One point a direction around the circle, taken from whichever end lies further along it.
    /// </summary>
    public List<Vector2D> GetPoints()
    {
        var points = new List<Vector2D>();
        for (int i = 0; i < edgeCount; i++)
        {
            float angle = 2f * Mathf.PI * i / edgeCount;
            var dir = new Vector2(Mathf.Cos(angle), Mathf.Sin(angle));
            var center = Vector2.Dot(posA, dir) > Vector2.Dot(posB, dir) ? posA : posB;
            points.Add(new Vector2D(center.x + dir.x * size, center.y + dir.y * size));
        }
        return points;
    }
}
