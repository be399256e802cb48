/*
 * Shop row used for reject entries. It has only a background and a wider name text; no price child
 * is laid out or cached. Only the two-argument RefreshInfos fits this row, and its click uses the
 * base CloseWithoutBuy binding.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class ShopElementBack : ShopElement
{
    
    public override void OptimizePositions()
    {
        screensize = new Vector2(Screen.width, Screen.height);
        gameObject.GetComponent<LayoutElement>().minHeight = (screensize.y / 100) * 6.5f;
        gameObject.GetComponent<LayoutElement>().minWidth = (screensize.x / 100) * 70;
        gameObject.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2((screensize.x / 100) * 70, (screensize.y / 100) * (6.5f));
        gameObject.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3((screensize.x / 100) * 35, -(screensize.y / 100) * 3f);
        // The name spans 65% of the width instead of 50%, since no price shares the row.
        gameObject.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2((screensize.x / 100) * (65), (screensize.x / 100) * 10);
        gameObject.transform.GetChild(1).GetComponent<RectTransform>().localPosition = new Vector3((screensize.x / 100) * (37), -(screensize.y / 100) * (3.5f), 1);
    }
    public override void OrganizeElements()
    {
        background = gameObject.transform.GetChild(0).GetComponent<Image>();
        name = gameObject.transform.GetChild(1).GetComponent<Text>();

    }
   
}
