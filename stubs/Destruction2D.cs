// Stand-in for the 2D destruction toolkit: the types CutController uses. A Destruction2D holds its
// shape's outline in its own space, placed by its transform; DestroyByPolygonAll subtracts a
// polygon from every live one with Clipper2 and keeps all the pieces that are left.
using System;
using System.Collections.Generic;
using System.Linq;
using Clipper2Lib;
using UnityEngine;

public class Vector2D
{
    public double x, y;
    public Vector2D(double x, double y) { this.x = x; this.y = y; }
}

public class Pair2D
{
    public static Pair2D Zero() => new Pair2D();
}

public class LinearCut { }

/// <summary>Only the default layer: every object.</summary>
public class Destruction2DLayer
{
    public static Destruction2DLayer Create() => new Destruction2DLayer();
}

public class Polygon2D
{
    public enum PolygonType { Circle }
    public List<Vector2D> pointsList = new();
}

public class Destruction2D : MonoBehaviour
{
    public PathsD shape = new();

    /// <summary>The area the shape covers in the world.</summary>
    public double area => Math.Abs(Clipper.Area(shape) * transform.localScale.x * transform.localScale.y);

    public static void DestroyByPolygonAll(Polygon2D polygon, Destruction2DLayer layer)
    {
        foreach (var target in FindObjectsOfType<Destruction2D>())
        {
            var t = target.transform;
            double angle = -2 * Math.Atan2(t.rotation.z, t.rotation.w), cos = Math.Cos(angle), sin = Math.Sin(angle);
            var hole = new PathD(polygon.pointsList.Select(p =>
            {
                double x = p.x - t.position.x, y = p.y - t.position.y;
                return new PointD((x * cos - y * sin) / t.localScale.x, (x * sin + y * cos) / t.localScale.y);
            }));
            target.shape = Clipper.Difference(target.shape, new PathsD { hole }, FillRule.NonZero, 4);
            if (target.shape.Count == 0) Destroy(target.gameObject);
        }
    }
}
