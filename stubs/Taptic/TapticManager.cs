// Stand-in for the Taptic haptics plug-in (TapticManager): no device; each call is printed
public enum ImpactFeedback { Light, Medium, Heavy }

public enum NotificationFeedback { Success, Warning, Error }

public static class TapticManager
{
    public static void Impact(ImpactFeedback feedback)
    {
        UnityEngine.Debug.Log("Taptic: Impact " + feedback);
    }

    public static void Notification(NotificationFeedback feedback)
    {
        UnityEngine.Debug.Log("Taptic: Notification " + feedback);
    }

    public static void Selection()
    {
        UnityEngine.Debug.Log("Taptic: Selection");
    }
}
