/*
 * Builds a scrollable rating list at startup. It creates a content container under the scroll
 * panel, sizes it from the screen, and fills it with a text block and one RateElement per entry in
 * StaticInfos.RateTexts; each element is wired back to this controller. A click reaches Rate with
 * the element's index, and Rate forwards it to GameManager's rate window. ForceFreeClick shows the
 * list and the hidden forced clicker again after half a second, and DisactiveAdsObj hides the
 * list. Initialize must have run before any of these calls, because they use the objects it
 * creates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class RatingWindowController : MonoBehaviour
{

    [SerializeField] protected GameObject rateelement;
    [SerializeField] protected GameObject textforinapp;
    /// <summary>
    /// Indexed in step with StaticInfos.RateTexts, so it needs at least as many sprites as there
    /// are rate texts or the loop in Initialize throws.
    /// </summary>
    [SerializeField] protected Sprite[] sprites;
    [SerializeField] protected GameObject hint_pref;
    [SerializeField] protected GameObject backelement_pref;
    [SerializeField] protected Sprite noadssprite;
    [SerializeField] protected Sprite hint1;
    [SerializeField] protected Sprite hint2;
    [SerializeField] protected Sprite discountimage;
    [SerializeField] protected Sprite freebackgroundimage;

    [SerializeField] protected GameObject forcedclicker;
    protected GameObject forcedclickerObj;
    public bool isads = false;
    GameObject adsobj;


    [SerializeField] protected GameObject bottomPrefab_Content;
    [SerializeField] protected Transform bottomPrefab_ScroolablePanel;
    /// <summary>
    /// Holds the container so that DestroyContent removes it together with every rate element
    /// parented under it.
    /// </summary>
    private GameObject currentContent;

    private void Start()
    {
        Initialize();
    }
    /// <summary>
    /// Each call creates a new container and points currentContent, adsobj and the ScrollRect at
    /// it.
    /// </summary>
    public virtual void Initialize()
    {
        GameObject go_leftcontent = Instantiate(bottomPrefab_Content);
        currentContent = go_leftcontent;
        go_leftcontent.transform.SetParent(bottomPrefab_ScroolablePanel);
        go_leftcontent.GetComponent<RectTransform>().offsetMin = new Vector2(0, 0);
        go_leftcontent.GetComponent<RectTransform>().offsetMax = new Vector2(0, 0);
        // Screen.height / 100 is integer division before the float multiply: a 1920 px screen
        // gives 19 * 0.7 = 13.3 spacing.
        go_leftcontent.GetComponent<VerticalLayoutGroup>().spacing = Screen.height / 100 * .7f;
        // Without this the ScrollRect would not move the new container when the user drags.
        bottomPrefab_ScroolablePanel.GetComponent<ScrollRect>().content = go_leftcontent.GetComponent<RectTransform>();
        // ForceFreeClick shows the list again with the forced clicker, which waits hidden until then.
        adsobj = go_leftcontent;
        forcedclickerObj = Instantiate(forcedclicker, transform);
        forcedclickerObj.SetActive(false);

        GameObject ratetexts = Instantiate(textforinapp);

        // Integer division again: 1920 / 100 * 15 = 285 min height, and a 1080 px width gives 10 *
        // 70 = 700 min width.
        ratetexts.GetComponent<LayoutElement>().minHeight = Screen.height / 100 * 15;
        ratetexts.GetComponent<LayoutElement>().minWidth = Screen.width / 100 * 70;
        ratetexts.transform.SetParent(go_leftcontent.transform);
        for (int i = 0; i < StaticInfos.RateTexts.Length; i++)
        {
            GameObject go = Instantiate(rateelement);
            go.AddComponent<RateElement>();
            // Element i gets sprite i and text i, and AddListener passes the same i so the click
            // reports its position in the list.
            go.GetComponent<RateElement>().RefreshInfos(sprites[i], StaticInfos.RateTexts[i]);
            AddListener(go, i);
            go.transform.SetParent(go_leftcontent.transform);
        }
        

    }
    public void DestroyContent()
    {
        Destroy(currentContent);
    }
    public void ForceFreeClick()
    {
        // adsobj and forcedclickerObj are set in Initialize, which runs in Start.
        StartCoroutine(delayliac(.5f));

    }


    /// <summary>
    /// Waits for the given time, then enables the list and the clicker together.
    /// </summary>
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
    public void MakePurchase(int index, ShopElement base_element)
    {

    }
    public void Rate(int index, RateElement c)
    {
        // Index 0 rates and index 1 closes after a delay; any other value, including negatives,
        // closes at once.
        if (index == 0) { GameManager.instance.rateWindow.Rate(); }
        else if (index == 1) { GameManager.instance.rateWindow.CloseWindowWithDelay(); }
        else { GameManager.instance.rateWindow.CloseWindow(); }
    }
    public void ShowVideo(ShopElement base_element)
    {
    }
    protected void AddListener(GameObject go, int index)
    {

        go.GetComponent<RateElement>().AddListener(index, this);
    }
    /// <summary>
    /// Virtual pass-throughs, so a subclass can change how shop elements are filled without
    /// touching the elements.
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
