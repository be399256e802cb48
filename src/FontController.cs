using UnityEngine;

/// <summary>
/// One persistent copy holds the game's typefaces; any later copy destroys its own object, and
/// getFont falls back to the shop italic face.
/// </summary>
public class FontController : MonoBehaviour
{
    public Font mainFont;
    public Font mainFontItalic;
    public Font shopFontFlat;
    public Font shopFontItalic;
    public Font numberFont;
    public static FontController instance = null;

    void Awake()
    {
        // Check if instance already exists
        if (instance == null)

            //if not, set instance to this
            instance = this;

        //If instance already exists and it's not this:
        else if (instance != this)

            //Then destroy this. This enforces our singleton pattern, meaning there can only ever be one instance of a FontController.
            Destroy(gameObject);


        //Sets this to not be destroyed when reloading scene
        DontDestroyOnLoad(gameObject);

        // This runs even on a copy being destroyed, so the manager is pointed at the surviving copy.
        GameManager.instance.fontController = instance;
    }

    void Start()
    {
        // Start re-registers whichever copy survived.
        GameManager.instance.fontController = this;
    }

    public Font getFont(FontType fonttype)
    {
        switch (fonttype)
        {
            case FontType.MainFont:
                return mainFont;
            case FontType.MainFonti:
                return mainFontItalic;
            case FontType.ShopFont:
                return shopFontFlat;
            case FontType.NumberFont:
                return numberFont;
        }

        // Any type without its own case, shop italic included, gets this face.
        return shopFontItalic;
    }
    // Update is called once per frame
    void Update()
    {

    }
}
