/*
 * Loads the scene named by sceneName when the attached Button is clicked. The listener is added on
 * enable and removed on disable, so toggling the object does not stack duplicate listeners. The
 * scene must be in the build settings, or loading by name fails.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace TapticPlugin
{
    [RequireComponent(typeof(Button))]
    public class SceneLoadButton : MonoBehaviour
    {
        public string sceneName;

        private void OnEnable()
        {
            Button button = GetComponent<Button>();
            button.onClick.AddListener(LoadScene);
        }

        private void OnDisable()
        {
            Button button = GetComponent<Button>();
            button.onClick.RemoveListener(LoadScene);
        }

        private void LoadScene()
        {
            SceneManager.LoadScene(sceneName);
        }
    }
}
