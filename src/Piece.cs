/*
 * Models a unit square tile by its centre, four corner points, flip flags, a z rotation, an image
 * id and the ks array of four slot values. mirrorOnePiece turns a mirror point into a line through
 * it, and CreateNewMirror maps the four corners across that line through PositionCalculator.
 * NewPosition then compares the mapped corners with the source's to choose the copy's flips,
 * rotation and slot swaps before re-centring it. The corner fields must stay in step with position
 * through SetABCD, since every comparison reads them.
 */
using UnityEngine;
public class Piece
{

    /// <summary>
    /// Each instance gets its own array from this initializer; NewPosition copies values into the
    /// copy's array rather than sharing it.
    /// </summary>
    public int[] ks = { 1, 2, 3, 4 };
    private Vector2 position;
    private bool sFlipX;
    private bool sFlipY;
    private bool tFlipX;
    private bool tFlipY;
    private Quaternion rot;
    private int imageid;
    private Vector2 a;
    private Vector2 b;
    private Vector2 c;
    private Vector2 d;
    public Piece(Vector2 position, bool sFlipX, bool sFlipY, bool tFlipX, bool tFlipY, Quaternion rot, int imageid)
    {
        this.position = position;
        this.sFlipX = sFlipX;
        this.sFlipY = sFlipY;
        this.tFlipX = tFlipX;
        this.tFlipY = tFlipY;
        this.rot = rot;
        this.imageid = imageid;
        SetABCD(position);
    }
    public Piece()
    {
        // The default piece sits at (15.5, 15.5) with no flips, no rotation and image 1.
        position = new Vector2(15.5f, 15.5f);
        sFlipX = false;
        sFlipY = false;
        tFlipX = false;
        tFlipY = false;
        rot = Quaternion.Euler(0, 0, 0);
        imageid = 1;
        SetABCD(position);
    }



    public Piece mirrorOnePiece(Vector2 mirrorPos)
    {
        Vector2 mirror = mirrorPos;
        Vector2 piece = this.position;

        // The line runs perpendicular to the vector from the mirror point to this centre, with its
        // ends 15.5 units either side along the ±90° turns. Example: centre (15.5, 15.5) and
        // mirror point (16, 16) give tmp (−0.5, −0.5), so the line runs along (1, −1) through (16,
        // 16). If the two points coincide, both ends fall on the mirror point.
        Vector2 tmp = piece - mirror;
        Vector2 turn90 = Quaternion.Euler(0, 0, 90) * tmp;
        Vector2 turn_90 = Quaternion.Euler(0, 0, -90) * tmp;

        Vector3 startPosition = mirrorPos + turn90.normalized * 15.5f;
        Vector3 lastPosition = mirrorPos + turn_90.normalized * 15.5f;
        lastPosition = new Vector3(lastPosition.x, lastPosition.y, -8);
        startPosition = new Vector3(startPosition.x, startPosition.y, -8);
        return CreateNewMirror(startPosition, lastPosition);
    }


    public Piece CreateNewMirror(Vector3 startpos, Vector3 lastpos)
    {

        PositionCalculator positionCalculator = PositionCalculator.Instance;
        // The copy starts at the source centre so its corners match the source before mapping; its
        // flips and rotation keep their defaults unless a branch in NewPosition sets them.
        Piece newPiece = new Piece();
        newPiece.position = this.position;
        newPiece.SetABCD(position);
        newPiece.imageid = imageid;
        newPiece.A = positionCalculator.CalculateMirrorPosition(startpos, lastpos, newPiece.A);
        newPiece.B = positionCalculator.CalculateMirrorPosition(startpos, lastpos, newPiece.B);
        newPiece.C = positionCalculator.CalculateMirrorPosition(startpos, lastpos, newPiece.C);
        newPiece.D = positionCalculator.CalculateMirrorPosition(startpos, lastpos, newPiece.D);
        // Called on the source, so inside NewPosition the bare A–D, flags and rot belong to the
        // source, and piece is the mapped copy.
        NewPosition(newPiece);
        return newPiece;


    }



    public void NewPosition(Piece piece)
    {

        // Each pair compares one corner difference in the copy with the same difference in the
        // source. If the mapping mirrors x about a vertical line, A.x − D.x goes from −1 to 1 and
        // B.x − C.x from 1 to −1, so the first branch is taken.
        float difw = piece.A.x - piece.D.x;
        float difz = A.x - D.x;

        float difx = piece.B.x - piece.C.x;
        float dify = B.x - C.x;

        float difa = piece.B.y - piece.C.y;
        float disa = B.y - C.y;

        float difb = piece.A.y - piece.D.y;
        float disb = A.y - D.y;



        piece.ks[0] = ks[0];
        piece.ks[1] = ks[1];
        piece.ks[2] = ks[2];
        piece.ks[3] = ks[3];
        // Only the first matching branch runs, so their order decides the outcome when several
        // differences change.
        if (dify != difx && difw != difz)
        {
            float deg = 0.0f;
            piece.sFlipX = sFlipX;
            piece.sFlipY = sFlipY;
            piece.tFlipX = !tFlipX;
            piece.tFlipY = tFlipY;
            piece.rot = Quaternion.Euler(rot.eulerAngles.x, rot.eulerAngles.y, -rot.eulerAngles.z);
            kFlipx(piece);
            // If both texture flips end up false, the piece is flipped on both axes instead and
            // turned a further 180°.
            if (!piece.tFlipX && !piece.tFlipY)
            {
                piece.tFlipX = !piece.tFlipX;
                piece.tFlipY = !piece.tFlipY;
                deg = 180.0f;
                piece.rot = Quaternion.Euler(piece.rot.eulerAngles.x, piece.rot.eulerAngles.y, piece.rot.eulerAngles.z + deg);
            }
        }
        else if (difa != disa && dify != difx)
        {
            float deg = 90;
            piece.sFlipX = !sFlipX;
            piece.sFlipY = sFlipY;
            kFlipx(piece);
            // This branch and the next apply a slot swap plus one quarter-turn of ks. deg starts
            // at 90 and loses 180 for each flip set on the source, so a source with both flips
            // ends at −270.
            kRot(90.0f, piece);

            if (sFlipX)
            {
                deg -= 180.0f;
            }
            if (sFlipY)
            {
                deg -= 180.0f;
            }

            // When the copy would carry both flips, they are cleared and the turn is reset to 90°.
            if (piece.sFlipY && piece.sFlipX)
            {
                piece.sFlipX = false;
                piece.sFlipY = false;
                deg = 90;
            }

            piece.rot = Quaternion.Euler(rot.eulerAngles.x, rot.eulerAngles.y, rot.eulerAngles.z + deg);
            piece.tFlipX = tFlipX;
            piece.tFlipY = tFlipY;
        }
        else if (difw != difz && difb != disb)
        {
            float deg = 90;
            piece.sFlipX = sFlipX;
            piece.sFlipY = !sFlipY;
            kFlipy(piece);
            kRot(90.0f, piece);

            if (sFlipY)
            {
                deg -= 180.0f;
            }
            if (sFlipX)
            {
                deg -= 180.0f;
            }

            if (piece.sFlipY && piece.sFlipX)
            {
                piece.sFlipX = false;
                piece.sFlipY = false;
                deg = 90;

            }

            piece.rot = Quaternion.Euler(rot.eulerAngles.x, rot.eulerAngles.y, rot.eulerAngles.z + deg);
            piece.tFlipX = tFlipX;
            piece.tFlipY = tFlipY;

        }
        else if (difb != disb && difa != disa)
        {
            float deg = 0.0f;
            piece.sFlipX = sFlipX;
            piece.sFlipY = sFlipY;
            piece.tFlipX = tFlipX;
            piece.tFlipY = !tFlipY;
            kFlipy(piece);
            piece.rot = Quaternion.Euler(rot.eulerAngles.x, rot.eulerAngles.y, -rot.eulerAngles.z);
            if (!piece.tFlipX && !piece.tFlipY)
            {
                piece.tFlipX = !piece.tFlipX;
                piece.tFlipY = !piece.tFlipY;
                deg = 180.0f;
                piece.rot = Quaternion.Euler(piece.rot.eulerAngles.x, piece.rot.eulerAngles.y, piece.rot.eulerAngles.z + deg);
            }
        }
        // A and D are opposite corners, so their midpoint is the new centre. SetABCD then rebuilds
        // axis-aligned corners around it, replacing the mapped corner order.
        piece.position = ((piece.A + piece.D) / 2.0f);
        piece.SetABCD(piece.position);
    }

    /// <summary>
    /// Swaps slots 0↔1 and 2↔3: {1,2,3,4} becomes {2,1,4,3}.
    /// </summary>
    private void kFlipx(Piece newPiece)
    {
        int a = newPiece.ks[0];
        newPiece.ks[0] = newPiece.ks[1];
        newPiece.ks[1] = a;
        int b = newPiece.ks[2];
        newPiece.ks[2] = newPiece.ks[3];
        newPiece.ks[3] = b;
    }

    /// <summary>
    /// Swaps slots 0↔2 and 1↔3: {1,2,3,4} becomes {3,4,1,2}.
    /// </summary>
    private void kFlipy(Piece newPiece)
    {
        int a = newPiece.ks[0];
        newPiece.ks[0] = newPiece.ks[2];
        newPiece.ks[2] = a;

        int b = newPiece.ks[1];
        newPiece.ks[1] = newPiece.ks[3];
        newPiece.ks[3] = b;
    }

    /// <summary>
    /// Angles below −1 are first raised by 360. Only angles within ±5° of 90, 180 or 270 change ks;
    /// any other angle, including one near 0 or 360, leaves it untouched.
    /// </summary>
    private void kRot(float rot, Piece newPiece)
    {
        int repeatkRot = 0;
        if (rot < -1)
        {
            rot += 360;
        }
        if (rot > 85 && rot < 95)
        {
            repeatkRot = 90;
        }
        if (rot > 175 && rot < 185)
        {
            repeatkRot = 180;
        }
        if (rot > 265 && rot < 275)
        {
            repeatkRot = 270;
        }
        if (rot > 355 && rot < 365)
        {
            repeatkRot = 0;
        }
        if (rot > -1 && rot < 1)
        {
            repeatkRot = 0;
        }

        if (repeatkRot != 0)
        {
            for (int i = 0; i < repeatkRot / 90; i++)
            {
                int a = newPiece.ks[1];
                int b = newPiece.ks[2];
                int c = newPiece.ks[3];
                newPiece.ks[2] = newPiece.ks[0];
                newPiece.ks[3] = b;
                newPiece.ks[1] = c;
                newPiece.ks[0] = a;
            }
        }
    }




    public Vector2 Position
    {
        get
        {
            return position;
        }
        set
        {
            this.position = value;
        }
    }

    /// <summary>
    /// Each corner is 0.5 from the centre on both axes; A and B take the larger y and C and D the
    /// smaller, with A and C on the left.
    /// </summary>
    public void SetABCD(Vector2 position)
    {
        a = new Vector2(position.x - 0.5f, position.y + 0.5f);
        b = new Vector2(position.x + 0.5f, position.y + 0.5f);
        c = new Vector2(position.x - 0.5f, position.y - 0.5f);
        d = new Vector2(position.x + 0.5f, position.y - 0.5f);
    }

    public bool SFlipX
    {
        get
        {
            return sFlipX;
        }
        set
        {
            this.sFlipX = value;
        }
    }

    public bool SFlipY
    {
        get
        {
            return sFlipY;
        }
        set
        {
            this.sFlipY = value;
        }
    }

    public bool TFlipX
    {
        get
        {
            return tFlipX;
        }
        set
        {
            this.tFlipX = value;
        }
    }

    public bool TFlipY
    {
        get
        {
            return tFlipY;
        }
        set
        {
            this.tFlipY = value;
        }
    }

    public Quaternion Rot
    {
        get
        {
            return rot;
        }
        set
        {
            this.rot = value;
        }
    }

    public int Imageid
    {
        get
        {
            return imageid;
        }
        set
        {
            this.imageid = value;
        }
    }


    /// <summary>
    /// Setting a corner does not move position; NewPosition later derives the centre again from A
    /// and D.
    /// </summary>
    public Vector2 A
    {
        get
        {
            return a;
        }
        set
        {
            a = value;
        }
    }
    public Vector2 B
    {
        get
        {
            return b;
        }
        set
        {
            b = value;
        }
    }
    public Vector2 C
    {
        get
        {
            return c;
        }
        set
        {
            c = value;
        }
    }

    public Vector2 D
    {
        get
        {
            return d;
        }
        set
        {
            d = value;
        }
    }



}
