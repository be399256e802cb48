/*
 * Reuses the inherited fade timing but writes each computed color to a SpriteRenderer on the same
 * GameObject instead of an Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class CleanAndDeactiveSprite : CleanAndDeactive
{
    public override void DetermineColor(Color color1, Color color2, float disc)
    {
        this.gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(color1, color2, disc);
    }

    public override void DetermineColor(Color color1)
    {
        this.gameObject.GetComponent<SpriteRenderer>().color = color1;
    }
}
