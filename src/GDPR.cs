/*
 * Shows a consent screen once. Awake jumps straight to nextSceneToLoad if a choice is already
 * saved. Otherwise the yes or no button stores 1 or 0 under result_gdpr and swaps to the matching
 * panel, and the close button then loads the next scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GDPR : MonoBehaviour {
    public string nextSceneToLoad;
    public string ppURL, tosURL;
    public Image mainPanel, yesPanel, noPanel;

    public void Awake() {
        if (SaveSystem.HasKey("result_gdpr")) { SceneManager.LoadScene(nextSceneToLoad); }
    }

    public void onYesClick() {
        SaveSystem.SetInt("result_gdpr", 1);
        mainPanel.gameObject.SetActive(false);
        yesPanel.gameObject.SetActive(true);
    }
    public void onNoClick() {
        SaveSystem.SetInt("result_gdpr", 0);
        mainPanel.gameObject.SetActive(false);
        noPanel.gameObject.SetActive(true);
    }

    public void OnPPClick() { Application.OpenURL(ppURL); }
    public void OnTOSClick() { Application.OpenURL(tosURL); }

    public void onCloseClick() {
        SceneManager.LoadScene(nextSceneToLoad);
    }
}
