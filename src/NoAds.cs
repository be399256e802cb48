/*
 * Builds the ad-removal store and routes its clicks to non-consumable purchases or to closing the
 * panel. Initialize runs in Awake, before this instance is registered as
 * GameManager.instance.noAds. It fills one content object with a header, an image row, one priced
 * row per product, and reject rows. The force flag, set through withForce, makes the next
 * CloseWithoutBuy show an interstitial ad once; CloseMenu clears the flag without an ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.UI.Extensions;

public class NoAds : MonoBehaviour {
    [SerializeField]
    protected GameObject elementnormal;
    [SerializeField]
    protected GameObject textforinapp;
    [SerializeField]
    protected Color[] sprites;
    [SerializeField]
    protected GameObject hint_pref;
     [SerializeField]
    protected GameObject backelement_pref;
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
    /// Set by withForce and cleared by both close methods, so each withForce(true) leads to at most
    /// one interstitial.
    /// </summary>
    private bool force;
    // Use this for initialization
    void Awake()
    {
        Initialize();
        GameManager.instance.noAds = this;
    }
    public void withForce(bool value)
    {
        force = value;
    }

    public virtual void Initialize()
    {
        GameObject content = Instantiate(bottomPrefab_Content);
        currentContent = content;
        content.transform.SetParent(bottomPrefab_ScroolablePanel);
        content.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
        content.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        // Integer Screen.height / 100: a 2340 px screen gives 23 * 0.7 = 16.1 px of spacing.
        content.GetComponent<VerticalLayoutGroup>().spacing = Screen.height / 100 * 0.7f;
        bottomPrefab_ScroolablePanel.GetComponent<ScrollRect>().content = content.GetComponent<RectTransform>();
        // ForceFreeClick shows the list again with the forced clicker, which waits hidden until then.
        adsobj = content;
        forcedclickerObj = Instantiate(forcedclicker, transform);
        forcedclickerObj.SetActive(false);

        GameObject a = Instantiate(textforinapp);
        // This header is taller than HintShop's: 22.2 hundredths of the height, for example 19 *
        // 22.2 = 421.8 px on a 1920 px screen.
        a.GetComponent<LayoutElement>().minHeight = (Screen.height / 100) * 22.2f;
        a.GetComponent<LayoutElement>().minWidth = (Screen.width / 100) * 70;
        a.transform.SetParent(content.transform);
        GameObject b = Instantiate(hint_pref);
        // Both sides are based on the screen width, so this row is a square of 15% of the width.
        b.GetComponent<LayoutElement>().minHeight = (Screen.width / 100) * (15);
        b.GetComponent<LayoutElement>().minWidth = (Screen.width / 100) * (15);
        b.transform.SetParent(content.transform);
        // Names, keys, colours and non-consumable product IDs are read at the same index. The
        // index passed to AddListener is the one MakePurchase uses later.
        for (int i = 0; i < StaticInfos.ShopNoadsNames.Length; i++)
        {
            GameObject c = Instantiate(elementnormal);
            c.AddComponent<ShopElement>();
            c.GetComponent<ShopElement>().RefreshInfos(sprites[i], LocalizationManager.Localize(StaticInfos.ShopNoadsNames[i], LocalizationManager.TranslationCategory.GENERAL.ToString(), StaticInfos.ShopNoadsKeys[i]), GameManager.instance.purchaser.getLocalizedPriceString(StaticInfos.AndroidProductIDsNonConsumable[i]));
            AddListener(c, i);
            c.transform.SetParent(content.transform);
        }
        // Reject rows close the panel through CloseWithoutBuy, which shows an interstitial when
        // force is set.
        for (int i = 0; i < StaticInfos.BackStringsNoAds.Length; i++)
        {
            GameObject c = Instantiate(backelement_pref);
            c.AddComponent<ShopElementBack>();
            c.GetComponent<ShopElement>().RefreshInfos(sprites[5], LocalizationManager.Localize(StaticInfos.BackStringsNoAds[i], LocalizationManager.TranslationCategory.GENERAL.ToString(), "noads_shop_reject"));
            AddListener(c);
            c.transform.SetParent(content.transform);
        }
    }

    public void DestroyContent()
    {
        Destroy(currentContent);
    }
    public void ForceFreeClick()
    {
        StartCoroutine(delayliac(0.5f));
    }
    IEnumerator delayliac(float time)
    {
        yield return new WaitForSeconds(time);
        adsobj.SetActive(true);
        forcedclickerObj.SetActive(true);
    }
    public void DisactiveAdsObj()
    {
        adsobj.SetActive(false);
    }

    /// <summary>
    /// There is no special index here: every row maps straight to
    /// StaticInfos.AndroidProductIDsNonConsumable[index].
    /// </summary>
    public void MakePurchase(int index, ShopElement base_element)
    {
        GameManager.instance.purchaser.BuyNonConsumable(StaticInfos.AndroidProductIDsNonConsumable[index]);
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
    public void CloseWithoutBuy(ShopElement base_element)
    {
        // Clears force before showing the ad, so repeated clicks show at most one interstitial.
        if (force)
        {
            force = false;
            AppodealManager.instance.ShowInterstitial();
        }
                    gameObject.SetActive(false);

    }
    public void CloseMenu()
    {
        // Drops a pending forced ad, so closing this way shows none.
        if (force)
        {
            force = false;
        }
            gameObject.SetActive(false);
    }
    public virtual void RefreshInfos(Color sp, string name, string price, ShopElement element)
    {
        element.RefreshInfos(sp, name, price);
    }
    public virtual void RefreshInfos(Color sp, string name, ShopElementBack element)
    {
        element.RefreshInfos(sp, name);
    }
}
