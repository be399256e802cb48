using UnityEngine;

/// <summary>
/// On the map's line prefab. The LineRenderer draws in local space from the object's position, so
/// the line moves with the scroll content it is parented to.
/// </summary>
public class LineController : MonoBehaviour
{
    public void SetPositions(Vector3 start, Vector3 end)
    {
        transform.position = start;
        LineRenderer line = GetComponent<LineRenderer>();
        line.useWorldSpace = false;
        line.positionCount = 2;
        line.SetPosition(0, Vector3.zero);
        line.SetPosition(1, end - start);
    }
}
