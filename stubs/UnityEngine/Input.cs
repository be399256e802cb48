// Stand-in for the Unity engine (UnityEngine): Input, fed by the host one touch per frame
namespace UnityEngine
{
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        static Touch[] current = new Touch[0];
        static Vector2 last;
        public static Vector3 mousePosition { get; private set; }
        public static Touch[] touches => (Touch[])current.Clone();
        public static int touchCount => current.Length;
        public static Touch GetTouch(int index) => current[index];

        /// <summary>
        /// Buttons other than 0 always give false, and button 0 reads the single fed touch. There
        /// is no separate mouse state as in Unity.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => button == 0 && current.Length > 0 && current[0].phase == TouchPhase.Began;
        public static bool GetMouseButtonUp(int button) => button == 0 && current.Length > 0 && current[0].phase == TouchPhase.Ended;
        public static bool GetMouseButton(int button) => button == 0 && current.Length > 0 &&
            (current[0].phase == TouchPhase.Began || current[0].phase == TouchPhase.Moved || current[0].phase == TouchPhase.Stationary);

        // Host: for the next frame only, one touch with this phase and position; mousePosition stays after it.
        public static void Feed(Vector2 screenPosition, TouchPhase phase)
        {
            var delta = phase == TouchPhase.Began ? Vector2.zero : screenPosition - last;
            current = new[] { new Touch { position = screenPosition, deltaPosition = delta, phase = phase } };
            last = screenPosition;
            mousePosition = screenPosition;
        }

        internal static void EndFrame() => current = new Touch[0];
        internal static void Reset() { current = new Touch[0]; last = Vector2.zero; mousePosition = Vector3.zero; }
    }
}
