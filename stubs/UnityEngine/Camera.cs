// Stand-in for the Unity engine (UnityEngine): Camera, orthographic, mapping screen pixels to world units
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        internal static List<Camera> all = new List<Camera>();
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public Color backgroundColor;

        public Camera() { all.Add(this); }

        // The first enabled camera, active in the hierarchy, whose object is tagged "MainCamera".
        public static Camera main
        {
            get
            {
                all.RemoveAll(c => c.destroyed);
                return all.Find(c => c.enabledFlag && c.go != null && c.go.activeInHierarchy && c.go.CompareTag("MainCamera"));
            }
        }

        public float aspect => (float)Screen.width / Screen.height;

        /// <summary>
        /// In this stub the mapping is always orthographic over the whole screen, ignoring
        /// orthographic, unlike Unity, which also handles perspective cameras and viewports.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 v)
        {
            var p = transform.position;
            return new Vector3(p.x + (v.x / Screen.width - 0.5f) * 2f * orthographicSize * aspect,
                               p.y + (v.y / Screen.height - 0.5f) * 2f * orthographicSize, p.z + v.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var p = transform.position;
            return new Vector3(((w.x - p.x) / (2f * orthographicSize * aspect) + 0.5f) * Screen.width,
                               ((w.y - p.y) / (2f * orthographicSize) + 0.5f) * Screen.height, w.z - p.z);
        }

        public Ray ScreenPointToRay(Vector3 v) => new Ray(ScreenToWorldPoint(new Vector3(v.x, v.y, 0f)), transform.forward);
    }
}
