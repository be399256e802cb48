/*
 * Persistent singleton that drives a daily wheel of fortune. Awake finds the wheel, the reward
 * screen and both buttons by fixed child positions, and wires Spin and Close. It then asks
 * DataManager whether 24 hours have passed; if so it grants a spin and opens the screen. A spin
 * starts only when DataManager allows one, and both buttons stay hidden while it runs.
 * OpenAwardScreen brings back Close, and Claim either returns to the wheel or closes it. The file
 * also declares serializable structs for cross-promotion JSON.
 */
using UnityEngine;
using UnityEngine.UI;



public class WheelOfFortuneManager : MonoBehaviour
{
    public static WheelOfFortuneManager instance = null;

    WheelOfFortune wheelOfFortune;
    RewardScreen rewardScreen;

    GameObject spinScreen;

    Button spinButton;
    Button closeButton;

    private void Awake()
    {
        // The first instance keeps itself. A later one destroys its GameObject and returns before
        // wiring anything, so the buttons get listeners only once.
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {

            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);

        // Relies on hierarchy order: child 0 is the spin screen, with the wheel at 0/0/0, Close at
        // 0/0/2 and Spin at 0/1; child 1 holds the RewardScreen. Reordering children breaks these
        // lookups.
        spinScreen = transform.GetChild(0).gameObject;
        wheelOfFortune = transform.GetChild(0).transform.GetChild(0).transform.GetChild(0).gameObject.GetComponent<WheelOfFortune>();
        rewardScreen = transform.GetChild(1).gameObject.GetComponent<RewardScreen>();

        spinButton = transform.GetChild(0).transform.GetChild(1).gameObject.GetComponent<Button>();
        closeButton = transform.GetChild(0).transform.GetChild(0).transform.GetChild(2).gameObject.GetComponent<Button>();

        spinButton.onClick.AddListener(() => {
            StartToSpin(); });

        closeButton.onClick.AddListener(() => {
            CloseSpinScreen();
        });


        // Runs after the buttons are found, because OpenSpinScreen uses spinButton.
        ControlTime();
    }

    public void AddToDataBase(int currentRewardId)
    {


        // Ids 0 and any unknown value grant nothing. Id 2 is the only one that gives two rewards:
        // 50 hints plus closed ads.
        switch (currentRewardId)
        {
            case 0:
                break;
            case 1:
                DataManager.instance.AddHint(5);
                break;
            case 2:
                DataManager.instance.AddHint(50);
                DataManager.instance.CloseAds();
                break;
            case 3:
                DataManager.instance.AddHint(1);
                break;
            case 4:
                DataManager.instance.AddSpin(1);
                break;
            case 5:
                DataManager.instance.AddHint(10);
                break;
            case 6:
                DataManager.instance.CloseAds24H();
                break;
            case 7:
                DataManager.instance.AddSpin(3);
                break;
            default:
                break;

        }
    }

    public void Claim()
    {
        // The screen closes only when no spins remain, so a player with spins left stays on the
        // wheel with the Spin button shown again.
        if (DataManager.instance.isThereSpin() == false)
            CloseSpinScreen();
        else
            showSpinButton();

        rewardScreen.gameObject.SetActive(false);
    }

    void Start()
    {

    }

    public void ControlTime()
    {
        bool crossed24 = DataManager.instance.ControlTime();

        if (crossed24)
        {
            DataManager.instance.AddSpin(1);
            // Called only when a spin is granted, so the last-login time changes only then.
            DataManager.instance.ChangeLastLogin();
            OpenSpinScreen();
        }
    }

    public void CloseSpinScreen()
    {
        spinScreen.SetActive(false);
    }

    public void showSpinButton() {
        spinButton.gameObject.SetActive(true);
    }

    public void OpenSpinScreen()
    {
        // Also shows the Spin button, which an earlier spin left hidden.
        spinButton.gameObject.SetActive(true);
        spinScreen.SetActive(true);
    }


    public void StartToSpin()
    {
        bool hasspin = DataManager.instance.canWeUseSpin();
        if (hasspin)
        {

            // Hiding both buttons prevents a second spin or a close while the wheel turns.
            spinButton.gameObject.SetActive(false);
            closeButton.gameObject.SetActive(false);
            wheelOfFortune.Spin();
        }
    }

    public void OpenAwardScreen(int awardid)
    {
        rewardScreen.gameObject.SetActive(true);
        rewardScreen.ShowRewardScreen(awardid);
        // Close comes back here because StartToSpin hid it.
        closeButton.gameObject.SetActive(true);
    }


    void Update()
    {

    }
}


/// <summary>
/// Serializable so that JsonUtility can fill the nested arrays. Each PriorityMatrix pairs a bundle
/// id with its own list of bundle ids and priorities.
/// </summary>
[System.Serializable]
public struct CrossPromoDataGlobal
{
    public CrossPromoContent[] crossPromoContent;
    public PriorityMatrix[] priorityMatrix;

    [System.Serializable]
    public struct CrossPromoContent
    {
        public string bundleID;
        public string bundleData;
    }

    [System.Serializable]
    public struct PriorityList
    {
        public string bundleID;
        public int priority;
    }

    [System.Serializable]
    public struct PriorityMatrix
    {
        public string bundleID;
        public PriorityList[] priorityList;
    }
}

/// <summary>
/// Per-bundle image fields and a list of bundle-to-URL pairs, also filled through JsonUtility.
/// </summary>
[System.Serializable]
public struct CrossPromoData
{
    public string image_large;
    public string image_small;
    public string image_icon;
    public URL[] urls;

    [System.Serializable]
    public struct URL
    {
        public string bundleID;
        public string url;
    }
}
