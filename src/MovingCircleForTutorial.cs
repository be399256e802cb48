using UnityEngine;

/// <summary>
/// The drag guide of a hint or tutorial: moves from the line's start to its end, waits a moment at
/// the end, and starts over, until it is destroyed.
/// </summary>
public class MovingCircleForTutorial : MonoBehaviour
{
    private Vector3 startpos;
    private Vector3 endpos;
    private float starttime;
    private bool ismoving;

    // Seconds for one pass from start to end, and the wait at the end before the next pass.
    private const float movetime = 1.5f;
    private const float waittime = 0.5f;

    public void SetToMove(Vector3 start, Vector3 end)
    {
        startpos = start;
        endpos = end;
        starttime = Time.time;
        transform.position = start;
        ismoving = true;
    }

    /// <summary>
    /// Core tutorials show a hand instead of the circle.
    /// </summary>
    public void SetToMove(Vector3 start, Vector3 end, Sprite handSprite)
    {
        GetComponent<SpriteRenderer>().sprite = handSprite;
        SetToMove(start, end);
    }

    void Update()
    {
        if (ismoving)
        {
            float time = (Time.time - starttime) / movetime;
            if (time > 1 + waittime / movetime)
            {
                starttime = Time.time;
                time = 0;
            }
            // Lerp clamps at 1, so the guide rests at the end point during the wait.
            transform.position = Vector3.Lerp(startpos, endpos, time);
        }
    }
}
