/*
 * Shop row for the free hint: a background, a name text and an icon image, with its click sent to
 * the shop's rewarded ad instead of closing the shop. HintShop adds this component, fills it
 * through the Sprite overload of RefreshInfos and binds it through AddListener(HintShop).
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class ShopElementHint : ShopElement
{
    /// <summary>
    /// Child 2's Image, cached in OrganizeElements and set by the Sprite overload of RefreshInfos.
    /// </summary>
    private Image icon;
    public override void OptimizePositions()
    {
        screensize = new Vector2(Screen.width, Screen.height);
        gameObject.GetComponent<LayoutElement>().minHeight = (screensize.y / 100) * 6.5f;
        gameObject.GetComponent<LayoutElement>().minWidth = (screensize.x / 100) * 70;
        gameObject.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2((screensize.x / 100) * 70, (screensize.y / 100) * (6.5f));
        gameObject.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3((screensize.x / 100) * 35, -(screensize.y / 100) * 3f);
        gameObject.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2((screensize.x / 100) * (65), (screensize.x / 100) * 10);
        gameObject.transform.GetChild(1).GetComponent<RectTransform>().localPosition = new Vector3((screensize.x / 100) * (37), -(screensize.y / 100) * (3.5f), 1);
        gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = (int)((screensize.x / 100) * (4.7f));
        // Both icon sides are based on the screen width, so the icon keeps its shape on screens of
        // any height. At 1080 px wide it is 108 x 75.6 px, centred at x = 648.
        gameObject.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2((screensize.x / 100) * (10), (screensize.x / 100) * 7);
        gameObject.transform.GetChild(2).GetComponent<RectTransform>().localPosition = new Vector3((screensize.x / 100) * (60), -(screensize.y / 100) * (3.5f), 1);
    }
    public override void OrganizeElements()
    {
        background = gameObject.transform.GetChild(0).GetComponent<Image>();
        name = gameObject.transform.GetChild(1).GetComponent<Text>();
        icon = gameObject.transform.GetChild(2).GetComponent<Image>();

    }

    /// <summary>
    /// Replaces the base binding, so HintShop.AddListenerHint sends this click to rewardedVideo.
    /// </summary>
    public override void AddListener(HintShop c)
    {
        gameObject.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(delegate { c.rewardedVideo(this); });
    }
    public override void RefreshInfos(Color background, string name, Sprite sprite)
    {
        this.background.color = background;
        this.name.text = name;
        icon.sprite = sprite;
    }
}
