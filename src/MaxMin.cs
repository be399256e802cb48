/// <summary>
/// Bounding box of a set of points, as returned by LevelGenerator.getMaxsMins.
/// </summary>
public class MaxMin
{
    public float maxx, minx, maxy, miny;
}
