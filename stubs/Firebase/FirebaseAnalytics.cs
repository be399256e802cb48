// Stand-in for Firebase Analytics (Firebase.Analytics): events are printed
namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public const string EventAppOpen = "app_open";

        /// <summary>
        /// In this stub the event is only printed; Firebase records it for upload.
        /// </summary>
        public static void LogEvent(string name)
        {
            UnityEngine.Debug.Log("Firebase event: " + name);
        }

        public static void LogEvent(string name, string parameterName, double parameterValue)
        {
            UnityEngine.Debug.Log("Firebase event: " + name + " (" + parameterName + " = " + parameterValue + ")");
        }
    }
}
