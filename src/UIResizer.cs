/*
 * On Awake, sizes this rect as a square of 3.7/3 times the parent's shorter side: 300 gives 370.
 */
using UnityEngine;

public class UIResizer : MonoBehaviour
{
    void Awake()
    {
        Vector2 size = transform.parent.GetComponent<RectTransform>().sizeDelta;
        float matchsize = (size.x < size.y) ? size.x : size.y;

        gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(matchsize / 3 * 3.7f, matchsize / 3 * 3.7f);
    }

}
