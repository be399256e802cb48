/*
 * Removal variant that finishes in a quarter second and then destroys the parent GameObject.
 */
using UnityEngine;

public class RemoveWithSlowlyGameEnd : RemoveWithSlowly
{

    public override void Working()
    {
        if (removeTime != 0)
        {
            // Elapsed time is multiplied by 4, so it passes 1 after 0.25 seconds, for example 0.3
            // seconds gives 1.2.
            float time = (Time.time - removeTime) * 4;
            if (time < 1)
            {
                Color color = Color.white;
                color.a = 0;
                Color c = Color.Lerp(Color.white, color, time);
            }
            if (time > 1 && removeTime != 0)
            {
                Destroy(transform.parent.gameObject);
            }
        }
    }
}
