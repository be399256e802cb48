/*
 * Passes a named app event and its float value to Facebook's SDK logging.
 */
using Facebook.Unity;

public static class FacebookManager
{
    public static void Log(string eventName, float value)
    {
        FB.LogAppEvent(eventName, value);
    }
}
