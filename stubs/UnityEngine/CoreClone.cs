// Stand-in for the Unity engine (UnityEngine): Object.Instantiate, cloning a hierarchy and remapping its inner references
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly HashSet<Type> core = new HashSet<Type> { typeof(Object), typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform) };

        internal static T Instantiate<T>(T original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation) where T : Object
        {
            var srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                // Objects outside a hierarchy get every instance field of their non-core classes
                // copied, because engineObject is true here. Arrays and lists get new copies,
                // while other class objects are shared. Unity's clone copies only the serialized
                // fields, so its non-serialized fields come back with their initial values.
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                CopyFields(original, copy, original.GetType(), new Dictionary<Object, Object>(), true);
                copy.name = original.name + "(Clone)";
                return (T)copy;
            }
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var g = Build(srcGo, map);
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, c.GetType(), map, false);
            g.name = srcGo.name + "(Clone)";

            var t = g.transform;
            Vector3 pos = srcGo.transform.position;
            Quaternion rot = srcGo.transform.rotation;
            if (parent != null)
            {
                t.parentT = parent;
                parent.children.Add(t);
                if (worldSpace) { t.position = pos; t.rotation = rot; }
            }
            else { t.localPos = pos; t.localRot = rot; }
            if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
            Engine.ActivationChanged(g, false);
            return (T)map[original];
        }

        // The clone's objects, components and transforms, not yet awake.
        static GameObject Build(GameObject s, Dictionary<Object, Object> map)
        {
            var g = new GameObject(s.name, s.transform is RectTransform) { tag = s.tag, layer = s.layer, hideFlags = s.hideFlags };
            g.selfActive = s.selfActive;
            map[s] = g;
            Transform st = s.transform, t = g.transform;
            map[st] = t;
            t.localPos = st.localPos; t.localRot = st.localRot; t.localScl = st.localScl;
            if (st is RectTransform sr && t is RectTransform r)
            {
                r.anchorMin = sr.anchorMin; r.anchorMax = sr.anchorMax; r.pivot = sr.pivot; r.sizeDelta = sr.sizeDelta;
            }
            foreach (var c in s.components)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.hideFlags = c.hideFlags;
                if (c is Behaviour b) ((Behaviour)n).enabledFlag = b.enabledFlag;
                Engine.Attach(g, n);
                map[c] = n;
            }
            foreach (var ch in st.children)
            {
                var cg = Build(ch.go, map);
                cg.transform.parentT = t;
                t.children.Add(cg.transform);
            }
            return g;
        }

        // Fields of engine classes all; of game classes those Unity serializes (public, or [SerializeField]).
        static void CopyFields(object src, object dst, Type type, Dictionary<Object, Object> map, bool engineObject)
        {
            for (var t = type; t != null && t != typeof(object); t = t.BaseType)
            {
                if (core.Contains(t)) continue;
                bool engine = engineObject || (t.Namespace ?? "").StartsWith("UnityEngine");
                foreach (var f in t.GetFields(Fields))
                {
                    if (!engine && (f.IsInitOnly || !((f.IsPublic && !f.IsNotSerialized) || f.IsDefined(typeof(SerializeField), true)) || !Serializable(f.FieldType)))
                        continue;
                    f.SetValue(dst, Copy(f.GetValue(src), map, engine));
                }
            }
        }

        // The field types Unity serializes (also JsonUtility's rule).
        internal static bool Serializable(Type t)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || typeof(UnityEventBase).IsAssignableFrom(t)) return true;
            if (t.IsArray) return Serializable(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
            if (typeof(Delegate).IsAssignableFrom(t) || t.IsAbstract || t.IsGenericType) return false;
            return (t.Namespace ?? "").StartsWith("UnityEngine") || t.IsSerializable && !(t.Namespace ?? "").StartsWith("System");
        }

        static object Copy(object v, Dictionary<Object, Object> map, bool engine)
        {
            switch (v)
            {
                // A null field stays null in the clone. Unity's serializer instead gives null
                // fields of serializable classes, arrays and lists a fresh empty instance.
                case null: return null;
                case Object o: return map.TryGetValue(o, out var m) ? m : o;
                case string _: case ValueType _: return v;
                case UnityEventBase _: return Activator.CreateInstance(v.GetType());   // listeners added at run time are not copied
                case Array a:
                    var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                    for (int i = 0; i < a.Length; i++) na.SetValue(Copy(a.GetValue(i), map, engine), i);
                    return na;
            }
            var type = v.GetType();
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var nl = (IList)Activator.CreateInstance(type);
                foreach (var e in (IList)v) nl.Add(Copy(e, map, engine));
                return nl;
            }
            if (engine || !Serializable(type)) return v;
            var n = type.GetConstructor(Type.EmptyTypes) != null ? Activator.CreateInstance(type)
                : System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(type);
            CopyFields(v, n, type, map, false);
            return n;
        }
    }
}
