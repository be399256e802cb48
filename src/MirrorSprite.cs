using System.Collections;
using UnityEngine;

/// <summary>
/// On every piece and target. A mirrored copy takes its orientation from Piece's mirror logic,
/// is checked against the targets at once, then glides to its place and asks the board whether
/// it stays.
/// </summary>
public class MirrorSprite : MonoBehaviour
{
    public int Imageid;
    // Where the object sits, or is moving to; targets are compared with this.
    private Vector3 place;
    const float movetime = 0.25f;

    public Vector2 A { get { return Corners().A; } }
    public Vector2 B { get { return Corners().B; } }
    public Vector2 C { get { return Corners().C; } }
    public Vector2 D { get { return Corners().D; } }

    Piece Corners()
    {
        Piece piece = new Piece();
        piece.SetABCD(transform.position);
        return piece;
    }

    public void SetPosition(Vector3 pos)
    {
        place = pos;
        transform.position = pos;
    }

    public void SetZPosition(float z)
    {
        place.z = z;
        transform.position = new Vector3(transform.position.x, transform.position.y, z);
    }

    public bool CheckIsMirrable(PositionCalculator.Rectangle rect)
    {
        return PositionCalculator.Instance.PointInRectangle(transform.position, rect);
    }

    public bool EqualsPositions(GameObject other)
    {
        return place.x == other.transform.position.x && place.y == other.transform.position.y;
    }

    /// <summary>
    /// Sprite flips go to the SpriteRenderer, transform flips to a negative scale.
    /// </summary>
    public void LoadMirrorableImage(Vector3 pos, bool spflipx, bool spflipy, bool tflipx, bool tflipy, Quaternion rot)
    {
        SpriteRenderer sr = GetComponent<SpriteRenderer>();
        sr.flipX = spflipx;
        sr.flipY = spflipy;
        Vector3 scale = transform.localScale;
        transform.localScale = new Vector3(tflipx ? -Mathf.Abs(scale.x) : Mathf.Abs(scale.x), tflipy ? -Mathf.Abs(scale.y) : Mathf.Abs(scale.y), scale.z);
        transform.rotation = rot;
        SetPosition(pos);
    }

    /// <summary>
    /// a-d are the source's corners reflected; this object stands at the source's position.
    /// </summary>
    public void NewPosition(Vector2 a, Vector2 b, Vector2 c, Vector2 d, SpriteRenderer sourceRenderer, Quaternion sourceRotation)
    {
        Vector3 from = transform.position;
        Vector3 scale = sourceRenderer.transform.localScale;
        Piece source = new Piece(from, sourceRenderer.flipX, sourceRenderer.flipY, scale.x < 0, scale.y < 0, sourceRotation, Imageid);
        source.SetABCD(from);
        Piece copy = new Piece();
        copy.A = a;
        copy.B = b;
        copy.C = c;
        copy.D = d;
        source.NewPosition(copy);

        LoadMirrorableImage(new Vector3(copy.Position.x, copy.Position.y, from.z), copy.SFlipX, copy.SFlipY, copy.TFlipX, copy.TFlipY, copy.Rot);
        transform.position = from;
        MarkAsFoundedObj();
        StartCoroutine(Move(from));
    }

    IEnumerator Move(Vector3 from)
    {
        float starttime = Time.time;
        while (Time.time - starttime < movetime)
        {
            transform.position = Vector3.Lerp(from, place, (Time.time - starttime) / movetime);
            yield return null;
        }
        transform.position = place;
        BoardManager.instance.IsMoveTrue(gameObject);
    }

    public void MarkAsFoundedObj()
    {
        BoardManager.instance.MarkAsFoundedObj(gameObject);
    }

    public void Remove()
    {
        gameObject.AddComponent<RemoveWithSlowly>().SetRemoveTime();
    }
}
