/*
 * Fades a sprite in or out over time. Each starter method records the start time and sets one mode
 * flag while clearing the other two, so only the latest request runs. Update then steps that mode
 * every frame. The clean mode fades from white to clear over 1 second and destroys the object
 * after 2.5 seconds. Show fades to white in 0.25 seconds, and unit show fades to 0.7 alpha in the
 * same time.
 */
using UnityEngine;

public class Clean : MonoBehaviour
{
    float starttimeclean;
    bool issettedclean;
    float starttimeshow;
    bool issettedshow;
    float starttimeunitshow;
    bool issettedunitshow;
    Color unitcolor;

    bool isitunitimage;
    // Start is called before the first frame update
    void Start()
    {
        // RunUnitShow runs only from Update, which Unity calls after Start, so this color is set
        // before use.
        unitcolor = new Color(1f, 1f, 1f, 0.7f);
    }

    /// <summary>
    /// For a piece shown through ShowUnitImage, also ends the particle effect on its first child.
    /// </summary>
    public void CleanImage()
    {
        starttimeclean = Time.time;
        issettedunitshow = false;
        issettedshow = false;
        issettedclean = true;

        if (isitunitimage)
        {
            transform.GetChild(0).gameObject.GetComponent<FinishParticleEffect>().EndLevel();
        }
    }

    public void ShowImage()
    {
        starttimeshow = Time.time;
        issettedunitshow = false;
        issettedshow = true;
        issettedclean = false;

    }
    public void ShowUnitImage()
    {
        isitunitimage = true;
        starttimeunitshow = Time.time;
        issettedunitshow = true;
        issettedshow = false;
        issettedclean = false;
    }

    /// <summary>
    /// Elapsed time drives the lerp directly. For example, at 0.5 seconds the color is halfway from
    /// white to clear; after 1 second it is set fully clear, and after 2.5 seconds the object is
    /// destroyed.
    /// </summary>
    public void RunClean()
    {
        float timeelapsed = ((Time.time - starttimeclean) * 1f);

        if (timeelapsed <= 1f)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(Color.white, Color.clear, timeelapsed);
        }
        else if (gameObject.GetComponent<SpriteRenderer>().color != Color.clear)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.clear;
        }
        else
        {
            if (timeelapsed > 2.5f)
            {
                Destroy(gameObject);
                issettedclean = false;
            }
        }
    }

    public void RunShow()
    {
        // The factor 4 makes the fade last 0.25 seconds; at 0.1 seconds the color is 40% of the
        // way to white.
        float timeelapsed = ((Time.time - starttimeshow) * 4);
        if (timeelapsed <= 1f)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(Color.clear, Color.white, timeelapsed);
        }
        else if (gameObject.GetComponent<SpriteRenderer>().color != Color.white)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.white;
            issettedshow = false;
        }
      
    }

    public void RunUnitShow()
    {
        float timeelapsed = ((Time.time - starttimeunitshow) * 4);
        if (timeelapsed <= 1f)
        {
            gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(Color.clear, unitcolor, timeelapsed);
        }
        else if (gameObject.GetComponent<SpriteRenderer>().color != unitcolor)
        {
            gameObject.GetComponent<SpriteRenderer>().color = unitcolor;
            issettedunitshow = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (issettedclean)
        {
            RunClean();
        }
        if (issettedshow)
        {
            RunShow();
        }
        if (issettedunitshow)
        {
            RunUnitShow();
        }
    }
}
