/*
 * UI callbacks that trigger TapticManager feedback and log each call. The integer index is cast
 * straight to NotificationFeedback or ImpactFeedback, so each button's index must match the enum
 * value it means.
 */
using UnityEngine;

namespace TapticPlugin
{
    public class SampleUI : MonoBehaviour
    {
        public void OnNotificationClick(int index)
        {
            TapticManager.Notification((NotificationFeedback)index);
            Debug.LogFormat("notification {0}", index);
        }

        public void OnImpactClick(int index)
        {
            TapticManager.Impact((ImpactFeedback)index);
            Debug.LogFormat("impact {0}", index);
        }

        public void OnSelectionUpdate()
        {
            TapticManager.Selection();
            Debug.Log("selection");
        }
    }
}
