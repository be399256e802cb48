/*
 * Reuses the inherited fade timing but writes each computed color to a UI Text on the same
 * GameObject instead of an Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class CleanAndDeactiveText : CleanAndDeactive
{
    public override void DetermineColor(Color color1, Color color2, float disc)
    {
        this.gameObject.GetComponent<Text>().color = Color.Lerp(color1, color2, disc);
    }

    public override void DetermineColor(Color color1)
    {
        this.gameObject.GetComponent<Text>().color = color1;
    }
}
