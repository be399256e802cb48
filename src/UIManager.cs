/*
 * Runs the game's UI canvas as one instance that survives scene loads, switching sprites, texts
 * and child objects when game, sound, login and level code call it. Most elements are found by
 * index under transform child 1, and each one is shown or hidden through its CleanAndDeactive
 * component, whose first and last colors are set once in Start. MenuButtonClicked drives the
 * Animator's Open and Close bools, with ActiveObjs showing the menu children and CleanObjs hiding
 * them and then settling the level through LevelChoosenBar. LevelStarted and LevelEnded share a
 * start time and a flag that the sonraKapa coroutine reads to decide whether to clear the in-game
 * level text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIManager : MonoBehaviour
{
    [SerializeField] GameObject crossPromo, hintShop, noAdsShop;
    /// <summary>
    /// Set by the first Awake; other scripts reach the canvas through it.
    /// </summary>
    public static UIManager instance;
    /// <summary>
    /// Flipped only by MenuButtonClicked and RefreshCurrentLevel, and chooses between opening and
    /// closing the menu.
    /// </summary>
    bool ismenuactive = false;
    [SerializeField] GameObject hintbutton;
    [SerializeField] Sprite[] speakerimages;
    [SerializeField] Sprite[] gplayimages;
    [SerializeField] Text ingamelvltext,menulvltext;
    bool isfinishscreen = false;
    public LevelChoosenBar levelChoosenBar;
    [SerializeField] GameObject menubutton;
    Animator anim;
    public GameObject maxy,miny;
    public Button loginButton,leaderBoardButton,wheelOfFortuneButton;
    /// <summary>
    /// Time.time of the latest LevelStarted call. sonraKapa reads it every frame, so a later call
    /// also delays any coroutines still waiting.
    /// </summary>
    private float inGameTextStartTime;
    /// <summary>
    /// Set by LevelEnded so that a waiting sonraKapa leaves the level text showing.
    /// </summary>
    private bool isInLevelEnded;

    private void Awake() {
       // The first instance is kept. A later duplicate destroys itself and returns before it can
       // add a second LevelChoosenBar.
       if(instance == null){
          instance = this;
       }else if (instance != this){
          Destroy(gameObject);
          return;
       }
       DontDestroyOnLoad(gameObject);
       // LevelChoosenBar is added at runtime rather than assigned in the inspector, so it exists
       // only on the surviving instance.
       levelChoosenBar = gameObject.AddComponent<LevelChoosenBar>();
       anim = GetComponent<Animator>();
      
    }

    public void IsLogged() {
        // An authenticated session uses gplayimages[0] and any other state uses gplayimages[1].
        // Both arrays need at least two sprites.
        if(PlayGamesManager.Instance.IsItAuthenticated()){
            LogIn();
        }else {
            LogOut();
        }
    }

    public void LogIn() {
        // Child 6 of child 1 also gets colors in DetermineColors and is shown with the other menu
        // children.
        transform.GetChild(1).transform.GetChild(6).gameObject.GetComponent<Image>().sprite = gplayimages[0];
    }

    public void LogOut() {
        transform.GetChild(1).transform.GetChild(6).gameObject.GetComponent<Image>().sprite = gplayimages[1];
    }

    public void MenuButtonRayCast() {
        menubutton.GetComponent<Image>().raycastTarget = true;
    }

    public void MenuButtonNoRayCast() {
        menubutton.GetComponent<Image>().raycastTarget = false;
    }

    public void LevelStarted() {
        inGameTextStartTime = Time.time;
        ingamelvltext.gameObject.SetActive(true);
        ingamelvltext.gameObject.GetComponent<CleanAndDeactive>().ShowImage();
        isInLevelEnded = false;
        menubutton.SetActive(true);
        // The coroutine clears the text about three seconds after the latest start, unless a level
        // end arrives first.
        StartCoroutine(sonraKapa());
    }


    public void LevelEnded() {
        ingamelvltext.gameObject.SetActive(true);
        ingamelvltext.gameObject.GetComponent<CleanAndDeactive>().ShowImage();
        menubutton.SetActive(false);
        isInLevelEnded = true;
    }

    IEnumerator sonraKapa(){
        // Polls once per frame against the shared start time. For example, a start at 10s followed
        // by another at 12s keeps the loop running until 15s.
        while(Time.time - inGameTextStartTime < 3f){
            yield return null;
        }

        if(!isInLevelEnded){
            ingamelvltext.gameObject.GetComponent<CleanAndDeactive>().CleanImage();
        }
    }

    public void OpenHintShop() {
        hintShop.gameObject.SetActive(true);
    }

    public void OpenNoAdsShop() {
        noAdsShop.gameObject.SetActive(true);
        // withForce is called after the shop object is activated; the only difference from
        // OpenNoAdsWithForce is the flag passed.
        noAdsShop.gameObject.GetComponent<NoAds>().withForce(false);
    }

    public void OpenNoAdsWithForce() {
        noAdsShop.gameObject.SetActive(true);
        noAdsShop.gameObject.GetComponent<NoAds>().withForce(true);
    }

    public void PackOn() {
        menubutton.SetActive(false);
        ingamelvltext.gameObject.SetActive(false);
    }

    public void PackOff() {
        menubutton.SetActive(true);
        // The text is refreshed from the level controller before LevelStarted shows it again and
        // restarts the three-second timer.
        ChangeInGameLevelText(GameManager.instance.levelcontroller.GetCurrentLevel());
        ingamelvltext.gameObject.SetActive(true);
        LevelStarted();
    }

    /// <summary>
    /// Children 1, 9 and 10 of child 1 are switched exactly the other way round in StartedNewLevel,
    /// so the two calls are meant to alternate.
    /// </summary>
    public void FinishLevel() {
        transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(false);
        transform.GetChild(1).transform.GetChild(9).gameObject.SetActive(true);
        transform.GetChild(1).transform.GetChild(10).gameObject.SetActive(true);
        transform.GetChild(1).transform.GetChild(9).GetComponent<CleanAndDeactive>().ShowImage();
        hintbutton.GetComponent<CleanAndDeactive>().CleanImage();
        isfinishscreen = true;
    }

    public void StartedNewLevel() {
        transform.GetChild(1).transform.GetChild(1).gameObject.SetActive(true);
        transform.GetChild(1).transform.GetChild(9).GetComponent<CleanAndDeactive>().CleanImage();
        transform.GetChild(1).transform.GetChild(10).gameObject.SetActive(false);
        // The hint button is activated before ShowImage runs on its component.
        hintbutton.SetActive(true);
        hintbutton.GetComponent<CleanAndDeactive>().ShowImage();
        isfinishscreen = false;
    }


    void Start()
    {
        // Start registers this canvas with GameManager, so GameManager.instance must already
        // exist. DetermineColors must run before any show or clean call depends on the colors.
        GameManager.instance.uiManager = this;
        DetermineColors();
        PlayGamesManager.Instance.setButtons();
    }

    public void ChangeInGameLevelText(int level) {
        // Level 12 becomes "#12". The menu text in ChangeMenuLevelText is "12", without the
        // prefix.
        ingamelvltext.text = "#"+level.ToString();
    }

    public void ChangeMenuLevelText(int level) {
        menulvltext.text = String.Empty + level.ToString();
    }

    public void SpeakerButtonClicked() {
      // A true result from the sound manager selects speakerimages[0] for child 2 and a false
      // result selects speakerimages[1].
      bool isthereammount =  GameManager.instance.soundManager.MuteButtonClicked();

      if(isthereammount){
          transform.GetChild(1).transform.GetChild(2).gameObject.GetComponent<Image>().sprite = speakerimages[0];
      }else{
          transform.GetChild(1).transform.GetChild(2).gameObject.GetComponent<Image>().sprite = speakerimages[1];
      }
    }

    public void MenuButtonClicked() {

        // Clicks are ignored while either flag on child 7's CleanAndDeactive is set, so the menu
        // state and the Animator bools only change when both flags are clear.
        bool a = transform.GetChild(1).transform.GetChild(7).gameObject.GetComponent<CleanAndDeactive>().issettedshow;
        bool b = transform.GetChild(1).transform.GetChild(7).gameObject.GetComponent<CleanAndDeactive>().issettedclean;
        
        if(!a && !b) {
            if(!ismenuactive){
                // Open and Close are always set as opposites so the Animator never sees both true.
                anim.SetBool("Open",true);
                anim.SetBool("Close",false);
                ActiveObjs();
                ismenuactive = true;
            }else{
                anim.SetBool("Close",true);
                anim.SetBool("Open",false);
                CleanObjs(false);
                ismenuactive = false;
            }
        }
    }

    public void RefreshCurrentLevel() {
        // The current level is reopened first. CleanObjs(true) then calls
        // LevelChoosenBar.RefreshLevel instead of OpenChoosenLevel.
        GameManager.instance.levelcontroller.OpenChoosenLevel(GameManager.instance.levelcontroller.GetCurrentLevel());
                anim.SetBool("Close",true);
                anim.SetBool("Open",false);
                CleanObjs(true);
                ismenuactive = false;
    }


    private void ActiveObjs() {
        // Hides the hint button and level text while the menu is open, then shows children 2 to 8
        // of child 1, seven in all.
        hintbutton.GetComponent<CleanAndDeactive>().CleanImage();
        ingamelvltext.GetComponent<CleanAndDeactive>().CleanImage();
        transform.GetChild(0).gameObject.SetActive(true);
        for(int i = 2; i < 9; i++ ) {
            transform.GetChild(1).transform.GetChild(i).gameObject.SetActive(true);
            transform.GetChild(1).transform.GetChild(i).gameObject.GetComponent<CleanAndDeactive>().ShowImage();
        }

        // The wheel button appears only when DataManager reports a spin is available. CleanObjs
        // cleans it in every case.
        if(DataManager.instance.isThereSpin()){
            wheelOfFortuneButton.gameObject.SetActive(true);
            wheelOfFortuneButton.gameObject.GetComponent<CleanAndDeactive>().ShowImage();
        }
        

        // The first child of child 8 shows the bare current level number.
        transform.GetChild(1).transform.GetChild(8).gameObject.transform.GetChild(0).GetComponent<Text>().text = GameManager.instance.levelcontroller.GetCurrentLevel().ToString();
        Camera.main.GetComponent<CameraScript> ().FarCamera ();
    }

    public void CrossPromoLoaded() {
    }

    private void CleanObjs(bool forrefresh) {
        // The hint button stays active but is shown only when no hint was clicked and the level is
        // in neither tutorial mode. Otherwise its Image color is set to clear, which makes it
        // invisible but leaves it active.
        int probClickedLevel = GameManager.instance.levelcontroller.GetCurrentLevel();
        hintbutton.SetActive(true);
        if (!HintManager.instance.getclickedhint() && !TutorialManager.instance.isItCoreTutorialMode(probClickedLevel) && !TutorialManager.instance.isItTutorialMode(probClickedLevel)) {
            hintbutton.GetComponent<CleanAndDeactive>().ShowImage();
        }else{
            hintbutton.GetComponent<Image>().color = Color.clear;
        }
        transform.GetChild(0).gameObject.SetActive(false);

        for(int i = 2; i < 9; i++ ) {
            transform.GetChild(1).transform.GetChild(i).gameObject.GetComponent<CleanAndDeactive>().CleanImage();
        }


        wheelOfFortuneButton.gameObject.GetComponent<CleanAndDeactive>().CleanImage();


        Camera.main.GetComponent<CameraScript> ().CloseCamera ();
        // A refresh always counts as a chosen level. Otherwise OpenChoosenLevel reports whether a
        // level was picked.
        bool isChoose = false;
        if(forrefresh) {
            levelChoosenBar.RefreshLevel();
            isChoose = true;
        }else {
            isChoose = levelChoosenBar.OpenChoosenLevel();
        }
        if(isChoose) {
            // The level is read again so the hint check uses the level that is current after the
            // choice, not the one read on entry.
            probClickedLevel = GameManager.instance.levelcontroller.GetCurrentLevel();
            hintbutton.SetActive(true);
            if (!HintManager.instance.getclickedhint() && !TutorialManager.instance.isItCoreTutorialMode(probClickedLevel) && !TutorialManager.instance.isItTutorialMode(probClickedLevel)) {
                hintbutton.GetComponent<CleanAndDeactive>().ShowImage();
            }else{
                hintbutton.GetComponent<Image>().color = Color.clear;
            }
           
        }
    }

    public void RefreshInGameLevelText(int level) {
        // Writes the same label that ActiveObjs fills, without the "#" prefix used by
        // ChangeInGameLevelText.
        transform.GetChild(1).transform.GetChild(8).gameObject.transform.GetChild(0).GetComponent<Text>().text = (level).ToString();
    }

    public void RefreshMenuLevelText(int level) {
        ChangeMenuLevelText(level);
    }

    void DetermineColors() {

        Color color;

        // Each parse sets the first (shown) color for one group of children. The "#FFFFFF00" block
        // gives children 2 to 7 a white last color with zero alpha.
        if(ColorUtility.TryParseHtmlString("#FFFFFFFF",out color))
        {
            transform.GetChild(1).transform.GetChild(2).gameObject.GetComponent<CleanAndDeactive>().SetFirstColor(color);
            transform.GetChild(1).transform.GetChild(5).gameObject.GetComponent<CleanAndDeactive>().SetFirstColor(color);
        }
        if(ColorUtility.TryParseHtmlString("#FFFFFFFF",out color))
        {
            transform.GetChild(1).transform.GetChild(3).gameObject.GetComponent<CleanAndDeactive>().SetFirstColor(color);
        }
        if(ColorUtility.TryParseHtmlString("#FFFFFFFF",out color))
        {
            transform.GetChild(1).transform.GetChild(4).gameObject.GetComponent<CleanAndDeactive>().SetFirstColor(color);
        }
        if(ColorUtility.TryParseHtmlString("#FFFFFFFF",out color))
        {
            transform.GetChild(1).transform.GetChild(6).gameObject.GetComponent<CleanAndDeactive>().SetFirstColor(color);
        }
        if(ColorUtility.TryParseHtmlString("#FFFFFFFF",out color))
        {
            transform.GetChild(1).transform.GetChild(7).gameObject.GetComponent<CleanAndDeactive>().SetFirstColor(color);
        }
        if(ColorUtility.TryParseHtmlString("#FFFFFF00",out color))
        {
            transform.GetChild(1).transform.GetChild(2).gameObject.GetComponent<CleanAndDeactive>().SetLastColor(color);
            transform.GetChild(1).transform.GetChild(3).gameObject.GetComponent<CleanAndDeactive>().SetLastColor(color);
            transform.GetChild(1).transform.GetChild(4).gameObject.GetComponent<CleanAndDeactive>().SetLastColor(color);
            transform.GetChild(1).transform.GetChild(5).gameObject.GetComponent<CleanAndDeactive>().SetLastColor(color);
            transform.GetChild(1).transform.GetChild(6).gameObject.GetComponent<CleanAndDeactive>().SetLastColor(color);
            transform.GetChild(1).transform.GetChild(7).gameObject.GetComponent<CleanAndDeactive>().SetLastColor(color);
        }
        if(ColorUtility.TryParseHtmlString("#FFFFFFFF",out color))
        {
        }

        transform.GetChild(1).transform.GetChild(8).gameObject.GetComponent<CleanAndDeactive>().SetLastColor(Color.clear);
        hintbutton.GetComponent<CleanAndDeactive>().SetLastColor(Color.clear);
        // The hint button is shown at 70 percent opacity and cleaned to fully transparent.
        hintbutton.GetComponent<CleanAndDeactive>().SetFirstColor(new Color(1 ,1, 1, 0.7f));
        if(ColorUtility.TryParseHtmlString("#FFFFFF2D",out color))
        {
            // Child 8 gets Color.white, not the parsed value.
            transform.GetChild(1).transform.GetChild(8).gameObject.GetComponent<CleanAndDeactive>().SetFirstColor(Color.white);
        }                                                  
        if(ColorUtility.TryParseHtmlString("#FFFFFF67",out color))
        {
        }
        if(ColorUtility.TryParseHtmlString("#FEFEFEC5",out color))
        {
            transform.GetChild(1).transform.GetChild(9).gameObject.GetComponent<CleanAndDeactive>().SetFirstColor(color);
        }
        transform.GetChild(1).transform.GetChild(9).gameObject.GetComponent<CleanAndDeactive>().SetLastColor(Color.clear);
        // The wheel button is shown at 80 percent opacity and cleaned to fully transparent,
        // matching the check in ActiveObjs.
        wheelOfFortuneButton.gameObject.GetComponent<CleanAndDeactive>().SetFirstColor(new Color(1 , 1, 1, 0.8f));
        wheelOfFortuneButton.gameObject.GetComponent<CleanAndDeactive>().SetLastColor(Color.clear);
    }

    void Update() {

    }


    public void OpenWheelOfFortune(){
        // Without an available spin the call does nothing, which matches the button being hidden
        // in ActiveObjs.
        if(DataManager.instance.isThereSpin()){
            WheelOfFortuneManager.instance.OpenSpinScreen();
        }
    }
}
