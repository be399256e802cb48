/*
 * Turns touch input into mirrors drawn on a grid. Update calls RunController only while the
 * controller is switched on. RunController skips touches that land on UI and sends each touch
 * phase to MouseDown, MouseMove or MouseUp. MouseDown snaps the start point to the grid and starts
 * a drag. MouseMove snaps the drag to one of eight directions and redraws a preview through
 * MirrorManager. MouseUp turns that preview into a board mirror through BoardManager. A separate
 * one-shot flag lets the next press close the pack.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

public class Controller : MonoBehaviour
{
   
    /// <summary>
    /// Drag start snapped by DetermineFirstTouchPosition to the nearest cell corner or cell centre;
    /// diagonal previews start from here.
    /// </summary>
    private Vector3 firstTouchPosition;
    /// <summary>
    /// Drag start with each axis rounded by MyRound; previews that are not diagonal start from here
    /// instead.
    /// </summary>
    private Vector3 firstTouchPositionflat;
    /// <summary>
    /// Set by MouseDown and cleared by MouseUp; MouseMove and the commit in MouseUp run only while
    /// it is set.
    /// </summary>
    private bool draggingMode;
    private bool isControllerOn;
    private bool isFinishScreen;
    private bool dontRunMouseMove;
    private Ray ray;
    private RaycastHit hit;
    private Vector2[] selections;
    private int firstselecteddot;
    /// <summary>
    /// Gates all three touch phases in RunController.
    /// </summary>
    private bool permission = true;
    /// <summary>
    /// Set true on every MouseDown; together with dontRunMouseMove it also gates MouseMove.
    /// </summary>
    private bool basmayidurdur = true;
    /// <summary>
    /// One-shot flag, set by ItIsClosePack and cleared in Update after the next press is passed to
    /// ClosePack.
    /// </summary>
    private bool isitclosethepack = false;
    /// <summary>
    /// Gates preview drawing in MouseMove; MouseUp sets it back to true after committing a mirror.
    /// </summary>
    private bool isDrawMirror = true;
    /// <summary>
    /// Stays -1 until DetermineSelectionArray finds a corner that matches the selected point.
    /// </summary>
    private int smartselectiondot = -1;

  
    /// <summary>
    /// Registers itself with GameManager and starts switched off, so no touch is handled until
    /// OnController is called.
    /// </summary>
    void Start()
    {
        
        GameManager.instance.controller = this;
        OffController();
    }

    public void FinishScreen()
    {
    }

    public void FinishScreenOff()
    {
        isFinishScreen = false;
    }

    /// <summary>
    /// Gives raycasts back to the hint and menu buttons, which MouseDown takes away, and then lets
    /// Update run RunController again.
    /// </summary>
    public void OnController()
    {

        HintManager.instance.HintButtonRayCast();
        GameManager.instance.uiManager.MenuButtonRayCast();
        isControllerOn = true;

    }

    public void OffController()
    {
        isControllerOn = false;
    }

    /// <summary>
    /// Builds the four corners of the grid cell under the touch in slots 1 to 4, with slot 0 left
    /// at its default. For example, touch (-1.3, 2.6) gives cell origin (-2, 2), so slot 1 is
    /// (-2,3), 2 is (-1,3), 3 is (-2,2) and 4 is (-1,2). If no corner equals firstselected, both
    /// selection fields keep their old values.
    /// </summary>
    private void DetermineSelectionArray(Vector3 firsttouch, Vector3 firstselected)
    {
        selections = new Vector2[5];

        int firsttouchx = (int)firsttouch.x;
        int firsttouchy = (int)firsttouch.y;

        // A cast truncates toward zero, so a negative value is stepped down one; -1.3 casts to -1
        // and becomes -2.
        if (firsttouch.x < 0)
        {
            firsttouchx--;
        }

        if (firsttouch.y < 0)
        {
            firsttouchy--;
        }

        selections[2] = new Vector2(firsttouchx + 1, firsttouchy + 1);
        selections[1] = new Vector2(firsttouchx, firsttouchy + 1);
        selections[3] = new Vector2(firsttouchx, firsttouchy);
        selections[4] = new Vector2(firsttouchx + 1, firsttouchy);

        for (int u = 1; u < 5; u++)
        {
            if (selections[u].x == firstselected.x && selections[u].y == firstselected.y)
            {
                firstselecteddot = u;
                smartselectiondot = firstselecteddot;
            }
        }


    }

    public void ItIsClosePack()
    {
        isitclosethepack = true;
    }

    /// <summary>
    /// Starts a drag, or ends the level if the finish screen is showing.
    /// </summary>
    void MouseDown()
    {

        if (!isFinishScreen)
        {




            basmayidurdur = true;


            Vector3 pos = Input.mousePosition;
            // The touch is projected at depth 90 from the camera. MouseMove, MouseUp and Update
            // use the same depth, so all points fall on one world plane.
            pos.z = 90;
            Vector3 initialpos = Camera.main.ScreenToWorldPoint(pos);

            firstTouchPosition = DetermineFirstTouchPosition(initialpos.x, initialpos.y, initialpos.z);
            firstTouchPositionflat = new Vector3(MyRound(initialpos.x), MyRound(initialpos.y), initialpos.z);
            draggingMode = true;
            HintManager.instance.HintButtonNoRayCast();
            // The buttons ignore raycasts while a drag is in progress; MouseUp gives them back.
            GameManager.instance.uiManager.MenuButtonNoRayCast();

            ImpactFeedback type = ImpactFeedback.Light;
            TapticManager.Impact(type);







        }
        else if (isFinishScreen)
        {
           
            // On the finish screen a tap ends the level and switches the controller off, so later
            // touches are ignored until OnController.
            GameManager.instance.levelcontroller.LevelEnded();
       
            OffController();
            ImpactFeedback type = ImpactFeedback.Medium;
            TapticManager.Impact(type);
        }

    }

    private void MakePredictionOfFirstSelectionDot(Vector2 firsttouch, Vector2 offset, Vector2 currentpos)
    {
       



    }




    /// <summary>
    /// Redraws the preview mirror for the current finger position while a drag is active.
    /// </summary>
    void MouseMove()
    {



        if (draggingMode)
        {
       

            Vector3 pos = Input.mousePosition;
            pos.z = 90f;
            Vector3 currentpos = Camera.main.ScreenToWorldPoint(pos);
            currentpos = new Vector3(MyRound(currentpos.x), MyRound(currentpos.y), currentpos.z);

            // The offset is measured from the snapped start and then forced onto a horizontal,
            // vertical or 45-degree line.
            Vector3 distance = currentpos - firstTouchPosition;
            distance = SteepClosest(distance);


            bool isitdiagonal = false;

            // Diagonal is tested after SteepClosest but before rounding, so equal axis lengths
            // from the snap decide the case.
            if (Mathf.Abs(distance.x) == Mathf.Abs(distance.y))
            {
                isitdiagonal = true;
            }



            distance = MyRound(distance);

            // Diagonal previews start from the snapped point, which may be a cell centre. Straight
            // previews start from the per-axis rounded point.
            if (isDrawMirror && isitdiagonal == true)
            {
                MirrorManager.instance.CreateMirror(firstTouchPosition, firstTouchPosition + distance);
            }
            else if (isDrawMirror && isitdiagonal == false)
            {
                MirrorManager.instance.CreateMirror(firstTouchPositionflat, firstTouchPositionflat + distance);
            }


        }







    }



    /// <summary>
    /// Ends the drag, turning any preview into a real board mirror.
    /// </summary>
    void MouseUp()
    {

        if (draggingMode)
        {
        





            Vector3 pos = Input.mousePosition;
            pos.z = 90;
            Vector3 currentpos = Camera.main.ScreenToWorldPoint(pos);
    
            currentpos = new Vector3(MyRound(currentpos.x), MyRound(currentpos.y), currentpos.z);

            Vector3 distance = currentpos - firstTouchPosition;
            distance = SteepClosest(distance);
            distance = MyRound(distance);

            


            #region First Else If
            // Commits only if a preview exists. The endpoints come from MirrorManager's record of
            // the last preview, and the preview is destroyed first.
            if (MirrorManager.instance.IsCreatedMirror())
            {
                MirrorManager.instance.DestroyMirror();
                isDrawMirror = true;
                BoardManager.instance.CreateNewMirror(MirrorManager.instance.lastfirstpos, MirrorManager.instance.lastlastpos, 1);
            }
            #endregion






        }

        // Runs even when no drag was active, so any Ended touch gives raycasts back to the
        // buttons.
        HintManager.instance.HintButtonRayCast();
        GameManager.instance.uiManager.MenuButtonRayCast();
        draggingMode = false;
    }

    void Awake()
    {
    }

    


    /// <summary>
    /// Rounds to the nearest whole number, with exact halves going toward zero: 2.7 becomes 3, 2.5
    /// becomes 2, -2.7 becomes -3, -2.5 becomes -2 and 0 stays 0.
    /// </summary>
    public float MyRound(float value)
    {
        // C# % keeps the sign of the dividend, so negative inputs need the else branch with its
        // mirrored threshold.
        float floatremainder = value % 1;

        if (value > 0)
        {
            if (floatremainder > 0.5f)
            {
                floatremainder = 1f;
            }
            else
            {
                floatremainder = 0f;
            }
            return value - (value % 1) + floatremainder;
        }
        else
        {
            if (floatremainder < -0.5f)
            {
                floatremainder = -1f;
            }
            else
            {
                floatremainder = 0f;
            }
            return value - (value % 1) + floatremainder;
        }
    }

    



    struct NewLocation
    {
        public Vector3 location;
        public Vector3 oldlocation;
        public bool yaymakas;
    }

    /// <summary>
    /// Snaps a point to whichever is nearest of its cell's four corners or its centre. For example,
    /// (3.2, 5.9) has fraction (0.2, 0.9); corner (0,1) is about 0.22 away, so the result is (3,
    /// 6). The point (3.4, 5.6) lies about 0.14 from the centre and gives (3.5, 5.5).
    /// </summary>
    public Vector3 DetermineFirstTouchPosition(float x, float y, float z)
    {
        float i = x - Mathf.Floor(x);
        float h = y - Mathf.Floor(y);

        Vector2 midpoint = new Vector2(i, h);
        Vector2 midpoint1 = new Vector2(0f, 0f);
        Vector2 midpoint2 = new Vector2(1f, 0f);
        Vector2 midpoint3 = new Vector2(1f, 1f);
        Vector2 midpoint4 = new Vector2(0f, 1f);
        Vector2 midpoint5 = new Vector2(0.5f, 0.5f);
        float s = Vector2.Distance(midpoint1, midpoint);
        float t = Vector2.Distance(midpoint2, midpoint);
        float u = Vector2.Distance(midpoint3, midpoint);
        float v = Vector2.Distance(midpoint4, midpoint);
        float w = Vector2.Distance(midpoint5, midpoint);

        Dictionary<Vector2, float> dictionary = new Dictionary<Vector2, float>()
        {
             { midpoint1, s },
            { midpoint2, t },
            { midpoint3, u },
            { midpoint4, v },
            { midpoint5, w },
        };

        // Sorting by distance and taking the first entry picks the closest candidate.
        var z1 = dictionary.OrderBy(k => k.Value).FirstOrDefault();
        Vector2 finaloutput = z1.Key;

        return new Vector3(x - i + finaloutput.x, y - h + finaloutput.y, z);
    }

    public Vector3 MyRound(Vector3 value)
    {
        return new Vector3(MyRound(value.x), MyRound(value.y), MyRound(value.z));
    }

    /// <summary>
    /// Snaps an offset to one of eight directions, leaving z unchanged. The shorter axis becomes a
    /// copy of the longer one, keeping its own sign, if it is more than half the longer one;
    /// otherwise it becomes 0. So (4,3) becomes (4,4), (4,1) becomes (4,0) and (-1,-3) becomes
    /// (0,-3).
    /// </summary>
    public Vector3 SteepClosest(Vector3 value)
    {
        int divx = 1;
        int divy = 1;

        if (value.x < 0)
        {
            divx = -1;

        }
        if (value.y < 0)
        {
            divy = -1;
        }

        if (Mathf.Abs(value.x) == Mathf.Abs(value.y))
        {
            value = new Vector3(value.x, value.y, value.z);
        }
        else if (Mathf.Abs(value.x) > Mathf.Abs(value.y))
        {
            float yvalue;
            if (Mathf.Abs(value.x) / 2 < Mathf.Abs(value.y))
            {
                yvalue = Mathf.Abs(value.x) * divy;
            }

            else
            {
                yvalue = 0;
            }
            value = new Vector3(value.x, yvalue, value.z);
        }
        else
        {
            float xvalue;
            if (Mathf.Abs(value.y) / 2 < Mathf.Abs(value.x))
            {
                xvalue = Mathf.Abs(value.y) * divx;
            }
            else
            {
                xvalue = 0;
            }

            value = new Vector3(xvalue, value.y, value.z);
        }

        return value;
    }

    #region EXTRASCRIPTS






    public void UpdateLevel()
    {











    }



    #endregion
    // Update is called once per frame
    void Update()
    {
        // Touch handling runs only while OnController has switched the controller on. The
        // close-pack check below runs either way.
        if (isControllerOn)
        {
            RunController();
        }

        if (isitclosethepack)
        {
            // The first press after ItIsClosePack sends its world position to ClosePack, then the
            // flag is cleared so only one press is used.
            if (Input.GetMouseButtonDown(0))
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                Vector3 pos = Input.mousePosition;
                pos.z = 90;
                Vector3 initialpos = Camera.main.ScreenToWorldPoint(pos);

         
                GameManager.instance.packManager.lineManager.ClosePack(initialpos);
                isitclosethepack = false;

            }
        }
    }


    /// <summary>
    /// Returns true when any EventSystem raycaster reports a hit at the mouse position.
    /// </summary>
    private bool IsPointerOverUIObject()
    {
        // the ray cast appears to require only eventData.position.
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    /// <summary>
    /// Touches over UI are dropped by both checks. Every active touch is sent on, so several
    /// fingers share the same drag state.
    /// </summary>
    void RunController()
    {

        if (!EventSystem.current.IsPointerOverGameObject())
        {
          

            if (!IsPointerOverUIObject())
            {


                foreach (var touch in Input.touches)
                {

                    switch (touch.phase)
                    {
                        case TouchPhase.Began:
                            if (permission)
                            {
                                MouseDown();
                            }
                            break;

                        case TouchPhase.Moved:
                            if (permission)
                            {
                                if (basmayidurdur && !dontRunMouseMove)
                                {
                                    MouseMove();
                                }
                            }
                            break;

                        case TouchPhase.Ended:
                            if (permission)
                            {
                                MouseUp();
                            }
                            break;
                    }
                }


            }
        }
    }
}
