/*
 * Builds a scrollable hint store at startup and routes its button clicks to purchases, a rewarded
 * ad, or closing the panel. Initialize creates one content object under the scroll panel and fills
 * it in order: a header, a spacer, a free-hint row added only if a rewarded video is already
 * loaded, one priced row per hint product, and reject rows. Each row gets a ShopElement subclass
 * whose AddListener wires its button back to MakePurchase, rewardedVideo or CloseWithoutBuy on
 * this instance. OnEnable shows or hides the free-hint row each time the shop is reopened.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;
using UnityEngine.Playables;

public class HintShop : MonoBehaviour {

    [SerializeField]
    protected GameObject elementnormal;
    [SerializeField]
    protected GameObject space_prefab;
    [SerializeField]
    protected Sprite onehint_sprite;
    [SerializeField]
    protected GameObject textforinapp;
    [SerializeField]
    protected Color[] sprites;
    [SerializeField]
    protected GameObject hint_pref;
     [SerializeField]
    protected GameObject backelement_pref;
    [SerializeField]
    protected GameObject hint1_pref;
    [SerializeField]
    protected Sprite noadssprite;
    [SerializeField]
    protected Sprite hint1;
    [SerializeField]
    protected Sprite hint2;
    [SerializeField]
    protected Sprite discountimage;
    [SerializeField]
    protected Sprite freebackgroundimage;
    [SerializeField]
    protected GameObject forcedclicker;
    [SerializeField]
    protected GameObject bottomPrefab_Content;
    [SerializeField]
    protected Transform bottomPrefab_ScroolablePanel;
    protected GameObject forcedclickerObj;
    public bool isads;
    private GameObject adsobj;
    private GameObject currentContent;
    /// <summary>
    /// Free-hint row. It stays null when no rewarded video was loaded during Initialize, and
    /// OnEnable then has nothing to toggle.
    /// </summary>
    private GameObject onehintGo;

    // Use this for initialization
    void Start () {
        Initialize();
        // Registers this shop with GameManager only after the list is built.
        GameManager.instance.hintShop = this;
    }

    /// <summary>
    /// On the first activation Unity calls OnEnable before Start, while onehintGo is still null, so
    /// this only takes effect on later reopenings. The row is hidden whenever the ad is not ready.
    /// </summary>
    private void OnEnable()
    {
        if (onehintGo != null && AppodealManager.instance.IsLoadedRewardedVideo())
        {
            onehintGo.SetActive(true);
        }
        else if (onehintGo != null)
        {
            onehintGo.SetActive(false);
        }
    }

    public virtual void Initialize()
    {
        GameObject content = Instantiate(bottomPrefab_Content);
        currentContent = content;
        content.transform.SetParent(bottomPrefab_ScroolablePanel);
        // Zero offsets stretch the content to fill its parent's anchors.
        content.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
            content.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);

        // Screen.height / 100 is integer division, so a 1920 px screen gives 19 * 0.7 = 13.3 px
        // between rows, not 13.44.
        content.GetComponent<VerticalLayoutGroup>().spacing = Screen.height / 100 * 0.7f;
        // Pointing the ScrollRect at the new content makes this list the part that scrolls.
        bottomPrefab_ScroolablePanel.GetComponent<ScrollRect>().content = content.GetComponent<RectTransform>();
        // ForceFreeClick shows the list again with the forced clicker, which waits hidden until then.
        adsobj = content;
        forcedclickerObj = Instantiate(forcedclicker, transform);
        forcedclickerObj.SetActive(false);

        GameObject a = Instantiate(textforinapp);
        // The header takes 17 hundredths of the height and 70 of the width, both based on the
        // truncated hundredth of the screen.
        a.GetComponent<LayoutElement>().minHeight = (Screen.height / 100)*17;
        a.GetComponent<LayoutElement>().minWidth = (Screen.width / 100) * 70;
        a.transform.SetParent(content.transform);
        GameObject a1 = Instantiate(space_prefab);
        a1.GetComponent<LayoutElement>().minHeight = (Screen.height / 100) * (2);
        a1.GetComponent<LayoutElement>().minWidth = (Screen.width / 100) * 70;
        a1.transform.SetParent(content.transform);
        // The free-hint row is created only if a rewarded video is loaded right now. A video that
        // loads later does not add it.
        if (AppodealManager.instance.IsLoadedRewardedVideo())
        {
            GameObject a5 = Instantiate(hint1_pref);
            // On an active object, AddComponent runs Awake at once, which sizes the row and caches
            // its children before RefreshInfos is called below.
            a5.AddComponent<ShopElementHint>();
            // GetComponent<ShopElement> returns the ShopElementHint just added, so the Sprite
            // overload resolves to its override, which also sets the icon.
            a5.GetComponent<ShopElement>().RefreshInfos(sprites[7], LocalizationManager.Localize(StaticInfos.OneHint, LocalizationManager.TranslationCategory.GENERAL.ToString(), "hint1"), onehint_sprite);
            AddListenerHint(a5);
            a5.transform.SetParent(content.transform);
            onehintGo = a5;
        }

        // Adds one priced row per hint product, reading the name, key, colour and product ID at
        // the same index.
        for (int i = 0; i < StaticInfos.ShopHintNames.Length; i++)
        {
            GameObject c = Instantiate(elementnormal);
            c.AddComponent<ShopElement>();
            // The last row is priced by StaticInfos.infinitekey instead of a consumable ID and is
            // registered with index 10, which MakePurchase recognises. For example, with four
            // names, rows 0 to 2 pass 0 to 2 and row 3 passes 10.
            if (i == (StaticInfos.ShopHintNames.Length - 1))
            {
                c.GetComponent<ShopElement>().RefreshInfos(sprites[i], LocalizationManager.Localize(StaticInfos.ShopHintNames[i], LocalizationManager.TranslationCategory.GENERAL.ToString(), StaticInfos.ShopHintKeys[i]), GameManager.instance.purchaser.getLocalizedPriceString(StaticInfos.infinitekey));
            }
            else
            {
                c.GetComponent<ShopElement>().RefreshInfos(sprites[i], LocalizationManager.Localize(StaticInfos.ShopHintNames[i], LocalizationManager.TranslationCategory.GENERAL.ToString(), StaticInfos.ShopHintKeys[i]), GameManager.instance.purchaser.getLocalizedPriceString(StaticInfos.AndroidProductIDsConsumable[i]));
            }
            if (i == (StaticInfos.ShopHintNames.Length - 1))
            {
                AddListener(c, 10);
            }
            else
            {
                AddListener(c, i);
            }
            c.transform.SetParent(content.transform);
        }
        // Reject rows use ShopElementBack, which has no price text, so only the colour and name
        // are set. Their click closes the shop through CloseWithoutBuy.
        for (int i = 0; i < StaticInfos.BackStringsHints.Length; i++)
        {
            GameObject b = Instantiate(backelement_pref);
            b.AddComponent<ShopElementBack>();
            b.GetComponent<ShopElement>().RefreshInfos(sprites[5], LocalizationManager.Localize(StaticInfos.BackStringsHints[i], LocalizationManager.TranslationCategory.GENERAL.ToString(), "hint_shop_reject"));
            AddListener(b);
            b.transform.SetParent(content.transform);
        }
    }

    /// <summary>
    /// Destroys the list together with every row parented under it.
    /// </summary>
    public void DestroyContent()
    {
        Destroy(currentContent);
    }
    /// <summary>
    /// Waits half a second of scaled game time, then runs the coroutine below.
    /// </summary>
    public void ForceFreeClick()
    {
        StartCoroutine(delayliac(0.5f));
    }
    /// <summary>
    /// Shows adsobj (the list) and forcedclickerObj, both set in Initialize.
    /// </summary>
    IEnumerator delayliac(float time)
    {
        yield return new WaitForSeconds(time);
        adsobj.SetActive(true);
        forcedclickerObj.SetActive(true);
    }
    /// <summary>
    /// Hides the list without destroying it, so ForceFreeClick can show it again.
    /// </summary>
    public void DisactiveAdsObj()
    {
        adsobj.SetActive(false);
    }

    /// <summary>
    /// Index 10 is the value Initialize gives the last hint row; it buys the non-consumable
    /// StaticInfos.infinitekey. Any other index selects the consumable product ID at that position.
    /// </summary>
    public void MakePurchase(int index, ShopElement base_element)
    {
        if (index == 10)
        {
            GameManager.instance.purchaser.BuyNonConsumable(StaticInfos.infinitekey);
        }
        else
            GameManager.instance.purchaser.BuyConsumable(StaticInfos.AndroidProductIDsConsumable[index]);
    }

    public void ShowVideo(ShopElement base_element)
    {
    }

    protected void AddListener(GameObject go, int index)
    {
        go.GetComponent<ShopElement>().AddListener(index, this);
    }
    protected void AddListener(GameObject go)
    {
        go.GetComponent<ShopElement>().AddListener(this);
    }
    /// <summary>
    /// Uses ShopElementHint's override, so this row's click goes to rewardedVideo rather than to
    /// CloseWithoutBuy.
    /// </summary>
    public void AddListenerHint(GameObject go)
    {
        go.GetComponent<ShopElementHint>().AddListener(this);
    }
    public void CloseWithoutBuy(ShopElement base_element)
    {
                    gameObject.SetActive(false);

    }
    /// <summary>
    /// Requests a hint-type rewarded ad and hides the shop right away, without waiting for the ad's
    /// result.
    /// </summary>
    public void rewardedVideo(ShopElementHint base_element)
    {
        AppodealManager.instance.ShowRewarded(RewardedType.Hint);
                       gameObject.SetActive(false);
        
    }
    public void CloseMenu()
    {
            gameObject.SetActive(false);
    }
    /// <summary>
    /// Both RefreshInfos overloads pass the data straight to the row itself.
    /// </summary>
    public virtual void RefreshInfos(Color sp, string name, string price, ShopElement element)
    {
        element.RefreshInfos(sp, name, price);
    }
    public virtual void RefreshInfos(Color sp, string name, ShopElementBack element)
    {
        element.RefreshInfos(sp, name);
    }
}
