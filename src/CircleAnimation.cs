using UnityEngine;

/// <summary>
/// On the circle copy shown over the story screen. It slides from the clicked circle to the middle
/// of the screen in one second, as the map's own circle does under LevelButton's snap.
/// </summary>
public class CircleAnimation : MonoBehaviour
{
    Vector3 startposition, endposition;
    float starttime;
    bool ismoving;

    public void SetToMove(Vector3 position)
    {
        Vector3 center = Camera.main.transform.position;
        startposition = position;
        endposition = new Vector3(center.x, center.y, position.z);
        starttime = Time.time;
        ismoving = true;
    }

    void Update()
    {
        if (ismoving)
        {
            float t = Time.time - starttime;
            if (t >= 1)
            {
                t = 1;
                ismoving = false;
            }
            transform.position = Vector3.Lerp(startposition, endposition, t);
        }
    }
}
