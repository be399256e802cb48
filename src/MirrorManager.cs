using UnityEngine;

/// <summary>
/// The preview line shown while dragging. Its last end points stay after it is removed, for
/// Controller.MouseUp to commit.
/// </summary>
public class MirrorManager : MonoBehaviour
{
    public static MirrorManager instance;

    [SerializeField]
    GameObject mirror_prefab;
    GameObject mirror;

    public Vector3 lastfirstpos;
    public Vector3 lastlastpos;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// A drag of length zero shows no mirror.
    /// </summary>
    public void CreateMirror(Vector3 start, Vector3 end)
    {
        lastfirstpos = start;
        lastlastpos = end;
        if (start == end)
        {
            DestroyMirror();
            return;
        }
        if (mirror == null)
        {
            mirror = Instantiate(mirror_prefab);
        }
        mirror.GetComponent<LineRenderer>().SetPositions(new Vector3[] { start, end });
    }

    public bool IsCreatedMirror()
    {
        return mirror != null;
    }

    public void DestroyMirror()
    {
        Destroy(mirror);
        mirror = null;
    }

    public void ChangeMirrorPosition(Vector3 pos)
    {
        if (mirror != null)
        {
            mirror.transform.position = pos;
        }
    }
}
