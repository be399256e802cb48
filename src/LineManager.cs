/*
 * Builds and refreshes the scrollable level-pack map: a chain of ellipse buttons, one per
 * ten-level galaxy, joined by line segments whose positions come from the screen-position data.
 * StartToCreateLines is the entry point. On the first open it clears old objects, sizes the scroll
 * content and creates all lines and ellipses; later calls only update locked state, the
 * notification circle and the scroll target. A click on an ellipse reaches ButtonClicked, which
 * either plays the story canvas for a galaxy entered for the first time or closes the pack and
 * loads a level. The nextlevel, isitfirstopen and isoncontroller fields carry state between these
 * calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class LineManager : MonoBehaviour
{
    public GameObject ambiantParticles;
    public GameObject particlEffect;
    public GameObject background;
    public GameObject packgo;
    public Vector3 packgoposition;
    public GameObject pref_line;
    public GameObject pref_text;
    public GameObject pref_leveltext;
    public GameObject pref_eclips;
    public GameObject pref_eclipsfornotification;
    public GameObject pref_circleanimation;

    /// <summary>
    /// Start and end points for the two row layouts; StartToCreateLines picks one pair according to
    /// LineLocation.
    /// </summary>
    readonly Vector3 startPoint_mid = new Vector3(10.5f, 13, 40);
    readonly Vector3 endPoint_mid = new Vector3(21.5f, 13, 40);

    readonly Vector3 startPoint_top = new Vector3(10.5f, 21.5f, 40);
    readonly Vector3 endPoint_top = new Vector3(21.5f, 21.5f, 40);

    /// <summary>
    /// One past the last level the map was opened for. The initial -30 makes LevelToPackCount
    /// return -3, so the first StartToCreateLines call for any level from 0 upward never matches it
    /// and takes the building branch.
    /// </summary>
    int nextlevel = -30;

    /// <summary>
    /// Created line segments in creation order; UpdateLines toggles them by index.
    /// </summary>
    List<GameObject> lines;
    public enum LineLocation
    {
        TOP,
        MID
    }
    List<GameObject> particles = new List<GameObject>();
    /// <summary>
    /// Ellipses in creation order; UpdateEclipses, CreateCircleEffect and StartToCreateLines
    /// compare or look up index i against a level divided by ten.
    /// </summary>
    List<GameObject> eclipses = new List<GameObject>();
    List<GameObject> leveltexts = new List<GameObject>();
    List<GameObject> universetexts = new List<GameObject>();
    int levelrange = 10;
    /// <summary>
    /// Levels per map screen; CreateLines2 divides nextlevel by it to offset ellipse levels.
    /// </summary>
    int levelinonescreen = 200;

    /// <summary>
    /// Set true only at the end of StartToCreateLines and cleared by every ButtonClicked path, so
    /// the story branch there needs the map to have been opened since the last click.
    /// </summary>
    public bool isoncontroller;
    /// <summary>
    /// Only one notification circle exists at a time; each new one destroys the previous one.
    /// </summary>
    GameObject circleffect;
    /// <summary>
    /// Remembers the pack's starting position so StartToCreateLines can restore it, and scrolls the
    /// parent ScrollRect to its left end.
    /// </summary>
    private void Start()
    {
        lines = new List<GameObject>();
        packgoposition = packgo.transform.position;
        packgo.gameObject.transform.parent.gameObject.GetComponent<ScrollRect>().horizontalNormalizedPosition = 0;
    }
    /// <summary>
    /// Destroys every object held in the four lists and replaces them with empty lists; the
    /// particles list is left untouched.
    /// </summary>
    void RefreshLists()
    {
        RefreshList(lines);
        RefreshList(eclipses);
        RefreshList(leveltexts);
        RefreshList(universetexts);
        eclipses = new List<GameObject>();
        leveltexts = new List<GameObject>();
        universetexts = new List<GameObject>();
        lines = new List<GameObject>();
    }
    /// <summary>
    /// Destroy is deferred by Unity to the end of the frame and does not shrink the list, so the
    /// caller must replace or clear the list afterwards.
    /// </summary>
    void RefreshList(List<GameObject> list)
    {
        if (list != null)
        {
            for (int i = list.Count - 1; i >= 0; i--)
            {
                Destroy(list[i]);
            }

        }
    }
    float paddingy = 5;


    /// <summary>
    /// Measures the canvas scale by placing two temporary ellipses 10 world units apart and reading
    /// their anchored-position distance, then makes the content 7.14 times that wide and 1600 tall.
    /// For example, a measured distance of 140 gives a width of 999.6. The scroll controller
    /// receives the new width and the content's anchored y.
    /// </summary>
    void calcutaleContentSize()
    {
        Vector3 pos1 = new Vector3(11f, 14, 40);
        Vector3 pos2 = new Vector3(21, 14, 40);

        // Both ellipses share one y, so the measured distance is horizontal only.
        pos1.y = pos2.y;

        GameObject c1 = Instantiate(pref_eclips, transform.position, transform.rotation);
        c1.transform.SetParent(packgo.transform);
        c1.GetComponent<RectTransform>().position = pos1;
        c1.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        GameObject c2 = Instantiate(pref_eclips, transform.position, transform.rotation);
        c2.transform.SetParent(packgo.transform);
        c2.GetComponent<RectTransform>().position = pos2;
        c2.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);

        float distancebetweencircle = Vector2.Distance(c2.GetComponent<RectTransform>().anchoredPosition, c1.GetComponent<RectTransform>().anchoredPosition);
        // The measuring ellipses are removed; only the distance is kept.
        Destroy(c1);
        Destroy(c2);

        contentSize = distancebetweencircle * 7.14f;
        packgo.GetComponent<RectTransform>().sizeDelta = new Vector2(contentSize, 1600);
        GameManager.instance.packManager.scroolPanelController.setYPositionOfContent(packgo.GetComponent<RectTransform>().anchoredPosition.y);
        GameManager.instance.packManager.scroolPanelController.setContentSize(contentSize);
    }
    /// <summary>
    /// Sizes the content, scrolls to the start, then walks map slots 1 to 198. A slot whose start
    /// position is (-7,-7,-7) is skipped; each other slot gets a line and an ellipse. Ellipse
    /// levels are offset by nextlevel / 200 screens, which is 0 for nextlevel 1 to 199: nextlevel
    /// 51 gives slot i the level i. Unlocking compares the slot number, not the offset level, with
    /// the max level. UpdateLines runs last, so at least one line must have been created.
    /// </summary>
    private void CreateLines2(Vector3 startPoint, Vector3 endPoint, GameObject packgo)
    {
        calcutaleContentSize();
        packgo.gameObject.transform.parent.gameObject.GetComponent<ScrollRect>().horizontalNormalizedPosition = 0;
        int currentlevel = DataManager.instance.getMaxLevel();
        float lengthPerUnit = endPoint.x - startPoint.x;
        lengthPerUnit /= 4;
        float randomin5 = UnityEngine.Random.Range(0f, 5f);

        ColorDataManager colormanager = GameManager.instance.colorHandler.colorDataManager;
        ScreenPositions screenposition = DataManager.instance.screenPositionDataManager.screenPositions;
        UniverseNames universenames = DataManager.instance.universeDataManager.universenames;
        int previouscolorid = -1;
        int colorid = 0;
        float linecreationprc = UnityEngine.Random.Range(0f, 5f);
        int currentpack = nextlevel / levelinonescreen;
        randomin5 = linecreationprc;
        int index = 0;
        for (int i = 1; i < 199; i++)
        {
            // LevelToColorCount yields 0 to 3, so colour set 0 needs at least four ids; for
            // example slot 8 gives (7 % 10) / 3 = 2. The gradient list is read at colorsetid - 1.
            int colorsetid = colormanager.colorsets.colorsets[0].colorIds[LevelToColorCount(i)];
            Color starcolor = colormanager.gradientColors.colors[colorsetid - 1].startColor;
            Color endcolor = colormanager.gradientColors.colors[colorsetid - 1].endColor;

            if (screenposition.positionslist[0].getlinepositions_start(i) != new Vector3(-7, -7, -7))
            {

                Vector3 linestartpos = screenposition.positionslist[0].getlinepositions_start(i);
                Vector3 lineendpos = screenposition.positionslist[0].getlinepositions_end(i);
                CreateLines(packgo, linestartpos, lineendpos);
                CreateEclipse(packgo, screenposition.positionslist[0].getcirclepositions(i), i + (currentpack * levelinonescreen), isUnlockedLevel(i, currentlevel));

                float distancebetweenxpoints = Vector3.Distance(linestartpos, lineendpos);
                Quaternion rotation = Quaternion.LookRotation(screenposition.positionslist[0].getparticlerelativepositions(i));
            }
        }

        UpdateLines();
    }
    /// <summary>
    /// Pulls both ends of the segment toward each other along its direction by 0.2 * prc *
    /// ratioinfluence2. prc is the cube of (height/width)/(16/9), divided once more when that ratio
    /// is above 1 and multiplied once more when below. ratioinfluence2 is 1 below 2560 pixels tall,
    /// else 1.2 * 2560 / height. On 1080x1920 the trim is 0.2 per end; on 1440x3200 the ratio is
    /// 1.25, prc 1.5625, ratioinfluence2 0.96, trim 0.3.
    /// </summary>
    void CreateLines(GameObject packgo, Vector3 linestartpos, Vector3 lineendpos)
    {

        // Both ends are placed on z = 1 before trimming.
        linestartpos.z = 1;
        lineendpos.z = 1;

        GameObject g = Instantiate(pref_line, transform.position, transform.rotation);
        Vector3 fix = (lineendpos - linestartpos).normalized;

        float ratio = 1.7777778f;
        float currentratio = (float)Screen.height / Screen.width;
        float ratioinfluence = currentratio / ratio;
        float prc = ratioinfluence;

        prc *= prc;
        prc *= ratioinfluence;

        float ratioinfluence2 = 2560f / Screen.height;

        if (Screen.height < 2560)
        {
            ratioinfluence2 = 1;
        }
        else
        {
            ratioinfluence2 *= 1.2f;
        }
        if (ratioinfluence > 1)
        {
            prc /= ratioinfluence;
        }
        else if (ratioinfluence < 1)
        {
            prc *= ratioinfluence;
        }
        g.GetComponent<LineController>().SetPositions(linestartpos + 0.2f * prc * fix * ratioinfluence2, lineendpos - prc * 0.2f * fix * ratioinfluence2);
        // Only the line object's z moves to -8; x and y stay at this component's position.
        g.transform.position = new Vector3(g.transform.position.x, g.transform.position.y, -8f);
        lines.Add(g);
        // Parented after positioning; SetParent keeps the world position by default.
        g.transform.SetParent(packgo.transform);
    }

    /// <summary>
    /// Slots below 3 always count as unlocked; any other slot counts as unlocked only when it is
    /// not above the max level.
    /// </summary>
    private bool isUnlockedLevel(int currentlevel, int maxlevel)
    {
        if (currentlevel < 3)
            return true;
        if (currentlevel <= maxlevel)
            return true;
        return false;
    }
    /// <summary>
    /// Places an ellipse button at a world position and labels it with a level span. Level 10 shows
    /// "11-20" and its button starts level 11, while level 1 shows " 1-10 " and starts level 1.
    /// Children are used by index: 0 label, 1 lock icon, 2 galaxy name, 3 the LevelButton. Unlocked
    /// ellipses get the unlocked sprite, hide the lock and show the name at level / 10; locked ones
    /// hide the name.
    /// </summary>
    void CreateEclipse(GameObject packgo, Vector3 position, int level, bool isunlocked)
    {
        GameObject eclips = Instantiate(pref_eclips, transform.position, transform.rotation);
        eclips.transform.SetParent(packgo.transform);
        eclips.GetComponent<RectTransform>().position = position;
        eclips.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        string name = (level + 1) + "-" + (level + 10);
        if (isunlocked)
        {
            eclips.GetComponent<Image>().sprite = unlockedcircle;
            eclips.transform.GetChild(1).gameObject.SetActive(false); // lock
            eclips.transform.GetChild(2).GetComponent<Text>().text = StaticInfos.universenames[level / 10];
        }
        else
        {
            eclips.transform.GetChild(2).gameObject.SetActive(false);
        }

        if (level == 1)
        {
            name = " " + level + "-" + (level + 9) + " ";
            LevelButtonAddListener(eclips, level);
        }
        else
        {
            LevelButtonAddListener(eclips, (level + 1));
        }
        eclips.transform.GetChild(0).GetComponent<Text>().text = name;
        eclipses.Add(eclips);
    }
    /// <summary>
    /// Marks ellipses with index up to max level / 10 as unlocked and names them; max level 37
    /// unlocks indices 0 to 3. Higher ones only get their name hidden; their sprite and lock are
    /// left as they are.
    /// </summary>
    void UpdateEclipses()
    {
        int maxlevel = DataManager.instance.getMaxLevel();
        maxlevel = maxlevel / 10;
        for (int i = 0; i < eclipses.Count; i++)
        {
            if (i <= maxlevel)
            {
                eclipses[i].GetComponent<Image>().sprite = unlockedcircle;
                eclipses[i].transform.GetChild(1).gameObject.SetActive(false); // lock
                eclipses[i].transform.GetChild(2).gameObject.SetActive(true);
                eclipses[i].transform.GetChild(2).GetComponent<Text>().text = StaticInfos.universenames[i];
            }
            else
            {
                eclipses[i].transform.GetChild(2).gameObject.SetActive(false);
            }

        }
    }
    void UpdateLines()
    {
        int maxlevel = DataManager.instance.getMaxLevel();
        maxlevel = maxlevel / 10;
        for (int i = 0; i < lines.Count; i++)
        {
            int yy = i - 1;
            if (yy < 0)
                yy = 0;
            if (i <= maxlevel)
            {
                lines[yy].SetActive(true);
            }
            else
            {
                lines[yy].SetActive(false);
            }
        }
        lines[lines.Count - 1].SetActive(false);

    }

    public Sprite unlockedcircle;

    /// <summary>
    /// Places the notification prefab over ellipse level / 10 at scale 1.2; level 37 uses ellipse
    /// 3. Levels of 200 or more leave the current circle in place.
    /// </summary>
    void CreateCircleEffect(GameObject packgo, int level)
    {
        if (level < 200)
        {
            int currentpack = nextlevel / levelinonescreen;
            if (circleffect != null)
            {
                Destroy(circleffect);
            }
            ScreenPositions screenposition = DataManager.instance.screenPositionDataManager.screenPositions;
            Vector3 position = eclipses[level / 10].gameObject.transform.position;

            circleffect = Instantiate(pref_eclipsfornotification, transform.position, transform.rotation);
            circleffect.transform.SetParent(packgo.transform);
            circleffect.transform.position = position;
            circleffect.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
        }
    }
    /// <summary>
    /// Ten levels per pack after subtracting one: level 10 gives 0, level 11 gives 1.
    /// </summary>
    int LevelToPackCount(int baselevel) // put 0-199 base
    {
        baselevel -= 1;
        int packcount = (int)(baselevel / 10);
        return packcount;
    }

    /// <summary>
    /// Splits a pack into thirds after subtracting one: levels 1-3 give 0, 4-6 give 1, 7-9 give 2,
    /// and level 10 gives 3.
    /// </summary>
    int LevelToColorCount(int baselevel) // put 0-199 base
    {
        baselevel -= 1;
        int colorcount = (int)(baselevel % 10) / 3;
        return colorcount;
    }

    /// <summary>
    /// Same grouping shifted down by one, so results run from -1 to 2.
    /// </summary>
    int LevelToParticleCount(int baselevel) // put 0-199 base
    {
        baselevel -= 1;
        int particlecount = (int)(baselevel % 10) / 3;
        return particlecount - 1;
    }
    /// <summary>
    /// Handles an ellipse click. If the map was opened and the galaxy is entered for the first
    /// time, the level starts loading while the fake canvas plays the circle animation and the
    /// galaxy's story text, and lastOpenedEclipse records startlevel / 10. Otherwise the pack
    /// closes and a level loads: max level + 1 when isMaxLevelInThisGalaxy reports true, else
    /// startlevel. Every path clears isoncontroller.
    /// </summary>
    public void ButtonClicked(int startlevel, Vector3 circleposition)
    {
        bool isitfirstentrencetotheglaxy = GameManager.instance.levelcontroller.isItFirstEntrenceTotheGlaxy(startlevel);
        // Line particles are paused before either branch runs.
        lineparticlesPause();
        if (isoncontroller && isitfirstentrencetotheglaxy)
        {
            fakecanvas.transform.GetChild(0).GetComponent<CleanAndDeactive>().CleanImage();
            GameManager.instance.levelcontroller.StartLoadLevel(startlevel, true, true, false);
            FakeEclipse(circleposition);
            FakeCanvasAppear(startlevel);
            GameManager.instance.controller.ItIsClosePack();
            int particlenumber = LevelToParticleCount(startlevel);
            isoncontroller = false;
            lastOpenedEclipse = startlevel / 10;
        }
        else
        {
            bool a = GameManager.instance.levelcontroller.isMaxLevelInThisGalaxy(startlevel);

            if (a)
            {
                customClosePack();
                fakecanvas.transform.GetChild(0).GetComponent<CleanAndDeactive>().CleanImage();
                GameManager.instance.levelcontroller.StartLoadLevel((DataManager.instance.getMaxLevel() + 1), true, false, true);
                GameManager.instance.packManager.lineManager.ClosePack(circleposition);
                isoncontroller = false;
            }
            else
            {
                customClosePack();
                fakecanvas.transform.GetChild(0).GetComponent<CleanAndDeactive>().CleanImage();
                GameManager.instance.levelcontroller.StartLoadLevel(startlevel, true, false, true);
                GameManager.instance.packManager.lineManager.ClosePack(circleposition);
                isoncontroller = false;
            }
        }
    }
    /// <summary>
    /// Removes the notification circle and clears both meteor backgrounds without hiding the pack;
    /// ButtonClicked follows it with ClosePack.
    /// </summary>
    public void customClosePack()
    {
        Destroy(circleffect);
        particlEffect.GetComponent<MeteorBackgroundController>().CleanImage();
        ambiantParticles.GetComponent<MeteorBackgroundController>().CleanImage();

    }
    [SerializeField]
    private GameObject finishScreen200_prefab;
    /// <summary>
    /// Spawns a separate finish screen and animates story entry 20, localized in the STORY
    /// category.
    /// </summary>
    public void FinishScreen200()
    {
        GameObject g = Instantiate(finishScreen200_prefab);
        g.transform.GetChild(0).gameObject.SetActive(true);
        g.transform.GetChild(0).GetComponent<CleanAndDeactive>().ShowImage();
        g.transform.GetChild(1).GetComponent<HistoryText>().StartAnimation(LocalizationManager.Localize(StaticInfos.HistoryStrings[20], LocalizationManager.TranslationCategory.STORY.ToString(), StaticInfos.HistoryStringsKeys[20]));
    }
    /// <summary>
    /// Deactivates and pauses every object in the particles list.
    /// </summary>
    public void lineparticlesPause()
    {
        foreach (GameObject particle in particles)
        {
            particle.SetActive(false);
            particle.GetComponent<ParticleSystem>().Pause();
        }
    }
    public void lineparticlesPlay()
    {
        foreach (GameObject particle in particles)
        {
            particle.GetComponent<ParticleSystem>().Play();
        }
    }
    /// <summary>
    /// Spawns the circle animation on the fake canvas at the clicked ellipse and starts it from
    /// there; the instance is kept in fakeclips so ClosePack or OpenPack can destroy it.
    /// </summary>
    public void FakeEclipse(Vector3 circleposition)
    {
        fakeclips = Instantiate(pref_circleanimation, transform.position, transform.rotation);
        fakeclips.transform.SetParent(fakecanvas.transform);
        fakeclips.GetComponent<RectTransform>().position = circleposition;
        fakeclips.GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
        fakeclips.GetComponent<CircleAnimation>().SetToMove(circleposition);
    }
    [SerializeField]
    private GameObject fakecanvas;
    GameObject fakeclips;

    /// <summary>
    /// Turns the start level into a story index by dividing by ten, so level 21 gives entry 2. It
    /// shows the fake canvas image, animates that localized story, then clears the map's meteor
    /// backgrounds and notification circle.
    /// </summary>
    public void FakeCanvasAppear(int startlevel)
    {
        startlevel /= 10;
        fakecanvas.transform.GetChild(0).gameObject.SetActive(true);
        fakecanvas.transform.GetChild(0).GetComponent<CleanAndDeactive>().ShowImage();
        fakecanvas.transform.GetChild(1).GetComponent<HistoryText>().StartAnimation(LocalizationManager.Localize(StaticInfos.HistoryStrings[startlevel],LocalizationManager.TranslationCategory.STORY.ToString(), StaticInfos.HistoryStringsKeys[startlevel]));
        particlEffect.GetComponent<MeteorBackgroundController>().CleanImage();
        ambiantParticles.GetComponent<MeteorBackgroundController>().CleanImage();
        Destroy(circleffect);
    }
    /// <summary>
    /// Closes the canvas through PackManager, removes the fake animation and hides pack and
    /// background. It clears isitfirstopen so later opens refresh state instead of rebuilding the
    /// map, then calls setLastValue on the scroll controller.
    /// </summary>
    public void ClosePack(Vector3 circleposition)
    {
        GameManager.instance.packManager.ClosePack(circleposition);
        Destroy(fakeclips);
        packgo.SetActive(false);
        background.SetActive(false);
        isitfirstopen = false;
        GameManager.instance.packManager.scroolPanelController.setLastValue();
    }
    /// <summary>
    /// Runs the same teardown as ClosePack but leaves isitfirstopen and the scroll controller
    /// alone.
    /// </summary>
    public void OpenPack(Vector3 circleposition)
    {
        GameManager.instance.packManager.ClosePack(circleposition);
        Destroy(fakeclips);
        packgo.SetActive(false);
        background.SetActive(false);
    }
    public void StartAnimateParticle(int index)
    {
    }
    int lastOpenedEclipse;
    /// <summary>
    /// Child 3 of the ellipse holds the LevelButton; it receives this manager, the start level and
    /// the ellipse's world position and RectTransform.
    /// </summary>
    public void LevelButtonAddListener(GameObject go, int startlevel)
    {
        go.transform.GetChild(3).transform.GetComponent<LevelButton>().AddListener(this, startlevel, go.transform.position, go.GetComponent<RectTransform>());
    }

    bool isitfirstopen = true;
    /// <summary>
    /// Shows the map, resets its position, then takes one of several paths. If level + 1 falls in
    /// the same ten-level pack as nextlevel, only the notification circle moves, to level + 3.
    /// Otherwise nextlevel becomes level + 1 and the map is built from scratch on the first open,
    /// given a circle at level 3 when level is 1, or refreshed from the max level. The build and
    /// refresh paths also move the scroll to the max level's ellipse.
    /// </summary>
    public void StartToCreateLines(LineLocation lineLocation, GameObject packgo, int level)
    {
        particlEffect.GetComponent<MeteorBackgroundController>().ShowImage();
        ambiantParticles.GetComponent<MeteorBackgroundController>().ShowImage();
        background.SetActive(true);
        packgo.SetActive(true);
        // Uses the field, not the packgo parameter, to restore the position saved in Start.
        this.packgo.transform.position = packgoposition;
        fakecanvas.transform.GetChild(0).GetComponent<CleanAndDeactive>().CleanImage();
        fakecanvas.transform.GetChild(1).GetComponent<HistoryText>().Clean();
        lineparticlesPlay();
        GameManager.instance.packManager.scroolPanelController.setClamped();
        Vector3 startPoint;
        Vector3 endPoint;
        if (lineLocation == LineLocation.MID)
        {
            startPoint = startPoint_mid;
            endPoint = endPoint_mid;
        }
        else
        {
            startPoint = startPoint_top;
            endPoint = endPoint_top;
        }
        // Example: nextlevel 11 and level 15 both map to pack 1, so the rebuild or refresh is
        // skipped.
        if (LevelToPackCount(level + 1) == LevelToPackCount(nextlevel))
        {
            CreateCircleEffect(packgo, level + 3);
            StartAnimateParticle(LevelToParticleCount(level + 3));
        }
        else
        {
            nextlevel = level + 1;
            if (isitfirstopen)
            {
                RefreshLists();
                int levelnum = DataManager.instance.getMaxLevel();
                CreateLines2(startPoint, endPoint, packgo);
                CreateCircleEffect(packgo, levelnum);
                // A max level of 200 or more targets ellipse 19, so at least 20 ellipses must
                // exist; otherwise max level / 10 is used, e.g. 37 gives 3.
                int value = 19;
                if (levelnum < 200)
                    value = levelnum / 10;
                GameManager.instance.packManager.scroolPanelController.firstAnimation(eclipses[value].GetComponent<RectTransform>());
            }
            else if (level == 1)
            {
                CreateCircleEffect(packgo, level + 2);
            }
            else
            {
                int levelnum = DataManager.instance.getMaxLevel();
                CreateCircleEffect(packgo, levelnum);
                int value = 19;
                UpdateEclipses();
                UpdateLines();
                if (levelnum < 200)
                    value = levelnum / 10;
                GameManager.instance.packManager.scroolPanelController.nextPosition(eclipses[value].GetComponent<RectTransform>());
            }

        }
        // Arms the story branch of ButtonClicked.
        isoncontroller = true;
    }

    void Update()
    {

    }

    /// <summary>
    /// Content width set by the last calcutaleContentSize call.
    /// </summary>
    float contentSize;
}
