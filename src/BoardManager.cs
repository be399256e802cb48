/*
 * Runs the play board as a scene-wide singleton. It spawns the board dot, loads target pieces
 * (results) and movable pieces (mirrorables) from level data, and for a mirror line from startpos
 * to lastpos reflects each mirrorable piece inside the line's areas into a new piece. IsMoveTrue
 * then judges a new piece against the targets, keeping or removing it and driving hints. When
 * every target is found the level ends. Piece kinds follow Imageid, and RefreshSprites swaps the
 * prefab sprites per level; other helpers fade, mask, clear, frame and pick pieces.
 */
using System.Collections.Generic;
using UnityEngine;

public class BoardManager : MonoBehaviour
{
    /// <summary>
    /// Set once any piece passes IsMoveTrue and stays set until StartBoard or LevelStart clears it;
    /// while set, IsMoveTrue deletes the hint instead of asking for the next step.
    /// </summary>
    bool isittruemove;
    public GameObject startobject;
    /// <summary>
    /// Front and result prefabs come in pairs picked by Imageid: 1 the quarter circle pair, 2 the
    /// double quarter circle pair, 3 the cengel pair, any other id the flat pair. RefreshSprites
    /// fills them from sprite indexes 0 to 3 in that order.
    /// </summary>
    [SerializeField]
    GameObject quarter_circle_pref;
    [SerializeField]
    GameObject quarter_circle_pref_result;
    [SerializeField]
    GameObject doublequarter_circle_pref;
    [SerializeField]
    GameObject doublequarter_circle_pref_result;
    [SerializeField]
    GameObject cengel_pref;
    [SerializeField]
    GameObject cengel_pref_result;
    [SerializeField]
    GameObject flat_pref;
    [SerializeField]
    GameObject flat_pref_result;

    [SerializeField]
    GameObject quarter_circle_pref_creatermode;

    /// <summary>
    /// Singleton reached by other managers; Awake sets it once and destroys later copies.
    /// </summary>
    public static BoardManager instance;
    public GameObject refdotobj;
    /// <summary>
    /// Board dots; StartBoard replaces the list and CreateBoard adds the single dot.
    /// </summary>
    public System.Collections.Generic.List<GameObject> dots;
    /// <summary>
    /// Pieces that can be reflected, and that new pieces are checked against for overlap. It stays
    /// null until StartBoard in creator mode, PackOffSoCleanImages or RefreshImages(false) creates
    /// it, so these must run before the loaders append to it.
    /// </summary>
    List<GameObject> mirrorableGameObjects;
    /// <summary>
    /// Target pieces; the level ends when ResultSprite's found count equals this count.
    /// </summary>
    public System.Collections.Generic.List<GameObject> resultGameObjects;
    /// <summary>
    /// Cleared by Update on the next frame after being set.
    /// </summary>
    public bool printList;
    bool isItCreaterMode;

    /// <summary>
    /// Bounds of the target positions, recomputed in ForAllLoadedObjMarkAsFoundedObj and handed to
    /// the camera by CloserCamera; the starting values apply only if CloserCamera runs first.
    /// </summary>
    private float maxx = -100, minx = 200, maxy = -100, miny = 200;


    public ParticleSystem pss;
    /// <summary>
    /// Cached main module of pss; as a Unity module wrapper, assigning through it writes to the
    /// particle system itself.
    /// </summary>
    ParticleSystem.MainModule ps;

    [SerializeField]
    GameObject background;

    /// <summary>
    /// Keeps the first instance as the singleton and destroys any later copy, then caches the
    /// particle main module so RefreshSprites can set its start color.
    /// </summary>
    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        DontDestroyOnLoad(gameObject);

        ps = pss.main;
    }

    public List<GameObject> getmirrorableGameObjects()
    {
        return mirrorableGameObjects;
    }
    public List<GameObject> getresultGameObjects()
    {
        return resultGameObjects;
    }
    

    /// <summary>
    /// Resets the dots and the true-move flag, then builds the board. Only creator mode creates a
    /// fresh mirrorable list here, seeded with an Imageid 1 piece at (16.5, 16.5) and an Imageid 2
    /// piece at (17.5, 17.5).
    /// </summary>
    public void StartBoard(bool iscreatermode)
    {
        isItCreaterMode = iscreatermode;
        dots = new List<GameObject>();
        isittruemove = false;
        if (iscreatermode)
        {
            mirrorableGameObjects = new List<GameObject>();

            GameObject mirror = Instantiate(quarter_circle_pref, new Vector3(16.5f, 16.5f), Quaternion.Euler(0f, 0f, 0f));
            mirror.GetComponent<MirrorSprite>().Imageid = 1;
            mirror.GetComponent<MirrorSprite>().SetPosition(new Vector3(16.5f, 16.5f));
            // The creator-mode marker component is added to every piece made in creator mode,
            // including reflected copies in CreateNewMirror.
            mirror.AddComponent<ForLevelCreaterMirrorableSprite>();
            mirrorableGameObjects.Add(mirror);
            GameObject mirror2 = Instantiate(doublequarter_circle_pref, new Vector3(17.5f, 17.5f), Quaternion.Euler(0f, 0f, 0f));
            mirror2.GetComponent<MirrorSprite>().Imageid = 2;
            mirror2.GetComponent<MirrorSprite>().SetPosition(new Vector3(17.5f, 17.5f));
            mirror2.AddComponent<ForLevelCreaterMirrorableSprite>();
            mirrorableGameObjects.Add(mirror2);

            MyPrint.myPrint("mirrorableGameObjects.Add(startobject);");
        }
        CreateBoard();
    }

    /// <summary>
    /// Shows the background and dots with a fade-in and resets both move counters to 0, so hint
    /// counting starts fresh for the level.
    /// </summary>
    public void LevelStart()
    {
        background.SetActive(true);
        foreach (var item in dots)
        {
            item.SetActive(true);
        }
        Show(dots);
        createdobjectcount = 0;
        controlledobjectcount = 0;
        isittruemove = false;
    }

    /// <summary>
    /// Hides the dots without destroying them; LevelStart shows them again.
    /// </summary>
    public void PackOn()
    {
        foreach (var item in dots)
        {
            item.SetActive(false);
        }
    }

    void Update()
    {
        if (printList)
        {
            printList = false;
        }
    }

    /// <summary>
    /// Creates one dot from refdotobj at (15.55, 14.6).
    /// </summary>
    void CreateBoard()
    {
        GameObject dot = Instantiate(refdotobj, new Vector3(15.55f, 14.6f), Quaternion.identity);
        dots.Add(dot);
    }
    /// <summary>
    /// Both counters start at -1 and are reset to 0 by LevelStart. createdobjectcount grows once
    /// per piece CreateNewMirror makes, and controlledobjectcount once per IsMoveTrue call, so they
    /// are equal when every created piece has been judged.
    /// </summary>
    int createdobjectcount = -1, controlledobjectcount = -1;
    /// <summary>
    /// Decides whether a newly created piece stays. It is kept when it matches a target by position
    /// and Imageid, or always in creator mode, unless an existing mirrorable piece already sits at
    /// the same x and y. A kept piece joins the mirrorables and marks its target found; any other
    /// piece is removed.
    /// </summary>
    public void IsMoveTrue(GameObject newgo)
    {
        // true here means the piece will be removed.
        bool result = true;
        controlledobjectcount++;
        // Stops at the first target with the same position and Imageid and marks that target
        // found, even if an overlap later removes the piece.
        for (int i = resultGameObjects.Count - 1; i >= 0; i--)
        {
            GameObject comparegameobject = resultGameObjects[i];
            if (newgo.GetComponent<MirrorSprite>().EqualsPositions(comparegameobject) && newgo.GetComponent<MirrorSprite>().Imageid == comparegameobject.GetComponent<MirrorSprite>().Imageid)
            {
                result = false;
                comparegameobject.GetComponent<ResultSprite>().IsFounded = true;
                break;
            }
        }
        if (isItCreaterMode) { result = false; }

        // Overlap compares only x and y exactly, ignoring z; newgo is not yet in the list, so it
        // cannot match itself.
        if (!result)
        {
            foreach (var item in mirrorableGameObjects)
            {
                if(item.transform.position.x == newgo.transform.position.x)
                {
                    if(item.transform.position.y == newgo.transform.position.y)
                    {
                        MyPrint.myPrint("KONUMU AYNI");
                        result = true;
                    }
                }
            }
        }
        if (result)
        {
            MyPrint.myPrint("BU OBJE SILINICEK");
            newgo.GetComponent<MirrorSprite>().Remove();
        }
        else
        {
            isittruemove = true;
            mirrorableGameObjects.Add(newgo);
            HintManager.instance.RefreshTime();
        }
        // Counters accumulate since LevelStart. For example, one line makes 2 pieces (created =
        // 2). If neither matches, the second call sees 2 == 2 with no true move and asks for the
        // next hint step; if either matched, both calls delete the hint.
        if (controlledobjectcount == createdobjectcount && !isittruemove)
        {
            HintManager.instance.NextStep(GameManager.instance.levelcontroller.GetCurrentLevel(), true);
        }
        else
        {
            HintManager.instance.DeleteHint(GameManager.instance.levelcontroller.GetCurrentLevel());
        }
        
    }

    /// <summary>
    /// Marks the first target matching the piece's position and Imageid as found, with no removal
    /// or hint handling.
    /// </summary>
    public void MarkAsFoundedObj(GameObject newgo)
    {
        for (int i = resultGameObjects.Count - 1; i >= 0; i--)
        {
            GameObject comparegameobject = resultGameObjects[i];
            if (newgo.GetComponent<MirrorSprite>().EqualsPositions(comparegameobject) && newgo.GetComponent<MirrorSprite>().Imageid == comparegameobject.GetComponent<MirrorSprite>().Imageid)
            {
                comparegameobject.GetComponent<ResultSprite>().IsFounded = true;
                break;
            }
        }
    }
    /// <summary>
    /// Reflects every mirrorable piece that either side's rectangle of the line accepts. Each copy
    /// is made from the prefab for its Imageid: the result prefab plus the creator marker in
    /// creator mode, the front prefab otherwise. Its A, B, C and D are mapped through
    /// CalculateMirrorPosition, and it gets a depth of -6. Afterwards, outside creator mode, it
    /// checks whether the level is complete.
    /// </summary>
    public void CreateNewMirror(Vector3 startpos, Vector3 lastpos, float direction)
    {
        // The third argument picks the side of the line, 1 or -1, so a piece on either side is
        // caught.
        PositionCalculator.Rectangle rect = PositionCalculator.Instance.CalcRectangle(startpos, lastpos, 1);
        PositionCalculator.Rectangle rect2 = PositionCalculator.Instance.CalcRectangle(startpos, lastpos, -1);

        PositionCalculator posCalculator = PositionCalculator.Instance;
        if (mirrorableGameObjects != null)
        {
            // Iterating from the end means any object appended to the list during the loop lies
            // past the start index and is not visited.
            for (int i = mirrorableGameObjects.Count - 1; i >= 0; i--)
            {
                GameObject go = mirrorableGameObjects[i];
                if (go.GetComponent<MirrorSprite>().CheckIsMirrable(rect) || go.GetComponent<MirrorSprite>().CheckIsMirrable(rect2))
                {
                    SpriteRenderer targetMirrorSr = go.GetComponent<SpriteRenderer>();
                    MirrorSprite targetMirrorChangeSprite = go.GetComponent<MirrorSprite>();
                    GameObject resultMirror;
                    if (isItCreaterMode)
                    {
                        if (go.GetComponent<MirrorSprite>().Imageid == 1)
                        {
                            resultMirror = Instantiate(quarter_circle_pref_result, go.transform.position, Quaternion.identity);
                        }
                        else if (go.GetComponent<MirrorSprite>().Imageid == 2)
                        {
                            resultMirror = Instantiate(doublequarter_circle_pref_result, go.transform.position, Quaternion.identity);

                        }
                        else if(go.GetComponent<MirrorSprite>().Imageid == 3)
                        {
                            resultMirror = Instantiate(cengel_pref_result, go.transform.position, Quaternion.identity);

                        }
                        else
                        {
                            resultMirror = Instantiate(flat_pref_result, go.transform.position, Quaternion.identity);
                        }
                        resultMirror.GetComponent<MirrorSprite>().Imageid = go.GetComponent<MirrorSprite>().Imageid;
                        resultMirror.AddComponent<ForLevelCreaterMirrorableSprite>();
                    }
                    else
                    {
                        if(go.GetComponent<MirrorSprite>().Imageid == 1)
                        {
                            resultMirror = Instantiate(quarter_circle_pref, go.transform.position, Quaternion.identity);
                        }
                        else if (go.GetComponent<MirrorSprite>().Imageid == 2)
                        {
                            resultMirror = Instantiate(doublequarter_circle_pref, go.transform.position, Quaternion.identity);

                        }
                        else if (go.GetComponent<MirrorSprite>().Imageid == 3)
                        {
                            resultMirror = Instantiate(cengel_pref, go.transform.position, Quaternion.identity);

                        }
                        else
                        {
                            resultMirror = Instantiate(flat_pref, go.transform.position, Quaternion.identity);
                        }
                        resultMirror.GetComponent<MirrorSprite>().Imageid = go.GetComponent<MirrorSprite>().Imageid;
                    }
                    // The copy starts at the original's position and color white; NewPosition then
                    // takes the mapped values, the original's renderer and its rotation.
                    resultMirror.GetComponent<SpriteRenderer>().color = Color.white;
                    resultMirror.GetComponent<MirrorSprite>().SetPosition(go.transform.position);
                    resultMirror.GetComponent<MirrorSprite>().NewPosition(
                        posCalculator.CalculateMirrorPosition(startpos, lastpos, targetMirrorChangeSprite.A),
                        posCalculator.CalculateMirrorPosition(startpos, lastpos, targetMirrorChangeSprite.B),
                        posCalculator.CalculateMirrorPosition(startpos, lastpos, targetMirrorChangeSprite.C),
                        posCalculator.CalculateMirrorPosition(startpos, lastpos, targetMirrorChangeSprite.D),
                        targetMirrorSr,
                        go.transform.rotation);

                    resultMirror.GetComponent<MirrorSprite>().SetZPosition(-6f);
                    // Counted for the hint check in IsMoveTrue.
                    createdobjectcount++;
                }
            }
        }

        // The level ends when the found count equals the number of targets, never in creator mode.
        // The board is cleared before the next level is requested.
        if (!isItCreaterMode && resultGameObjects.Count == ResultSprite.getFoundedCount())
        {
            // Outside creator mode, an empty target list with a found count of 0 also passes the
            // check and ends the level at the first call.
            Clean(dots);
            EndLevel();
            HintManager.instance.FinishedLevel();
            // vybrate
            ImpactFeedback feedbackType = ImpactFeedback.Medium;
            TapticManager.Impact(feedbackType);
            // next level
            GameManager.instance.levelcontroller.WaitForTheNextLevel();
        }
    }

    /// <summary>
    /// Starts the CleanAndDeactive clean on each item and runs one clean step immediately.
    /// </summary>
    void Clean(List<GameObject> marray)
    {
        foreach (var item in marray)
        {
            item.GetComponent<CleanAndDeactive>().CleanImage();
            item.GetComponent<CleanAndDeactive>().RunClean();
        }
    }
    /// <summary>
    /// Starts the CleanAndDeactive show on each item and runs one show step immediately.
    /// </summary>
    void Show(List<GameObject> marray)
    {
        foreach (var item in marray)
        {
            item.GetComponent<CleanAndDeactive>().ShowImage();
            item.GetComponent<CleanAndDeactive>().ShowClean();
        }
    }

    public void UnMaskImages(){
        MaskControl(SpriteMaskInteraction.None);
    }

    public void MaskImages()
    {
        MaskControl(SpriteMaskInteraction.VisibleInsideMask);
    }

    /// <summary>
    /// Applies the same mask interaction to every target, mirrorable piece and dot, and to the
    /// background; a null list is skipped.
    /// </summary>
    void MaskControl(SpriteMaskInteraction spriteMaskInteraction)
    {
        if (resultGameObjects != null)
        {
            for (int i = 0; i < resultGameObjects.Count; i++)
            {
                resultGameObjects[i].GetComponent<SpriteRenderer>().maskInteraction = spriteMaskInteraction;
            }
        }

        if (mirrorableGameObjects != null)
        {
            for (int i = 0; i < mirrorableGameObjects.Count; i++)
            {
                mirrorableGameObjects[i].GetComponent<SpriteRenderer>().maskInteraction = spriteMaskInteraction;
            }
        }
        if (dots != null)
        {
            for (int i = 0; i < dots.Count; i++)
            {
                dots[i].GetComponent<SpriteRenderer>().maskInteraction = spriteMaskInteraction;
            }
        }
        background.GetComponent<SpriteRenderer>().maskInteraction = spriteMaskInteraction;
    }

    /// <summary>
    /// Plays the finish effect on each target's first child, which must exist and carry
    /// FinishParticleEffect, and sets the target to white at 0.9 alpha.
    /// </summary>
    public void EndLevel()
    {
        if (resultGameObjects != null)
        {
            for (int i = 0; i < resultGameObjects.Count; i++)
            {
                resultGameObjects[i].transform.GetChild(0).gameObject.GetComponent<FinishParticleEffect>().FinishScreen();
                resultGameObjects[i].GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0.9f);
            }
        }
    }

    /// <summary>
    /// Destroys all targets and mirrorable pieces at once, replaces both lists with empty ones and
    /// tells Resolvent to refresh.
    /// </summary>
    public void PackOffSoCleanImages() {
        if (resultGameObjects != null)
        {
            for (int i = 0; i < resultGameObjects.Count; i++)
            {
                Destroy(resultGameObjects[i]);

            }
        }
        if (mirrorableGameObjects != null)
        {
            for (int i = 0; i < mirrorableGameObjects.Count; i++)
            {
                Destroy(mirrorableGameObjects[i]);
            }
        }
        mirrorableGameObjects = new List<GameObject>();
        resultGameObjects = new List<GameObject>();
        Resolvent.instance.RefreshGos();
    }
    /// <summary>
    /// With false, starts each piece's Clean fade-out, which destroys the piece after 2.5 seconds,
    /// and drops the references at once by replacing both lists; with true nothing happens.
    /// </summary>
    public void RefreshImages(bool isshouldopenpack)
    {
        if (!isshouldopenpack)
        {
            if (resultGameObjects != null)
            {
                for (int i = 0; i < resultGameObjects.Count; i++)
                {
                    resultGameObjects[i].GetComponent<Clean>().CleanImage();
                }
            }
            if (mirrorableGameObjects != null)
            {
                for (int i = 0; i < mirrorableGameObjects.Count; i++)
                {
                    mirrorableGameObjects[i].GetComponent<Clean>().CleanImage();
                }
            }
            mirrorableGameObjects = new List<GameObject>();
            resultGameObjects = new List<GameObject>();
            Resolvent.instance.RefreshGos();
        }

    }

    /// <summary>
    /// Refreshes the color handler for baselevel, then writes front sprites to the play prefabs and
    /// back sprites to the result prefabs, indexes 0 to 3. Both lists need at least four entries.
    /// Only later instances use the new sprites, since the prefabs are changed after earlier pieces
    /// were instantiated.
    /// </summary>
    public void RefreshSprites(int baselevel)
    {
        GameManager.instance.colorHandler.RefreshCurrentSprites(baselevel);

        var currentSpritesFront = GameManager.instance.colorHandler.GetcurrentSpritesFront();
        var currentSpritesBack = GameManager.instance.colorHandler.GetcurrentSpritesBack();

        quarter_circle_pref.GetComponent<SpriteRenderer>().sprite = currentSpritesFront[0];
        quarter_circle_pref_result.GetComponent<SpriteRenderer>().sprite = currentSpritesBack[0];

        doublequarter_circle_pref.GetComponent<SpriteRenderer>().sprite = currentSpritesFront[1];
        doublequarter_circle_pref_result.GetComponent<SpriteRenderer>().sprite = currentSpritesBack[1];

        cengel_pref.GetComponent<SpriteRenderer>().sprite = currentSpritesFront[2];
        cengel_pref_result.GetComponent<SpriteRenderer>().sprite = currentSpritesBack[2];

        flat_pref.GetComponent<SpriteRenderer>().sprite = currentSpritesFront[3];
        flat_pref_result.GetComponent<SpriteRenderer>().sprite = currentSpritesBack[3];

        // Particle start color follows the level's background color.
        ps.startColor = GameManager.instance.colorHandler.getBackgroundColor();
    }

    /// <summary>
    /// Spawns a target piece at depth 0 from the result prefab for imageid, applies the loaded
    /// flips and rotation, adds it to the targets and fades it in to 0.7 alpha through Clean.
    /// </summary>
    public void LoadResultImage(Vector3 trans, bool spflipx, bool spflipy, bool tflipx, bool tflipy, Quaternion rot, int imageid)
    {
        trans.z = 0;
        GameObject resultMirror;
        if(imageid == 1)
        {
            resultMirror = Instantiate(quarter_circle_pref_result, trans, rot);
        }
        else if (imageid == 2)
        {
            resultMirror = Instantiate(doublequarter_circle_pref_result, trans, rot);
        }
        else if(imageid == 3)
        {
             resultMirror = Instantiate(cengel_pref_result, trans, rot);
        }
        else
        {
            resultMirror = Instantiate(flat_pref_result, trans, rot);
        }
        resultMirror.GetComponent<MirrorSprite>().Imageid = imageid;
        resultMirror.GetComponent<MirrorSprite>().LoadMirrorableImage(trans, spflipx, spflipy, tflipx, tflipy, rot);
        resultMirror.GetComponent<MirrorSprite>().SetZPosition(0f);
        SpriteRenderer re;
        re = resultMirror.GetComponent<SpriteRenderer>();
        resultGameObjects.Add(resultMirror);
        resultMirror.GetComponent<Clean>().ShowUnitImage();
    }

    /// <summary>
    /// Spawns a movable piece at depth -6, the same depth CreateNewMirror gives copies. It uses the
    /// front prefab for imageid, adds the piece to the mirrorables and fades it in to white.
    /// </summary>
    public void LoadMirrorableImage(Vector3 trans, bool spflipx, bool spflipy, bool tflipx, bool tflipy, Quaternion rot, int imageid)
    {
        trans.z = -6f;
        GameObject resultMirror;
        if (imageid == 1)
        {
            resultMirror = Instantiate(quarter_circle_pref, trans, rot);
        }
        else if (imageid == 2)
        {
            resultMirror = Instantiate(doublequarter_circle_pref, trans, rot);
        }
        else if (imageid == 3)
        {
            resultMirror = Instantiate(cengel_pref, trans, rot);
        }
        else
        {
            resultMirror = Instantiate(flat_pref, trans, rot);
        }
        resultMirror.GetComponent<MirrorSprite>().Imageid = imageid;

        resultMirror.GetComponent<MirrorSprite>().LoadMirrorableImage(trans, spflipx, spflipy, tflipx, tflipy, rot);
        resultMirror.GetComponent<MirrorSprite>().SetZPosition(-6f);
        mirrorableGameObjects.Add(resultMirror);
        MyPrint.myPrint("mirrorableGameObjects.Count" + mirrorableGameObjects.Count);
        resultMirror.GetComponent<Clean>().ShowImage();
    }

      /// <summary>
      /// Has each loaded mirrorable piece mark its own target found, recomputes the target bounds
      /// for CloserCamera, then starts the tutorial for the current level.
      /// </summary>
      public void ForAllLoadedObjMarkAsFoundedObj()
    {
        for (int i = mirrorableGameObjects.Count - 1; i >= 0; i--)
        {
            GameObject go = mirrorableGameObjects[i];
            go.GetComponent<MirrorSprite>().MarkAsFoundedObj();
        }

        // Reset so any real position replaces them. For example, targets at x 2 and 5 give minx 2
        // and maxx 5; with no targets the bounds stay at 1000 and -1000.
        maxx = -1000;
        minx = 1000;
        miny = 1000;
        maxy = -1000;
        for (int i = resultGameObjects.Count - 1; i >= 0; i--)
        {
            GameObject go = resultGameObjects[i];

            if (maxx < go.transform.position.x)
            {
                maxx = go.transform.position.x;
            }
            if (minx > go.transform.position.x)
            {
                minx = go.transform.position.x;
            }
            if (maxy < go.transform.position.y)
            {
                maxy = go.transform.position.y;
            }
            if (miny > go.transform.position.y)
            {
                miny = go.transform.position.y;
            }
        }

        TutorialManager.instance.StartTutorialMode(GameManager.instance.levelcontroller.GetCurrentLevel());
    }

    /// <summary>
    /// Passes the stored target bounds to the in-game camera's size calculation.
    /// </summary>
    public void CloserCamera()
    {
        GameManager.instance.inGameCamera.CalculateSize(maxx, minx, maxy, miny);
    }
    /// <summary>
    /// Collects the mirrorable pieces that fall inside the rectangle on their own side of the line,
    /// then picks the one nearest the line's midpoint.
    /// </summary>
    public void FindClosestOne(Vector3 startpos, Vector3 lastpos)
    {
        MyPrint.myPrint("mirrorableGameObjects.Count" + mirrorableGameObjects.Count);
        List<GameObject> avaibleGameObjects = new List<GameObject>();
        foreach (GameObject go in mirrorableGameObjects)
        {
            MyPrint.myPrint("mirrorableGameObjects.Count" + mirrorableGameObjects.Count);
            float direction = PositionCalculator.Instance.IsRightSide(startpos, lastpos, go.transform.position);
            // A point exactly on the line counts as side 1.
            direction = direction >= 0 ? 1 : -1;
            PositionCalculator.Rectangle rect = PositionCalculator.Instance.CalcRectangle(startpos, lastpos, (int)direction);
            MyPrint.myPrint("PositionCalculator.Instance.PointInRectangle(go.transform.position, rect)" + PositionCalculator.Instance.PointInRectangle(go.transform.position, rect) + " RIGHT mi?D VALUE : " + direction);
            if (PositionCalculator.Instance.PointInRectangle(go.transform.position, rect))
            {
                avaibleGameObjects.Add(go);
            }
        }
        GameObject foundedObject = FindClosest((startpos + lastpos) / 2, avaibleGameObjects);
    }

    public void ForCreaterModeRemoveFromMirrorableObjects(GameObject go)
    {
        MyPrint.myPrint("index of " + mirrorableGameObjects.Remove(go));
    }

    /// <summary>
    /// Returns the piece nearest refpos and moves the mirror to it. Distances of 1000 or more are
    /// never chosen, and an empty list returns null without moving the mirror.
    /// </summary>
    public GameObject FindClosest(Vector3 refpos, List<GameObject> avaibleGameObjects)
    {
         float dist = 1000f;
         GameObject targetgo = null;
        foreach (GameObject go in avaibleGameObjects)
        {
            Vector3 direction = go.transform.position - refpos;
            float tempdist = direction.magnitude; 

            // Strict less-than keeps the earlier piece on equal distances.
            if (tempdist < dist)
            {
                dist = tempdist;
                targetgo = go;
            }
        }

        if (targetgo != null)
        {
            MirrorManager.instance.ChangeMirrorPosition(targetgo.transform.position);
        }
        
            return targetgo;
    }

}
