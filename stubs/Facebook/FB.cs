// Stand-in for the Facebook SDK (Facebook.Unity): app events are printed
using System.Collections.Generic;

namespace Facebook.Unity
{
    public static class FB
    {
        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            UnityEngine.Debug.Log("Facebook event: " + logEvent + (valueToSum.HasValue ? " (" + valueToSum.Value + ")" : ""));
        }
    }
}
