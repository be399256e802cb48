/*
 * Base UI row for the shop lists: it lays out its three children as fractions of the screen,
 * caches them, fills them with data and wires its button to a shop. Awake sizes the children first
 * and then caches them, so a shop can call RefreshInfos right after AddComponent. Child 0 is the
 * background Image that also carries the Button, child 1 is the name Text, and child 2 is the
 * price Text. Subclasses change the layout and the cached children by overriding both steps.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class ShopElement : MonoBehaviour
{
    protected Image background;
    protected Text name, price;
    protected Vector2 screensize;
    // Use this for initialization
    public void Awake()
    {
        OptimizePositions();
        OrganizeElements();
    }
    public virtual void OptimizePositions()
    {
        screensize = new Vector2(Screen.width, Screen.height);
        gameObject.GetComponent<LayoutElement>().minHeight = (screensize.y / 100) * 6.5f;
        gameObject.GetComponent<LayoutElement>().minWidth = (screensize.x / 100) * 70;
        // On a 1080x1920 screen the background is 756 x 124.8 px, centred at x = 378 and y =
        // -57.6.
        gameObject.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2((screensize.x / 100) * 70, (screensize.y / 100) * (6.5f));
        gameObject.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3((screensize.x / 100) * 35, -(screensize.y / 100) * 3f);
        gameObject.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2((screensize.x / 100) * (50), (screensize.x / 100) * 8);
        gameObject.transform.GetChild(1).GetComponent<RectTransform>().localPosition = new Vector3((screensize.x / 100) * (29), -(screensize.y / 100) * (3.5f), 1);
        // The cast truncates the font size: 10.8 * 4.7 = 50.76 becomes 50.
        gameObject.transform.GetChild(1).GetComponent<Text>().fontSize = (int)((screensize.x / 100) * (4.7f));
        gameObject.transform.GetChild(2).GetComponent<RectTransform>().sizeDelta = new Vector2((screensize.x / 100) * (20), (screensize.x / 100) * 8);
        gameObject.transform.GetChild(2).GetComponent<RectTransform>().localPosition = new Vector3((screensize.x / 100) * (56), -(screensize.y / 100) * (3.5f), 1);
        gameObject.transform.GetChild(2).GetComponent<Text>().fontSize = (int)((screensize.x / 100) * (4.7f));

    }
    public virtual void OrganizeElements()
    {
        background = gameObject.transform.GetChild(0).GetComponent<Image>();
        name = gameObject.transform.GetChild(1).GetComponent<Text>();
        price = gameObject.transform.GetChild(2).GetComponent<Text>();

    }
    public void Start()
    {
    }
    public virtual void RefreshInfos(Color background, string name, string price)
    {
        this.background.color = background;
        this.name.text = name;
        this.price.text = price;
    }
    /// <summary>
    /// Does nothing here; ShopElementHint overrides it to also set an icon.
    /// </summary>
    public virtual void RefreshInfos(Color background, string name, Sprite sp)
    {

    }
    public virtual void RefreshInfos(Color background, string name)
    {
        this.background.color = background;
        this.name.text = name;
    }
    /// <summary>
    /// Each call adds another listener to child 0's Button, so binding a row twice runs the action
    /// twice. The delegate captures this row's index.
    /// </summary>
    public virtual void AddListener(int index, NoAds c)
    {
        gameObject.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(delegate { c.MakePurchase(index, this); });
    }
    public virtual void AddListener(NoAds c)
    {
        gameObject.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(delegate { c.CloseWithoutBuy(this); });
    }
    public virtual void AddListener(int index, HintShop c)
    {
        gameObject.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(delegate { c.MakePurchase(index, this); });
    }
    public virtual void AddListener(HintShop c)
    {
        gameObject.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(delegate { c.CloseWithoutBuy(this); });
    }


}
