/*
 * Fades a UI Image's color over time and, after fading out, deactivates the GameObject. CleanImage
 * starts a fade from startcolor to lastcolor, and ShowImage starts the reverse fade from lastcolor
 * back to startcolor. Update advances whichever fade is running each frame, through RunClean or
 * ShowClean. Each start method clears the other's flag, so only one fade runs at a time.
 * Subclasses override DetermineColor to paint a different component.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class CleanAndDeactive : MonoBehaviour
{
    protected float starttimeclean;
    public bool issettedclean = false;

    protected float starttimeshow;
    public bool issettedshow = false;
    protected bool isitfirst = true;

    public float showspeed = 2f;
    public float clearspeed = 2f;

    public Color32 startcolor;
    public Color32 lastcolor;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public void SetFirstColor(Color32 color) {
        startcolor = color;
    }

    public void SetLastColor(Color32 color) {
        lastcolor = color;
    }

    public virtual void CleanImage() {
        starttimeclean = Time.time;
        issettedclean = true;
        issettedshow = false;

        DetermineColor(startcolor);
    }

    public virtual void RunClean() {
        // Elapsed seconds scaled by speed give the blend factor: with clearspeed 2 the fade lasts
        // 0.5 s, and at 0.25 s timein is 0.5, halfway between the two colors.
        float timein = (Time.time - starttimeclean)*clearspeed;
        if (timein <= 1) {
            DetermineColor(startcolor,lastcolor,timein);
        }else if (timein > 1) {
            // The flag is cleared before deactivation, and a deactivated object gets no Update, so
            // nothing moves again until CleanImage or ShowImage is called.
            issettedclean = false;
            this.gameObject.SetActive(false);
        }
    }

    public virtual void ShowImage() {
        starttimeshow = Time.time;
        issettedshow = true;
        issettedclean = false;
        
        DetermineColor(lastcolor);
    }

    public virtual void ShowClean() {
        float timein = (Time.time - starttimeshow) * showspeed;
        if (timein <= 1) {
            DetermineColor(lastcolor, startcolor, timein);
        }
        else if (timein > 1) {
            // Snaps to the exact final color, since the last in-range frame usually leaves timein
            // just under 1.
            DetermineColor(startcolor);
            issettedshow = false;
        }
    }

    public virtual void DetermineColor(Color color1,Color color2,float disc) {
        this.gameObject.GetComponent<Image>().color = Color.Lerp(color1, color2, disc);
    }

    public virtual void DetermineColor(Color color1) {
        this.gameObject.GetComponent<Image>().color = color1;
    }

    // Update is called once per frame
    void Update()
    {
        
        // Clean is checked first, so it wins if both flags are ever set directly from outside.
        if (issettedclean)
        {
            RunClean();
        }
        else if (issettedshow)
        {
            ShowClean();
        }
    }

}
