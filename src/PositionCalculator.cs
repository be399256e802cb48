using UnityEngine;

/// <summary>
/// Plane geometry of mirror lines: the square beside a line, which side a point is on, and the
/// reflection of a point across the line.
/// </summary>
public class PositionCalculator
{
    public static readonly PositionCalculator Instance = new PositionCalculator();

    /// <summary>
    /// Corner a, side ab along the line and side ad away from it.
    /// </summary>
    public class Rectangle
    {
        public Vector2 a, b, d;
    }

    /// <summary>
    /// The square with the line as one side, on side direction (1 right, -1 left, as IsRightSide).
    /// </summary>
    public Rectangle CalcRectangle(Vector2 start, Vector2 last, int direction)
    {
        Vector2 line = last - start;
        Vector2 side = new Vector2(line.y, -line.x) * direction;
        Rectangle rect = new Rectangle();
        rect.a = start;
        rect.b = last;
        rect.d = start + side;
        return rect;
    }

    /// <summary>
    /// Borders count as inside.
    /// </summary>
    public bool PointInRectangle(Vector2 point, Rectangle rect)
    {
        Vector2 p = point - rect.a;
        Vector2 ab = rect.b - rect.a;
        Vector2 ad = rect.d - rect.a;
        float u = Vector2.Dot(p, ab);
        float v = Vector2.Dot(p, ad);
        return u >= 0 && u <= Vector2.Dot(ab, ab) && v >= 0 && v <= Vector2.Dot(ad, ad);
    }

    /// <summary>
    /// Positive on the right of start to last, negative on the left, 0 on the line.
    /// </summary>
    public float IsRightSide(Vector2 start, Vector2 last, Vector2 point)
    {
        return (last.y - start.y) * (point.x - start.x) - (last.x - start.x) * (point.y - start.y);
    }

    /// <summary>
    /// Worked in double and rounded once to float, so grid points reflect to exact values.
    /// </summary>
    public Vector2 CalculateMirrorPosition(Vector2 start, Vector2 last, Vector2 point)
    {
        double lx = last.x - start.x, ly = last.y - start.y;
        double px = point.x - start.x, py = point.y - start.y;
        double t = 2 * (px * lx + py * ly) / (lx * lx + ly * ly);
        return new Vector2((float)(start.x + t * lx - px), (float)(start.y + t * ly - py));
    }
}
