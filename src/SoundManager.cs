using UnityEngine;

public class SoundManager : MonoBehaviour
{
    bool isSoundOn = true;

    void Start()
    {
        GameManager.instance.soundManager = this;
    }

    /// <summary>
    /// Switches the sound off or on and returns true when it is on.
    /// </summary>
    public bool MuteButtonClicked()
    {
        isSoundOn = !isSoundOn;
        AudioListener.volume = isSoundOn ? 1f : 0f;
        return isSoundOn;
    }
}
