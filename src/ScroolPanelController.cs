using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the map's ScrollRect object, whose content holds the circles. The map scrolls sideways only:
/// while clamped, the content keeps its y and its edges stay outside the view. firstAnimation and
/// nextPosition slide the content in one second so the given circle comes to the middle, as far as
/// the clamp allows. While free, LevelButton's snap moves the content alone.
/// </summary>
public class ScroolPanelController : MonoBehaviour
{
    RectTransform content;
    float ypos;
    float contentSize;
    bool isclamped;
    Vector2 lastValue;

    bool ismoving;
    float starttime;
    float fromx, tox;

    void Awake()
    {
        content = GetComponent<ScrollRect>().content;
    }

    public void setYPositionOfContent(float y)
    {
        ypos = y;
    }

    public void setContentSize(float size)
    {
        contentSize = size;
    }

    public void setClamped()
    {
        isclamped = true;
    }

    public void setFree(RectTransform circle)
    {
        isclamped = false;
        ismoving = false;
    }

    public void setLastValue()
    {
        lastValue = content.anchoredPosition;
    }

    public void firstAnimation(RectTransform circle)
    {
        MoveTo(content.anchoredPosition.x, circle);
    }

    /// <summary>
    /// Starts from where the map was when it last closed.
    /// </summary>
    public void nextPosition(RectTransform circle)
    {
        content.anchoredPosition = new Vector2(lastValue.x, ypos);
        MoveTo(lastValue.x, circle);
    }

    void MoveTo(float from, RectTransform circle)
    {
        RectTransform view = (RectTransform)transform;
        float circlex = view.InverseTransformPoint(circle.position).x;
        fromx = from;
        tox = content.anchoredPosition.x + ClampShift(view.rect.center.x - circlex);
        starttime = Time.time;
        ismoving = true;
    }

    /// <summary>
    /// Limits a sideways shift of the content so that neither of its edges comes inside the view.
    /// </summary>
    float ClampShift(float shift)
    {
        RectTransform view = (RectTransform)transform;
        float left = content.localPosition.x - content.pivot.x * contentSize;
        float maxshift = view.rect.xMin - left;
        float minshift = view.rect.xMax - (left + contentSize);
        return Mathf.Clamp(shift, minshift, maxshift);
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
            content.anchoredPosition = new Vector2(Mathf.Lerp(fromx, tox, t), ypos);
        }
    }

    void LateUpdate()
    {
        if (isclamped)
        {
            content.anchoredPosition = new Vector2(content.anchoredPosition.x + ClampShift(0), ypos);
        }
    }
}
