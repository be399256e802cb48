/*
 * Shows and hides a rating prompt held in this object's first child and ties it to interstitial
 * ads. ShowWindow reopens the prompt on certain levels, but only after the user chose to be asked
 * later. ShowWindowWithForce opens it early in play and holds the interstitial until the prompt
 * closes; otherwise it shows the ad at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class RateWindow : MonoBehaviour
{
    private bool forceopenads;
    private bool isdelayed;
    // Use this for initialization
    void Start()
    {
        GameManager.instance.rateWindow = this;
    }
    public void ShowWindow(int level)
    {
        if (level < 40)
        {
            // Below 40 this matches levels 10 and 25, and only once CloseWindowWithDelay has set
            // isdelayed.
            if ((((level - 10) % 15) == 0)&&(isdelayed))
            {
                gameObject.transform.GetChild(0).gameObject.SetActive(true);

            }

        }
    }
    public void ShowWindowWithForce()
    {
        // Early players see the prompt instead of an ad, and forceopenads makes either close
        // method show the ad afterwards.
        if ((DataManager.instance.getMaxLevel() < 9) && DataManager.instance.isitfirstopened)
        {
            forceopenads = true;
            gameObject.transform.GetChild(0).gameObject.SetActive(true);
        }
        else
        {
            AppodealManager.instance.ShowInterstitial();
        }
    }
    public void CloseWindow()
    {
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        isdelayed = false;
        if (forceopenads)
        {
            AppodealManager.instance.ShowInterstitial();
        }
        forceopenads = false;
    }
    public void CloseWindowWithDelay()
    {
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
        isdelayed = true;
        if (forceopenads)
        {
            AppodealManager.instance.ShowInterstitial();
        }
        forceopenads = false;
    }
    public void Rate()
    {
        // Clearing isdelayed stops ShowWindow from reopening the prompt.
        isdelayed = false;
        Application.OpenURL("market://details?id=com.example.puzzleapp");
        gameObject.transform.GetChild(0).gameObject.SetActive(false);
    }
    private void Update()
    {

    }
}
