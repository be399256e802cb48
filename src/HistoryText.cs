using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The story text of a group, written out letter by letter on this object's Text.
/// </summary>
public class HistoryText : MonoBehaviour
{
    const float lettersPerSecond = 30f;
    string story = "";
    float starttime;

    public void StartAnimation(string text)
    {
        story = text;
        starttime = Time.time;
        GetComponent<Text>().text = "";
    }

    public void Clean()
    {
        story = "";
        GetComponent<Text>().text = "";
    }

    void Update()
    {
        int count = Mathf.Min(story.Length, (int)((Time.time - starttime) * lettersPerSecond));
        GetComponent<Text>().text = story.Substring(0, count);
    }
}
