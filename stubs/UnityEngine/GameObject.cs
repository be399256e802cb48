// Stand-in for the Unity engine (UnityEngine): GameObject (components, activation, lookup)
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool selfActive = true, dontDestroyOnLoad;
        public Transform transform { get; private set; }
        public string tag = "Untagged";
        public int layer;

        public GameObject() : this("New Game Object") { }

        // typeof(RectTransform) among the types makes a UI object whose transform is a RectTransform.
        public GameObject(string name, params Type[] components)
        {
            Init(name, Array.IndexOf(components, typeof(RectTransform)) >= 0);
            foreach (var t in components)
                if (t != typeof(Transform) && t != typeof(RectTransform)) AddComponent(t);
        }

        internal GameObject(string name, bool rect) { Init(name, rect); }

        void Init(string name, bool rect)
        {
            this.name = name;
            transform = rect ? new RectTransform() : new Transform();
            Engine.Attach(this, transform);
            Engine.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => selfActive;
        public bool activeInHierarchy => selfActive && (transform.parentT == null || transform.parentT.go.activeInHierarchy);
        public bool CompareTag(string t) => tag == t;

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            bool before = activeInHierarchy;
            selfActive = value;
            Engine.ActivationChanged(this, before);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            // [RequireComponent] attributes are not honoured here, whereas Unity's AddComponent
            // also adds the components they name.
            var c = (Component)Activator.CreateInstance(type, true);
            Engine.Attach(this, c);
            if (activeInHierarchy) Engine.Wake(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type type) => components.Find(c => !c.destroyed && type.IsInstanceOfType(c));
        public T[] GetComponents<T>() => Collect<T>(this, false, true, false).ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false)
        {
            var all = Collect<T>(this, true, includeInactive, true);
            return all.Count > 0 ? all[0] : default(T);
        }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => Collect<T>(this, true, includeInactive, false).ToArray();
        public T GetComponentInParent<T>()
        {
            // Inactive parents and inactive objects are searched too. Unity's parameterless
            // GetComponentInParent returns only components on active objects.
            for (var t = transform; t != null; t = t.parentT)
                foreach (var c in t.go.components) if (c is T r && !c.destroyed) return r;
            return default(T);
        }

        // Depth first, the object itself first; inactive objects only when asked.
        static List<T> Collect<T>(GameObject g, bool children, bool includeInactive, bool firstOnly, List<T> into = null)
        {
            into = into ?? new List<T>();
            if (!includeInactive && !g.activeInHierarchy) return into;
            foreach (var c in g.components)
                if (c is T r && !c.destroyed) { into.Add(r); if (firstOnly) return into; }
            if (children)
                foreach (var ch in g.transform.children)
                {
                    Collect(ch.go, true, includeInactive, firstOnly, into);
                    if (firstOnly && into.Count > 0) break;
                }
            return into;
        }

        /// <summary>
        /// Only the whole name is compared. Unity's Find also accepts a path of names joined by
        /// '/', and such a path finds nothing here.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.Find(g => !g.destroyed && g.name == name && g.activeInHierarchy);
        /// <summary>
        /// A tag that was never defined gives null here, unlike Unity, which throws an exception
        /// for it.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Engine.objects.Find(g => !g.destroyed && g.tag == tag && g.activeInHierarchy);
    }
}
