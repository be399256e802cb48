// Stand-in for the Unity engine (UnityEngine.UI.Extensions, UnityEngine.Playables): namespaces the game names only in using lines
namespace UnityEngine.UI.Extensions { internal class Placeholder { } }
namespace UnityEngine.Playables { internal class Placeholder { } }
