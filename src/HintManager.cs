/*
 * Manages the hint button and the on-board guide used for hints and tutorials, as a persistent
 * singleton. Level start and finish reset its flags and a timer. While the button is visible,
 * Update calls Run, which makes the button shine once after eight idle seconds. A hint click or a
 * tutorial step goes through NextStep. NextStep either draws a moving circle, end markers and a
 * line at fixed core-tutorial positions, or hands off to Resolvent.instance.Try. DeleteHint
 * rebuilds or clears that guide, and old guide objects are destroyed before new ones are made.
 */
using UnityEngine;
using UnityEngine.UI;

public class HintManager : MonoBehaviour
{

    public static HintManager instance = null;

    [SerializeField] private GameObject circlefortutorial_prefab;
    /// <summary>
    /// Guide objects from the last CreateHit or CreateHitCore call; each new call replaces them,
    /// and FinishedLevel, NextStep and DeleteHint destroy them.
    /// </summary>
    private GameObject circlefortutorial;

    [SerializeField] private GameObject hintbutton;

    [SerializeField] private GameObject circleinsidefortutorial_prefab;

    private GameObject circleinsidestart;

    private GameObject circleinsideend;

    [SerializeField] private GameObject linerenderer_prefab;

    private GameObject linerenderer;

    private float starttime;

    /// <summary>
    /// clickedhint marks a hint in progress, which NextStep needs on non-tutorial levels; lighton
    /// and settoshine drive the one-time shine in Run.
    /// </summary>
    private bool clickedhint;
    private bool lighton;
    private bool settoshine;

    
    private bool isitCoreTutorial;
    private bool isitnextstepref;

    [SerializeField] private Sprite hintoff_sprite;

    [SerializeField] private Sprite hinton_sprite;

    private Animator anim;

    [SerializeField] private Sprite handSprite;

    public bool getclickedhint()
    { 
        return clickedhint;
    }

    public void RefreshHintText()
    {
        // Writes the hint count string into the Text on the second child of the first child, so
        // the hierarchy order matters.
        transform.GetChild(0).transform.GetChild(1).transform.gameObject.GetComponent<Text>().text = DataManager.instance.hintCount();
    }

    private void Awake()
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

       // The Animator on the first child receives the trigger that Run fires when the button
       // starts to shine.
       anim = transform.GetChild(0).transform.gameObject.GetComponent<Animator>();
        
    }

  

    public void FinishedLevel()
    { 

       Destroy(circlefortutorial);
       Destroy(circleinsidestart);
       Destroy(circleinsideend);
       Destroy(linerenderer);

        clickedhint = false;

        if (hintbutton.activeSelf)
        { 
           hintbutton.GetComponent<ShineButton>().TurnNormal();
        }

        lighton = false;
        settoshine = false;

        hintbutton.SetActive(false);

        // Restarting the timer here keeps the eight-second shine countdown from carrying over
        // between levels.
        starttime = Time.time;
    }


    public void HintButtonNoRayCast()
    {
        hintbutton.GetComponent<Image>().raycastTarget = false;
    }

    public void HintButtonRayCast()
    {
        hintbutton.GetComponent<Image>().raycastTarget = true;
    }

    public void StartedLevel()
    {
         if (hintbutton.activeSelf)
         {
              hintbutton.GetComponent<ShineButton>().TurnNormal();
         }
       
         clickedhint = false;

         lighton = false;
         settoshine = false;
         hintbutton.GetComponent<Image>().sprite = hintoff_sprite;
        
         starttime = Time.time;
        
	     // The button is shown, at 70 percent alpha, only on levels that are not tutorial levels.
	     if(!TutorialManager.instance.isItTutorialMode(GameManager.instance.levelcontroller.GetCurrentLevel()))
         {
               hintbutton.SetActive(true);
               hintbutton.GetComponent<Image>().color = new Color(1,1,1,0.7f);
         }
         
    }

    public void HintButtonTurnNormal()
    {
        if(hintbutton.activeSelf)
        {
          hintbutton.GetComponent<ShineButton>().TurnNormal();


            lighton = false;
            settoshine = false;

            hintbutton.GetComponent<Image>().sprite = hintoff_sprite;
        }
    }

    public void HintButtonRefresh()
    {
        hintbutton.SetActive(true);
        hintbutton.GetComponent<Image>().color = new Color(1, 1, 1, 0.7f);
        hintbutton.GetComponent<ShineButton>().TurnNormal();


        lighton = false;
        settoshine = false;

        hintbutton.GetComponent<Image>().sprite = hintoff_sprite;

        clickedhint = false;

    }


    public void RefreshTime()
    {
         // Resets the idle countdown and, if the button is showing, returns it to the unlit state
         // so Run can shine it again.
         starttime = Time.time;
         HintButtonTurnNormal();

    }

    public void PackOn()
    { 
         hintbutton.SetActive(false);
         hintbutton.GetComponent<Image>().color = new Color(1, 1, 1, 0.7f);
    }

    public void HintShine()
    { 
        hintbutton.GetComponent<Image>().color = new Color(1, 1, 1, 1);
        hintbutton.GetComponent<SpriteRenderer>().sprite = hinton_sprite;
    }


    public Vector3 MyRound(Vector3 value)
    { 
        return new Vector3(MyRound(value.x), MyRound(value.y), MyRound(value.z));
    }


    public float MyRound(float value)
    {
     
     // Rounds to the nearest whole number, with an exact half going toward zero. C# % keeps the
     // sign of the value, so 2.7 gives 3, 2.5 gives 2, -2.7 gives -3 and -2.5 gives -2; zero takes
     // the negative branch and stays zero.
     float remainder = value % 1;
     
     if(value > 0)
     { 
        if (remainder > 0.5)
        {
          remainder = 1;
        }
        else 
        {
          remainder = 0;
        }
         
        return value - (value % 1) + remainder;
     }
     
     if(remainder < -0.5)
     {
         remainder = -1;
     }
     else 
     {
        remainder = 0;
     }

     return value - (value % 1) + remainder;
     
   
    }


    public void CreateHit(Vector3 startpos, Vector3 lastpos)
    {
        circlefortutorial = GameObject.Instantiate(circlefortutorial_prefab, transform.position, Quaternion.identity);

        // The circle moves between the rounded start and end points and is parented to this
        // manager, which persists across scenes.
        circlefortutorial.GetComponent<MovingCircleForTutorial>().SetToMove(MyRound(startpos), MyRound(lastpos));
        
        circlefortutorial.transform.SetParent(gameObject.transform);

    }
    public void CreateHitCore(Vector3 startpos, Vector3 lastpos)
    {
      circlefortutorial = GameObject.Instantiate(circlefortutorial_prefab, transform.position, Quaternion.identity);
        
      circlefortutorial.GetComponent<MovingCircleForTutorial>().SetToMove(MyRound(startpos), MyRound(lastpos),handSprite);

      circlefortutorial.transform.SetParent(gameObject.transform);

      // Core tutorials add markers at both rounded ends plus a line; the line itself uses the
      // unrounded points.
      circleinsidestart = GameObject.Instantiate(circleinsidefortutorial_prefab, MyRound(startpos), Quaternion.identity);

      circleinsideend = GameObject.Instantiate(circleinsidefortutorial_prefab, MyRound(lastpos), Quaternion.identity);

      linerenderer = GameObject.Instantiate(linerenderer_prefab,MyRound(lastpos), Quaternion.identity);

      Vector3[] points = new Vector3[2];
        
        points[0] = startpos;

        points[1] = lastpos;
       
      linerenderer.GetComponent<LineRenderer>().SetPositions(points);
    }


    public void UnMaskImages()
    { 
        // Both masking methods act only while a guide circle exists; a destroyed Unity object also
        // tests false here.
        if(circlefortutorial)
        {
          circlefortutorial.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.None;

          if (circleinsidestart)
            { 
               circleinsidestart.SetActive(true);
            }

          if (circleinsideend)
          {
                circleinsideend.SetActive(true);
          }

          if (linerenderer)
          {
                linerenderer.SetActive(true);
          }
        }
    }

    public void MaskImages()
    {
        if (circlefortutorial)
        {
            // Masking limits the circle to the inside of a sprite mask and hides the markers and
            // the line.
            circlefortutorial.GetComponent<SpriteRenderer>().maskInteraction = SpriteMaskInteraction.VisibleInsideMask;

            if (circleinsidestart)
            {
                circleinsidestart.SetActive(false);
            }

            if (circleinsideend)
            {
                circleinsideend.SetActive(false);
            }

            if (linerenderer)
            {
                linerenderer.SetActive(false);
            }
        }
    }


    public void ClickedHint(int level,bool isittutorial)
    {
         // A tutorial click skips the hint-availability check; otherwise, when no hint can be
         // used, the hint shop opens instead.
         if(DataManager.instance.canWeUseHint() || isittutorial)
         { 
            // Set before NextStep is called, because NextStep's non-tutorial branch acts only when
            // a hint was clicked.
            clickedhint = true;
            NextStep(level,false);
            hintbutton.SetActive(false);
         }


         else 
         { 

             GameManager.instance.uiManager.OpenHintShop();

         }
     }

    public void ClickedHint(int level)
    {
        if (DataManager.instance.canWeUseHint())
        {
            clickedhint = true;
            NextStep(level, false);
            hintbutton.SetActive(false);
        }


        else
        {

            GameManager.instance.uiManager.OpenHintShop();

        }
    }

    public void NextStep(int level , bool isitnextstep)
    {
      

        // On core tutorial levels 1 and 2, the guide is drawn between the two positions from
        // StaticInfos, and on level 3 Resolvent handles the step with true; other core levels only
        // clear the guide.
        if (TutorialManager.instance.isItCoreTutorialMode(level))
        {

                  Destroy(circlefortutorial);
                  Destroy(circleinsidestart);
                  Destroy(circleinsideend);
                  Destroy(linerenderer);

            if (level == 1)
            { 

                  CreateHitCore(StaticInfos.coretutorialpositions_1[0],StaticInfos.coretutorialpositions_1[1]);
            }
            if (level == 2)
            { 
               CreateHitCore(StaticInfos.coretutorialpositions_2[0],StaticInfos.coretutorialpositions_2[1]);
            }

            if(level == 3)
            {
                 Resolvent.instance.Try(true);
            }
              
          
           
        }
        else if(TutorialManager.instance.isItTutorialMode(level) || clickedhint)
        {
                  // Regular tutorials and clicked hints clear the guide and let
                  // Resolvent.Try(false) produce the next step; with neither, nothing happens.
                  Destroy(circlefortutorial);
                  Destroy(circleinsidestart);
                  Destroy(circleinsideend);
                  Destroy(linerenderer);

            Resolvent.instance.Try(false);
        }
     
    }

    public void DeleteHint(int level)
    {
        // In either tutorial mode, the guide is rebuilt by level as in NextStep, with any other
        // level going to Try(false). After a clicked hint, it is cleared instead and the button
        // comes back for reuse.
        if (TutorialManager.instance.isItCoreTutorialMode(level) || TutorialManager.instance.isItTutorialMode(level))
        {

            Destroy(circlefortutorial);
            Destroy(circleinsidestart);
            Destroy(circleinsideend);
            Destroy(linerenderer);

            if (level == 1)
            {

                CreateHitCore(StaticInfos.coretutorialpositions_1[0], StaticInfos.coretutorialpositions_1[1]);
            }
            else if (level == 2)
            {
                CreateHitCore(StaticInfos.coretutorialpositions_2[0], StaticInfos.coretutorialpositions_2[1]);
            }
            else if (level == 3)
            {
                Resolvent.instance.Try(true);
            }
            else 
            {
                Resolvent.instance.Try(false);
            }


        }
        else if (clickedhint)
        {
            Destroy(circlefortutorial);
            Destroy(circleinsidestart);
            Destroy(circleinsideend);
            Destroy(linerenderer);

            HintButtonRefresh();

        }

    }

    // Update is called once per frame
    void Update()
    {
        // Update calls Run only while the button is visible.
        if (hintbutton.activeSelf)
        {
            Run();
        }
        
    }

    public void Run() 
    { 
        // Once more than eight seconds have passed since starttime, lighton is set and the block
        // below acts in the same call. The button shines, the animator fires and the lit sprite is
        // set. settoshine then blocks repeats until a reset clears both flags.
        if(!lighton && !settoshine)
        { 
            
            float delta = Time.time - starttime;
            if(delta > 8)
            { 
                lighton = true;
            }
        }

        if(lighton)
        { 
            
            if (hintbutton.activeSelf)
            {
              hintbutton.GetComponent<ShineButton>().SetToShine();
                    
              anim.SetTrigger("playy");

              hintbutton.GetComponent<Image>().sprite = hinton_sprite;
            }
            
            lighton = false;
            settoshine = true;
        }
    }


}
