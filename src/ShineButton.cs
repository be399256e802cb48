using UnityEngine;

/// <summary>
/// On the hint button: while shining the button pulses in size; TurnNormal gives it back its
/// own scale.
/// </summary>
public class ShineButton : MonoBehaviour
{
    private bool isshining;
    private Vector3 normalscale;
    private float starttime;

    public void SetToShine()
    {
        if (!isshining)
        {
            normalscale = transform.localScale;
            starttime = Time.time;
            isshining = true;
        }
    }

    public void TurnNormal()
    {
        if (isshining)
        {
            transform.localScale = normalscale;
            isshining = false;
        }
    }

    void Update()
    {
        if (isshining)
        {
            // One pulse a second, up to 10% larger.
            float pulse = 1 + 0.1f * (0.5f - 0.5f * Mathf.Cos((Time.time - starttime) * 2 * Mathf.PI));
            transform.localScale = normalscale * pulse;
        }
    }
}
