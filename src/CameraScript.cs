using UnityEngine;

/// <summary>
/// On the main camera. Keeps the starting orthographic size for InGameCamera, and zooms out while
/// the in-game menu is open (FarCamera) and back to the level's close size when it closes
/// (CloseCamera), over half a second.
/// </summary>
public class CameraScript : MonoBehaviour
{
    public float startsize_c;
    Camera mcamera;
    float fromsize, tosize, starttime;
    bool ismoving;

    void Start()
    {
        mcamera = GetComponent<Camera>();
        startsize_c = mcamera.orthographicSize;
    }

    public void FarCamera()
    {
        MoveTo(GameManager.instance.inGameCamera.getCloseSize() * 1.25f);
    }

    public void CloseCamera()
    {
        MoveTo(GameManager.instance.inGameCamera.getCloseSize());
    }

    void MoveTo(float size)
    {
        fromsize = mcamera.orthographicSize;
        tosize = size;
        starttime = Time.time;
        ismoving = true;
    }

    // LateUpdate, so the zoom wins over InGameCamera's own size animation while it runs.
    void LateUpdate()
    {
        if (ismoving)
        {
            float t = (Time.time - starttime) * 2;
            if (t >= 1)
            {
                t = 1;
                ismoving = false;
            }
            mcamera.orthographicSize = Mathf.Lerp(fromsize, tosize, t);
        }
    }
}
