/*
 * Makes a level button slide its scroll content when clicked. A click runs SetToMove, which acts
 * only for an unlocked level while the LineManager reports isoncontroller. It then notifies the
 * LineManager, records start and end positions for the button's grandparent and starts a timer.
 * Update calls Run each frame until one second has passed. Start must cache the ScrollRect from
 * the great-grandparent before SnapTo reads it.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelButton : MonoBehaviour
{
    Vector3 midpoint = new Vector3(16, 15, 0);
    public void AddListener(LineManager c, int startlevel, Vector3 circleposition, RectTransform lastRectTransform)
    {
        gameObject.GetComponent<Button>().onClick.AddListener(() => SetToMove(c, startlevel, circleposition, lastRectTransform));

    }

    public void SetToMove(LineManager c, int startlevel, Vector3 circleposition, RectTransform lastRectTransform) {
        
        // A level is reachable when it is at most one past the highest stored level, e.g. max 4
        // allows level 5 but not 6.
        if (DataManager.instance.getMaxLevel() + 1 >= startlevel && c.isoncontroller)
        {
            lineManager = c;
            firstpositionparent = gameObject.transform.parent.transform.parent.transform.position;
            // Mirrors circleposition through the content's current position: content at (0,0,0)
            // and circle at (3,1,0) give (-3,-1,0).
            lastpositionparent = gameObject.transform.parent.transform.parent.transform.position + (gameObject.transform.parent.transform.parent.transform.position - circleposition);
            c.ButtonClicked(startlevel, gameObject.transform.parent.transform.position);
            starttime = Time.time;
            isitstarttoanimate = true;
            SnapTo(lastRectTransform);
        }
    }

    LineManager lineManager;
    bool isitstarttoanimate;
    float starttime;
    Vector3 lastpositionparent,firstpositionparent;

    ScrollRect scroll;
    RectTransform scrollTransform;

    Vector2 firstpos;
    Vector2 lastpos;

    public void Update()
    {
        if (isitstarttoanimate)
        {
            Run();
        }
    }

    public virtual void Run()
    {
        float timpassed = Time.time -starttime;
       
        // Elapsed seconds serve directly as the lerp factor, so the slide lasts one second.
        if (timpassed<=1)
        {
            gameObject.transform.parent.transform.parent.gameObject.transform.position = Vector3.Lerp(firstpositionparent, lastpositionparent, timpassed);
            gameObject.transform.parent.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition = firstpos + (lastpos - firstpos) * timpassed;
        }
        else if (timpassed>1)
        {
            isitstarttoanimate = false;
        }
    }
    private void Start()
    {
        scroll = gameObject.transform.parent.transform.parent.gameObject.transform.parent.GetComponent<ScrollRect>();
    }


    public void SnapTo(RectTransform lastRectTransform)
    {
        GameManager.instance.packManager.scroolPanelController.setFree(lastRectTransform);
        // Rebuilds layout after setFree so the positions read below are current.
        Canvas.ForceUpdateCanvases();
        Vector2 contentPos = (Vector2)scroll.transform.InverseTransformPoint(gameObject.transform.parent.transform.parent.gameObject.transform.position);
        Vector2 buttonpos = (Vector2)scroll.transform.InverseTransformPoint(gameObject.GetComponent<RectTransform>().position);
        // Content-minus-button offset in scroll-local space, the anchored position that brings the
        // button to the scroll's origin.
        lastpos = contentPos - buttonpos;
        firstpos = gameObject.transform.parent.transform.parent.gameObject.GetComponent<RectTransform>().anchoredPosition;
    }

}
