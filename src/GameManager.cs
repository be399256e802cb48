/*
 * Holds references to the game's controllers as a persistent singleton reached through
 * GameManager.instance. It starts the game on its first Update, either in board-creation mode or
 * through the level controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{

    // tools 
    #region

    public FontController fontController;

    public PackManager packManager;

    public static GameManager instance = null;              
    
    public GameObject maincanvas;

    public BoardManager boardManager;

    public SoundManager soundManager;

    public Controller controller;

    public ColorHandler colorHandler;

    public InGameCamera inGameCamera;

    public Purchaser purchaser;

    public UIManager uiManager;

    public bool isitcreatermode = false;

    private float starttime;

    private bool isitstarted = false;

    public LevelController levelcontroller;

    public NoAds noAds;

    public HintShop hintShop;

    public RateWindow rateWindow;

    #endregion
    [SerializeField] private bool start;

    private void Awake()
    {
        // The first instance becomes the shared one; a later copy destroys its own GameObject, so
        // the original survives scene loads.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }

        DontDestroyOnLoad(gameObject);

        starttime = Time.time;
    }

    void Start()
    {
        // These are added at runtime, so they replace any references set in the inspector;
        // StartGame relies on levelcontroller existing.
        levelcontroller = gameObject.AddComponent<LevelController>();
        inGameCamera = gameObject.AddComponent<InGameCamera>();
    }

    // Hints
    #region

    public void HintUsed()
    {
        

    }

    #endregion

    void StartGame()
    { 
        if (isitcreatermode)
        {
            boardManager.StartBoard(true);
            controller.OnController();
        }
        else
        {
            levelcontroller.FirstGameOpen(); 
        }

    }

    // Update is called once per frame
    void Update()
    {
        if(start)
        {
            start = false;
            StartGame();

        }
        // Runs StartGame once on the first frame, which comes after Start has created
        // levelcontroller; the serialized start flag can trigger it again.
        if(isitstarted==false)
        {
            StartGame();
            isitstarted = true;
        }
        
    }
}
