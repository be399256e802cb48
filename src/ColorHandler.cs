/*
 * Maps a level number to a colour set and loads matching sprites. RefreshCurrentSprites turns the
 * level into a pack index and a colour index. It then reads a 1-based colour ID, whose name picks
 * four front sprites; the back sprites always come from one fixed set. getBackgroundColor reads
 * the same indices, so it follows the last refresh (pack 0, colour 0 before any). Start registers
 * the instance with GameManager.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColorHandler : MonoBehaviour
{
    public ColorDataManager colorDataManager;
    List<Sprite> currentSpritesBack;
    List<Sprite> currentSpritesFront;
    int packcount, colorcount;
    private void Awake()
    {

    }

    public List<Sprite> GetcurrentSpritesBack()
    {
        return currentSpritesBack;
    }
    public List<Sprite> GetcurrentSpritesFront()
    {
        return currentSpritesFront;
    }


    void LevelToColor(int baselevel)
    {
        // Shifts to zero-based: 15 levels per pack, 3 per colour, so level 20 gives 19, pack 19 /
        // 15 = 1, colour (19 % 15) / 3 = 1.
        baselevel--;
        packcount=baselevel/15;
        colorcount = (baselevel % 15)/3;
    }
    void Start()
    {
        colorDataManager = DataManager.instance.colorDataManager;
        GameManager.instance.colorHandler = this;
    }

    void ChooseCurrentSprites( string name)
    {
        currentSpritesBack = new List<Sprite>();
        // Indices 1 to 4 inclusive, so each list holds four entries.
        for (int i = 1; i < 5; i++)
        {
            string str = "ColorsOld/" + i + "gribeyaz";
            currentSpritesBack.Add(Resources.Load<Sprite>(str));
        }

        currentSpritesFront = new List<Sprite>();
        for (int i = 1; i < 5; i++)
        {
            string str = "Colors/" + i +name;
            currentSpritesFront.Add(Resources.Load<Sprite>(str));
        }
    }
    public void RefreshCurrentSprites(int baselevel)
    {
        LevelToColor(baselevel);
        ChooseCurrentColor();
    }
    public Color getBackgroundColor()
    {
        int colorID = colorDataManager.colorsets.colorsets[packcount].colorIds[colorcount];
        // Colour IDs are 1-based, hence the minus one.
        Color color = colorDataManager.gradientColors.colors[colorID - 1].backgroundColor;
        return color;
    }
    void ChooseCurrentColor()
    {
        int colorID=colorDataManager.colorsets.colorsets[packcount].colorIds[colorcount];
        ChooseCurrentSprites(colorDataManager.gradientColors.colors[colorID-1].name);

    }
}
