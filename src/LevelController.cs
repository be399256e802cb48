/*
 * Drives the level lifecycle: loading a level, ending it, and choosing whether a pack opens before
 * the next one. A finished level goes through WaitForTheNextLevel, then LevelEnded after 1.4
 * seconds, then either WaitAndOpenPack or NextLevel. NextLevel and OpenChoosenLevel both go
 * through StartLoadLevel, which reaches LaterStartLoadLevel either immediately or after a delay.
 * currentlevel and elapsedTime are the state shared across these steps, and Awake registers the
 * controller with GameManager.
 */
using System.Collections;
using UnityEngine.UI;
using UnityEngine;
using System.Xml.Serialization;

public class LevelController : MonoBehaviour {
	/// <summary>
	/// Time.time recorded when a level load starts; LevelEnded subtracts it for the logged
	/// duration, so before any StartLoadLevel the duration counts from startup.
	/// </summary>
	float elapsedTime= 0;
    /// <summary>
    /// NextLevel increments this, and OpenChoosenLevel and StartLoadLevel overwrite it; it is the
    /// value saved, logged and checked for packs.
    /// </summary>
    private int currentlevel = 1;
    private void Awake()
    {
        GameManager.instance.levelcontroller = this;
    }
    // Use this for initialization
    void Start () {
      
	}

    void LevelFinish()
    {
    }
	
	// Update is called once per frame
	void Update () {
		
	}

    /// <summary>
    /// True only when level is one past the saved maximum, e.g. max 7 gives true for level 8 and
    /// false for 7 or 9.
    /// </summary>
    public bool isItFirstEntrenceTotheGlaxy(int level)
    {
        if(DataManager.instance.getMaxLevel()+1 == level)
        {
            return true;
        }
        return false;

    }

    /// <summary>
    /// Returns false once saved maximum plus one reaches level plus ten: with max 14, levels up to
    /// 5 give false and 6 or higher give true.
    /// </summary>
    public bool isMaxLevelInThisGalaxy(int level)
    {

        if (DataManager.instance.getMaxLevel()+1 >= level + 10)
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Saves and disables input immediately, then runs LevelEnded and a medium haptic pulse after
    /// 1.4 seconds.
    /// </summary>
    public void WaitForTheNextLevel()
    {
        GameManager.instance.uiManager.LevelEnded();
        DataManager.instance.SaveLevel(currentlevel);
        GameManager.instance.controller.OffController();
        StartCoroutine(WaitAndFinishScreen(1.4f));
    }

    IEnumerator WaitAndFinishScreen(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        GameManager.instance.levelcontroller.LevelEnded();
        ImpactFeedback feedback = ImpactFeedback.Medium;
        TapticManager.Impact(feedback);
    }
    public void FirstGameOpen() {

        ResultSprite.RestartLevel();
        FinishLevel(false);
        GameManager.instance.packManager.OpenPack(this.currentlevel, new Vector3(0f, 0f, 0f), true);
        BoardManager.instance.StartBoard(false);
        BoardManager.instance.PackOn();
        UIManager.instance.PackOn();
        HintManager.instance.PackOn();
        TutorialManager.instance.PackOn();
    }
    /// <summary>
    /// Depending on the pack manager's answer for the current level, either opens a pack after 0.5
    /// seconds or moves straight to the next level.
    /// </summary>
    public void LevelEnded() {
        float diff = -1;
        diff= Time.time - elapsedTime;
        FacebookManager.Log("levelended"+currentlevel.ToString(), diff);
        ResultSprite.RestartLevel();
        bool isshouldopenpack = GameManager.instance.packManager.IsShouldOpenPack(this.currentlevel);
        if (isshouldopenpack)
        {
            AppodealManager.instance.HideBanner();
            GameManager.instance.inGameCamera.TurnNormal();
            StartCoroutine(WaitAndOpenPack(0.5f));
        }
        else
        {
            NextLevel(false) ;
            GameManager.instance.controller.FinishScreenOff();
        }
    }
    /// <summary>
    /// All load flags are false here, so the board loads after the 2.5-second delay.
    /// </summary>
    public void OpenChoosenLevel(int level) {
        GameManager.instance.controller.OffController();
            MyPrint.myPrint("Yeni bolum acılıcak direkt");
            ResultSprite.RestartLevel();
            this.currentlevel = level;
            GameManager.instance.controller.FinishScreenOff();
        HintManager.instance.FinishedLevel();
        StartLoadLevel(this.currentlevel, false,false,false);
        
    }
	/// <summary>
	/// Increments before loading, so a call on level 9 loads level 10.
	/// </summary>
	public void NextLevel(bool isitstartfrompack) {
            this.currentlevel ++;
        StartLoadLevel(this.currentlevel,isitstartfrompack,false,false);
    }
    public void FinishLevel(bool isshouldopenpack)
    {
        BoardManager.instance.RefreshImages(isshouldopenpack);
    }
    public int GetCurrentLevel()
    {
        return currentlevel;
    }
    IEnumerator WaitAndOpenPack(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);

        BoardManager.instance.MaskImages();
        GameManager.instance.packManager.packCanvas.MaskActive();
        FinishLevel(true);
        GameManager.instance.packManager.OpenPack(this.currentlevel, new Vector3(0f, 0f, 0f), false);
        BoardManager.instance.PackOn();
        // Level 200 also gets its own finish screen after the pack opens.
        if(this.currentlevel ==200)
        {
            GameManager.instance.packManager.FinishScreen200();
        }
    }
    /// <summary>
    /// If directopen is set, the level loads at once. Otherwise isitfirstlevel picks a 0.2-second
    /// delay and anything else waits 2.5 seconds, so directopen wins if both flags are set. Coming
    /// from a pack first clears the finish screen and pack images.
    /// </summary>
    public void StartLoadLevel(int level,bool isitstartfrompack,bool isitfirstlevel,bool directopen)
    {
        FacebookManager.Log("levelstarted" + level.ToString(), 0);
        elapsedTime = Time.time;
        if (isitstartfrompack)
        {
            GameManager.instance.controller.FinishScreenOff();
            BoardManager.instance.PackOffSoCleanImages();
            ResultSprite.RestartLevel();
        }
        this.currentlevel = level;
        FinishLevel(false);
        if(directopen)
        {
            LaterStartLoadLevel(level, isitstartfrompack);
        }
       else if (isitfirstlevel)
        {
            StartCoroutine(WaitAndStart(0.2f, level, isitstartfrompack));
        }
        else
        {
            StartCoroutine(WaitAndStart(2.5f, level, isitstartfrompack));
        }
        
    }
    IEnumerator WaitAndStart(float waitTime, int level, bool isitstartfrompack)
    {
        yield return new WaitForSeconds(waitTime);
        LaterStartLoadLevel(level, isitstartfrompack);
    }
    /// <summary>
    /// Loads board and level objects. Coming from a pack, the images stay masked; otherwise they
    /// are unmasked and hints, tutorial text and level UI start. Input is re-enabled either way.
    /// </summary>
    public void LaterStartLoadLevel(int level, bool isitstartfrompack)
    {
        AppodealManager.instance.ShowBannerBottom();
        BoardManager.instance.LevelStart();
        BoardManager.instance.RefreshSprites(level);
        LevelCreater.instance.LoadLevel(level);
        BoardManager.instance.ForAllLoadedObjMarkAsFoundedObj();
        if (isitstartfrompack)
        {
            BoardManager.instance.MaskImages();
            HintManager.instance.MaskImages();
        }
        else
        {
            TutorialManager.instance.ShowText();
            BoardManager.instance.UnMaskImages();
            HintManager.instance.UnMaskImages();
            HintManager.instance.StartedLevel();
            BoardManager.instance.CloserCamera();
            GameManager.instance.uiManager.LevelStarted();
            UIManager.instance.ChangeInGameLevelText(currentlevel);
        }
        
        GameManager.instance.controller.OnController();

        // The rate window appears on levels above 4 except those ending in 1, e.g. on 12 but not
        // on 11 or 4.
        if(currentlevel>4 && (currentlevel %10 !=1))
        {
            GameManager.instance.rateWindow.ShowWindowWithForce();
            GameManager.instance.rateWindow.ShowWindow(GetCurrentLevel());
        }
    }
}
