using UnityEngine;

/// <summary>
/// The menu's level chooser. choosenLevel 0 means nothing is chosen, so the current level counts.
/// </summary>
public class LevelChoosenBar : MonoBehaviour
{
    int choosenLevel;

    public void NextLevelButtonClicked(int step)
    {
        if (choosenLevel == 0) { choosenLevel = GameManager.instance.levelcontroller.GetCurrentLevel(); }
        // The highest level that may be opened is the one after the max level.
        int last = Mathf.Min(DataManager.instance.getMaxLevel() + 1, StaticInfos.totallevelcount);
        choosenLevel = Mathf.Clamp(choosenLevel + step, 1, last);
        GameManager.instance.uiManager.RefreshInGameLevelText(choosenLevel);
    }

    public bool OpenChoosenLevel()
    {
        int level = choosenLevel;
        RefreshLevel();
        if (level == 0 || level == GameManager.instance.levelcontroller.GetCurrentLevel()) { return false; }
        GameManager.instance.levelcontroller.OpenChoosenLevel(level);
        return true;
    }

    public void RefreshLevel()
    {
        choosenLevel = 0;
    }
}
