/*
 * Fades a sprite from opaque white to transparent over half a second once a removal time is set,
 * then destroys its GameObject.
 */
using UnityEngine;

public class RemoveWithSlowly : MonoBehaviour
{
    /// <summary>
    /// Zero means no fade has been scheduled, so Working does nothing until a SetRemoveTime
    /// overload stores a start time.
    /// </summary>
    protected float removeTime;

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        Working();

    }

    public virtual void Working()
    {
        if (removeTime != 0)
        {
            // Doubling the elapsed time makes the fade last 0.5 seconds; 0.25 seconds after the
            // start gives time 0.5 and alpha 0.5.
            float time = (Time.time - removeTime) * 2;
            if (time < 1)
            {
                Color color = Color.white;
                color.a = 0;
                Color c = Color.Lerp(Color.white, color, time);
                GetComponent<SpriteRenderer>().color = c;
            }
            if (time > 1 && removeTime != 0)
            {
                Destroy(this.gameObject);
            }
        }
    }

    public void SetRemoveTime(float time)
    {
        removeTime = time;
    }

    public void SetRemoveTime()
    {
        removeTime = Time.time;
    }

}
