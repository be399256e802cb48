using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene singleton that finds a hint line: one line, drawn by the game's own rules, that puts a
/// copy of a movable piece onto a target of the same shape that is not found yet.
/// </summary>
public class Resolvent : MonoBehaviour
{
    public static Resolvent instance;

    // The board's lists, taken on the first Try of a board; the board replaces them when it is
    // cleared, which is when RefreshGos drops them.
    private List<GameObject> mirrorableGameObjects;
    private List<GameObject> resultGameObjects;

    private void Awake()
    {
        instance = this;
    }

    public void RefreshGos()
    {
        mirrorableGameObjects = null;
        resultGameObjects = null;
    }

    /// <summary>
    /// Shows the guide of the first line found, with the core tutorial's look when isCore; shows
    /// nothing when no line finds a target.
    /// </summary>
    public void Try(bool isCore)
    {
        if (mirrorableGameObjects == null)
        {
            mirrorableGameObjects = BoardManager.instance.getmirrorableGameObjects();
            resultGameObjects = BoardManager.instance.getresultGameObjects();
        }

        foreach (GameObject target in resultGameObjects)
        {
            if (target.GetComponent<ResultSprite>().IsFounded)
            {
                continue;
            }
            foreach (GameObject piece in mirrorableGameObjects)
            {
                if (piece.GetComponent<MirrorSprite>().Imageid != target.GetComponent<MirrorSprite>().Imageid)
                {
                    continue;
                }
                Vector3[] line = FindLine(piece.GetComponent<MirrorSprite>(), target.transform.position);
                if (line != null)
                {
                    if (isCore)
                    {
                        HintManager.instance.CreateHitCore(line[0], line[1]);
                    }
                    else
                    {
                        HintManager.instance.CreateHit(line[0], line[1]);
                    }
                    return;
                }
            }
        }
    }

    /// <summary>
    /// The shortest line with whole-number end points, horizontal, vertical or 45 degrees, that
    /// mirrors the piece onto the target: the line lies on the perpendicular bisector of the two,
    /// the piece lies in one of the line's squares (as BoardManager.CreateNewMirror asks) and the
    /// copy's place, (A + D) / 2 of the reflected corners, is the target's position. Null when
    /// there is none.
    /// </summary>
    Vector3[] FindLine(MirrorSprite piece, Vector3 targetpos)
    {
        Vector3 piecepos = piece.transform.position;
        Vector2 distance = (Vector2)(targetpos - piecepos);

        // The line's direction is at right angles to the way from the piece to the target.
        Vector2 direction;
        if (distance.x == 0 && distance.y != 0)
        {
            direction = new Vector2(1, 0);
        }
        else if (distance.y == 0 && distance.x != 0)
        {
            direction = new Vector2(0, 1);
        }
        else if (distance.x != 0 && Mathf.Abs(distance.x) == Mathf.Abs(distance.y))
        {
            direction = distance.x * distance.y > 0 ? new Vector2(1, -1) : new Vector2(1, 1);
        }
        else
        {
            return null;
        }

        // A whole-number point on the bisector, next to the midpoint.
        Vector2 middle = (Vector2)(piecepos + targetpos) / 2;
        Vector2 basepoint = direction.x != 0
            ? middle - (middle.x - Mathf.Round(middle.x)) * direction
            : middle - (middle.y - Mathf.Round(middle.y)) * direction;
        if (basepoint.x != Mathf.Round(basepoint.x) || basepoint.y != Mathf.Round(basepoint.y))
        {
            return null;
        }

        PositionCalculator calculator = PositionCalculator.Instance;
        int maxlength = (int)distance.magnitude + 2;
        for (int length = 1; length <= maxlength; length++)
        {
            for (int from = -length - 1; from <= 1; from++)
            {
                Vector2 start = basepoint + from * direction;
                Vector2 last = start + length * direction;
                if (!piece.CheckIsMirrable(calculator.CalcRectangle(start, last, 1)) && !piece.CheckIsMirrable(calculator.CalcRectangle(start, last, -1)))
                {
                    continue;
                }
                Vector2 place = (calculator.CalculateMirrorPosition(start, last, piece.A) + calculator.CalculateMirrorPosition(start, last, piece.D)) / 2.0f;
                if (place.x == targetpos.x && place.y == targetpos.y)
                {
                    return new Vector3[] { start, last };
                }
            }
        }
        return null;
    }
}
