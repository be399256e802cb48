using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene singleton that says which levels are tutorials and shows their text. Levels 1 to 3 are
/// the core tutorial (fixed guides for 1 and 2, a found one for 3); levels 4 and 19 show a found
/// guide after every line and keep the hint button hidden.
/// </summary>
public class TutorialManager : MonoBehaviour
{
    public static TutorialManager instance;

    // The text object the tutorial texts are written into; it is shown only on a text level.
    [SerializeField] private Text tutorialtext;

    private static readonly int[] textlevels = { 1, 4, 19 };
    private static readonly string[] texts = {
        "Swipe along the guide to draw a mirror line. The shape is reflected onto its outline.",
        "Reflect the shapes onto every outline of the same shape. Copies that miss fade away.",
        "One shape can be reflected onto several outlines: draw a line for each of them." };

    private void Awake()
    {
        instance = this;
    }

    public bool isItCoreTutorialMode(int level)
    {
        return level >= 1 && level <= 3;
    }

    public bool isItTutorialMode(int level)
    {
        return level == 4 || level == 19;
    }

    /// <summary>
    /// Called once the level's pieces are loaded: a tutorial level shows its first guide.
    /// </summary>
    public void StartTutorialMode(int level)
    {
        if (isItCoreTutorialMode(level) || isItTutorialMode(level))
        {
            HintManager.instance.NextStep(level, false);
        }
    }

    /// <summary>
    /// Shows the text of the current level, or hides the text object on a level without one.
    /// </summary>
    public void ShowText()
    {
        int index = System.Array.IndexOf(textlevels, GameManager.instance.levelcontroller.GetCurrentLevel());
        if (index >= 0)
        {
            tutorialtext.text = texts[index];
        }
        tutorialtext.gameObject.SetActive(index >= 0);
    }

    public void PackOn()
    {
        tutorialtext.gameObject.SetActive(false);
    }

    public void PackOff()
    {
        ShowText();
    }
}
