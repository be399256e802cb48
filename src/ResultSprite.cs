/*
 * Pulses a sprite's transparency back and forth until it is marked found, then holds it at a fixed
 * brighter alpha, and counts found sprites in a static counter shared by every instance and reset
 * by RestartLevel.
 */
using UnityEngine;

public class ResultSprite : MonoBehaviour
{

    private bool isFounded;
    /// <summary>
    /// Static, so the count covers all ResultSprite instances in the level until RestartLevel sets
    /// it back to zero.
    /// </summary>
    private static int foundedcount = 0;

    private float realstarttime;


    protected bool isitfirst = true;


    protected float starttime;

    public Color32 startcolor;
    public Color32 lastcolor;

    private bool isreverse = false;

    private float speed;


    // Use this for initialization
    void Start()
    {
        startcolor = new Color(1f, 1f, 1f, 0.04f);
        lastcolor = new Color(1f, 1f, 1f, 0.41f);
        starttime = Time.time;
        speed = Random.Range(0.35f, 0.35f);
        realstarttime = Time.time;
    }


    public bool IsFounded
    {
        get
        {
            return isFounded;
        }
        
        // Each set made while not yet found stores the value and adds one to the shared count;
        // once it is true, later sets change nothing.
        set
        {
            if (!isFounded)
            {
                
                isFounded = value;
                foundedcount++;
            }
            return;
        }
    }


    public static int getFoundedCount()
    {
        return foundedcount;
    }

    public static void RestartLevel()
    {
        foundedcount = 0;
    }

    // Update is called once per frame
    void Update()
    {
        // Once found, the pulse stops for good because isitfirst turns false and Run is no longer
        // called.
        if (isitfirst)
        {
            if (!isFounded)
            {
                Run();
            }
            else
            {
                isitfirst = false;
                gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.8f);
            }
        }
        // For the first 2 seconds after Start, a found sprite has its alpha forced to 0.8 on every
        // frame.
        if((Time.time - realstarttime) < 2 && isFounded)
        {
            gameObject.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.8f);
        }
    }

    public virtual void Run()
    {
        // With speed 0.35 each leg of the pulse lasts about 2.86 seconds; 1.43 seconds into a
        // forward leg gives time 0.5 and alpha about 0.225.
        float time = (Time.time - starttime) * speed;
        if (time <= 1)
        {
            if (isreverse)
            {
                time = 1 - time;
            }
            gameObject.GetComponent<SpriteRenderer>().color = Color.Lerp(startcolor, lastcolor, time);
        }
        else if (time > 1)
        {
            // Restarting the clock and flipping isreverse makes the next leg run from lastcolor
            // back to startcolor.
            starttime = Time.time;
            isreverse = !isreverse;

        }
    }

}
