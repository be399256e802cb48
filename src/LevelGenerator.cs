/*
 * Provides the pieces for placing puzzle tiles: a table of eight unit steps, random offset pickers
 * over its straight or diagonal halves, a bounding-box helper, and integer rules that adjust
 * counts and distances from the level and move fields. generateLevel calls prepare to fill the
 * step table, then mirrors a default piece twice in a chain, using diagonal offsets. prepare must
 * run before either offset picker or selectSubArray, since they index or count the table.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelGenerator : MonoBehaviour
{


    private List<Vector2> positions;
    private int currentDistance;
    private int level;
    private int move;
    private Vector2 board;

    void Start()
    {

    }

    public void prepare()
    {

        board = new Vector2();
        positions = new List<Vector2>();

        // Entries 0–3 are the four straight steps and entries 4–7 the diagonals; getEasyPosition
        // and getHardPosition rely on this order.
        positions.Add(new Vector2(1, 0));
        positions.Add(new Vector2(-1, 0));
        positions.Add(new Vector2(0, 1));
        positions.Add(new Vector2(0, -1));
        positions.Add(new Vector2(1, 1));
        positions.Add(new Vector2(1, -1));
        positions.Add(new Vector2(-1, 1));
        positions.Add(new Vector2(-1, -1));

    }



    public void generateLevel()
    {
        prepare();
        List<Piece> list = new List<Piece>();
        Piece startPiece = new Piece();
        list.Add(startPiece);
        // With distance 0 the offset is half a diagonal step, such as (0.5, 0.5), so the mirror
        // point sits on a corner of the start piece.
        Vector2 position = startPiece.Position + getHardPosition(0);
        Piece a = startPiece.mirrorOnePiece(position);
        list.Add(a);
        position = a.Position + getHardPosition(2);
        Piece b = a.mirrorOnePiece(position);
        list.Add(b);


    }

    public void addPiece(List<Piece> pieceList)
    {

    }








    /// <summary>
    /// The result is half a step plus distance whole steps. Example: step (1, 0) and distance 2
    /// give (0.5, 0) + (2, 0) = (2.5, 0).
    /// </summary>
    public Vector2 getEasyPosition(int distance)
    {
        // Random.Range with int arguments excludes the upper bound, so only indices 0–3 are drawn
        // here and only 4–7 in getHardPosition.
        int randomvalue = Random.Range(0, 4);
        Vector2 position = new Vector2(0, 0);
        if (positions.Count > randomvalue)
        {
            position = positions[randomvalue];
        }
        return position / 2 + position * distance;
    }
    public Vector2 getHardPosition(int distance)
    {
        int randomvalue = Random.Range(4, 8);
        Vector2 position = new Vector2(0, 0);
        if (positions.Count > randomvalue)
        {
            position = positions[randomvalue];
        }
        return position / 2 + position * distance;
    }

    /// <summary>
    /// Element 0 seeds all four bounds, so an empty list throws on the indexer and a single point
    /// gives a zero-size box.
    /// </summary>
    public MaxMin getMaxsMins(List<Vector2> subarray)
    {
        MaxMin x = new MaxMin();
        x.maxx = subarray[0].x;
        x.minx = subarray[0].x;
        x.miny = subarray[0].y;
        x.maxy = subarray[0].y;
        foreach (Vector2 p in subarray)
        {
            if (x.maxx < p.x)
            {
                x.maxx = p.x;
            }

            if (x.maxy < p.y)
            {
                x.maxy = p.y;
            }

            if (x.minx > p.x)
            {
                x.minx = p.x;
            }

            if (x.miny > p.y)
            {
                x.miny = p.y;
            }
        }
        return x;

    }

    private List<int> selectSubArray()
    {
        List<int> a = new List<int>();

        // Starts from 4, subtracts one for each matching rule, then clamps to 1..4. Example: level
        // 200 and move 0 give oldSelectLevel 0; all five rules in decreaseWillSelectPieceCount
        // match, 4 − 5 = −1, and the clamp raises it to 1.
        int willSelectPieceCount = 4;
        int oldSelectLevel = level - 200;
        willSelectPieceCount = decreaseWillSelectPieceCount(willSelectPieceCount, oldSelectLevel);

        if (Mathf.Pow(oldSelectLevel, 0) / 10.0f >= 1.0f)
        {
            willSelectPieceCount = decreaseWillSelectPieceCount(willSelectPieceCount, oldSelectLevel);
        }

        if (Mathf.Pow(oldSelectLevel, 0) / 10.0f >= 2.0f)
        {
            willSelectPieceCount = decreaseWillSelectPieceCount(willSelectPieceCount, oldSelectLevel);
        }

        willSelectPieceCount = Mathf.Clamp(willSelectPieceCount, 1, 4);

        // After prepare, positions holds 8 entries, so this test passes for any count from 1 to 4.
        if (positions.Count > willSelectPieceCount)
        {
            for (int i = 0; i < willSelectPieceCount; i++)
            {
                int index = i;
                index = randomOne(index, oldSelectLevel);
                // Clamping keeps each index below the selected count, so the list can contain
                // repeated indices.
                index = Mathf.Clamp(index, 0, willSelectPieceCount - 1);
                a.Add(index);
            }
        }
        return a;
    }

    /// <summary>
    /// Each of the five rules can remove one, so one call lowers the count by 0 to 5. For a
    /// negative level, C# % gives a negative or zero remainder, and only an exact zero matches.
    /// </summary>
    private int decreaseWillSelectPieceCount(int willSelectPieceCount, int level)
    {
        if (((move + level / 2) % 3) == 0)
        {
            willSelectPieceCount--;
        }
        if (((level + move) % 4) == 0)
        {
            willSelectPieceCount--;
        }
        if (((level + (move * move)) % 5) == 0)
        {
            willSelectPieceCount--;
        }
        if (((move + (level * level)) % 3) == 0)
        {
            willSelectPieceCount--;
        }
        if ((((level / 2) + (move * move)) % 4) == 0)
        {
            willSelectPieceCount--;
        }

        return willSelectPieceCount;
    }

    /// <summary>
    /// Each rule shifts the value by +1 or −1, for a net change between −3 and +3. No random source
    /// is used; the result depends only on move and level.
    /// </summary>
    private int randomOne(int mvalue, int level)
    {
        if (((move + level / 2) % 3) == 0)
        {
            mvalue++;
        }
        if (((level + move) % 4) == 0)
        {
            mvalue--;
        }
        if (((level + (move * move)) % 5) == 0)
        {
            mvalue--;
        }
        if (((move + (level * level)) % 3) == 0)
        {
            mvalue--;
        }
        if ((((level / 2) + (move * move)) % 4) == 0)
        {
            mvalue++;
        }
        if ((((level * level) + (level / 2) + (level / 3) + (move * move)) % 5) == 0)
        {
            mvalue++;
        }
        return mvalue;
    }

    /// <summary>
    /// The base distance is one step per 100 levels above 200, clamped to 0..5. Bases 4 and 5 are
    /// first lowered by the same five rules, while lower bases go through increaseDistanceHardness.
    /// The result is then clamped to 0..6. Example: level 650 gives oldlevel 450 and a base of 4.
    /// </summary>
    private void getNextDistance()
    {
        int oldlevel = level - 200;
        currentDistance = oldlevel / 100;
        currentDistance = Mathf.Clamp(currentDistance, 0, 5);

        if (currentDistance > 3)
        {
            if (((move + oldlevel / 2) % 3) == 0)
            {
                currentDistance--;
            }
            if (((oldlevel + move) % 4) == 0)
            {
                currentDistance--;
            }
            if (((oldlevel + (move * move)) % 5) == 0)
            {
                currentDistance--;
            }
            if (((move + (oldlevel * oldlevel)) % 3) == 0)
            {
                currentDistance--;
            }
            if ((((oldlevel / 2) + (move * move)) % 4) == 0)
            {
                currentDistance--;
            }
            if (Mathf.Pow(oldlevel, 0) / 10.0f >= 1.0f)
            {
                increaseDistanceHardness(oldlevel);
            }
            if (Mathf.Pow(oldlevel, 0) / 10.0f >= 2.0f)
            {
                increaseDistanceHardness(oldlevel);
            }
        }
        else
        {
            increaseDistanceHardness(oldlevel);
        }
        currentDistance = Mathf.Clamp(currentDistance, 0, 6);
    }

    /// <summary>
    /// Four rules add one and three subtract one, so the net change is between −3 and +4;
    /// getNextDistance's final clamp keeps the result in range.
    /// </summary>
    public void increaseDistanceHardness(int level)
    {

        if (((move + (level * level)) % 3) == 0)
        {
            currentDistance++;
        }
        if (((level + (move * move)) % 4) == 0)
        {
            currentDistance++;

        }
        if ((((level * level) + (move * move)) % 5) == 0)
        {
            currentDistance++;
        }
        if (((move + (level / 2)) % 3) == 0)
        {
            currentDistance--;
        }
        if (((level + move) % 4) == 0)
        {
            currentDistance--;
        }
        if ((((level + move * move) + (move / 2)) % 5) == 0)
        {
            currentDistance--;
        }
        if ((((level * level) + (move / 2)) % 3) == 0)
        {
            currentDistance++;
        }

    }


}
