/*
 * Sizes a rating row from screen percentages and wires its background button to a
 * RatingWindowController. Awake sizes the row, then caches the background Image (child 0) and the
 * name Text (child 1), which RefreshInfos later fills; subclasses may override each step.
 */
using UnityEngine;
using UnityEngine.UI;
public class RateElement : MonoBehaviour
{
    protected Image background;
    protected Text name; 
    protected Vector2 screensize;
    /// <summary>
    /// On a 1080x1920 screen the row is at least 648x105.6 and the background is 648x105.6 at (324,
    /// -52.8). The text is 432x96 at (270, -55.68) with font size 54.
    /// </summary>
    public virtual void OptimizePositions()
    {
        screensize = new Vector2(Screen.width, Screen.height);
        gameObject.GetComponent<LayoutElement>().minHeight = ((screensize.y / 100) * 5.5f);
        gameObject.GetComponent<LayoutElement>().minWidth = ((screensize.x / 100) * 60);
        gameObject.transform.GetChild(0).GetComponent<RectTransform>().sizeDelta = new Vector2(((screensize.x / 100) * 60), ((screensize.y / 100) * 5.5f));
        gameObject.transform.GetChild(0).GetComponent<RectTransform>().localPosition = new Vector3(((screensize.x / 100) * 30), -((screensize.y / 100) * 2.75f));
        gameObject.transform.GetChild(1).GetComponent<RectTransform>().sizeDelta = new Vector2(((screensize.x / 100) * 40), ((screensize.y / 100) * 5f));
        gameObject.transform.GetChild(1).GetComponent<RectTransform>().localPosition = new Vector3(((screensize.x / 100) * 25), -((screensize.y / 100) * 2.9f),1);
        gameObject.transform.GetChild(1).GetComponent<Text>().fontSize =(int)( ((screensize.x / 100) * 5));
    }
    public virtual void OrganizeElements()
    {
        background = gameObject.transform.GetChild(0).GetComponent<Image>();
        name = gameObject.transform.GetChild(1).GetComponent<Text>();

    }
    /// <summary>
    /// Needs OrganizeElements to have run so both cached references are set.
    /// </summary>
    public virtual void RefreshInfos(Sprite background,string name)
    {
        this.background.sprite = background;
        this.name.text = name;
    }

    public virtual void AddListener(int index, RatingWindowController c)
    {
        // The lambda captures index, so each click calls Rate with the index given here and this
        // element.
        gameObject.transform.GetChild(0).GetComponent<Button>().onClick.AddListener(()=> { c.Rate(index, this); });
    }

   
  
    public void Awake()
    {
        OptimizePositions();
        OrganizeElements();
    }
}
