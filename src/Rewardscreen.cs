/*
 * Shows a reward panel for a reward id. It finds its image, count text and two buttons by fixed
 * child indexes and wires the buttons when they are not yet found. The second button appears only
 * when a rewarded video is loaded. The sprite and count label are then set from the id. The claim
 * button calls WheelOfFortuneManager, and the other button requests a spin rewarded video from
 * AppodealManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RewardScreen : MonoBehaviour
{

    Image rewardImage;
    Text rewardCount;
    Button claimButton;
    Button againButton;
    int currentRewardId;

    public List<Sprite> sprites;



    private void Awake()
    {
        rewardImage = transform.GetChild(0).transform.GetChild(1).GetComponent<Image>();
    }

    /// <summary>
    /// Expects child 0 to hold the image (child 0) and count text (child 1), child 1 the video
    /// button and child 2 the claim button.
    /// </summary>
    private void setComponents()
    {
        rewardImage = transform.GetChild(0).transform.GetChild(0).GetComponent<Image>();
        claimButton = transform.GetChild(2).GetComponent<Button>();
        againButton = transform.GetChild(1).GetComponent<Button>();
        rewardCount = transform.GetChild(0).transform.GetChild(1).GetComponent<Text>();
    }

    void Update()
    {

    }

    /// <summary>
    /// Returns true when the image and both buttons are set, using Unity's object truth test.
    /// </summary>
    bool istherenull()
    {

        if (rewardImage && claimButton && againButton)
        {
            return true;
        }
        else
        {
            return false;
        }
    }

    public void ShowRewardScreen(int awardid)
    {
        // Components and listeners are set up only while a button is still unset, so repeated
        // calls do not stack listeners.
        if (!istherenull())
        {
            setComponents();
            AddListener();
        }
        if (AppodealManager.instance.IsLoadedRewardedVideo())
        {
            againButton.gameObject.SetActive(true);
        }
        else
        {
            againButton.gameObject.SetActive(false);
        }
        // awardid must be a valid index into sprites; ids with no case below keep the previous
        // count text.
        rewardImage.sprite = sprites[awardid];
        currentRewardId = awardid;
        switch (currentRewardId)
        {
            case 0:
                rewardCount.text = string.Empty;
                break;
            case 1:
                rewardCount.text = "x5";
                break;
            case 2:
                rewardCount.text = "x50";
                break;
            case 3:
                rewardCount.text = "x1";
                break;
            case 4:
                rewardCount.text = "x1";
                break;
            case 5:
                rewardCount.text = "x10";
                break;
            case 6:
                rewardCount.text = "24h";
                break;
            case 7:
                rewardCount.text = "x3";
                break;

            default:
                break;
        }


    }

    public void AddListener()
    {
        claimButton.onClick.AddListener(() => { AddCurrentReward(); });
        againButton.onClick.AddListener(() => { ShowRewardedVideo(); });
    }

    public void AddCurrentReward()
    {
        WheelOfFortuneManager.instance.Claim();
    }



    public void ShowRewardedVideo()
    {
        AppodealManager.instance.ShowRewarded(RewardedType.Spin);
    }

}
