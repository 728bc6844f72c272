// Stand-in for part of the Unity engine: the copy made by Object.Instantiate.
// A GameObject tree is copied with its components' field values; references to objects inside the copied
// tree point to the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    /// <summary>
    /// Makes the copy for Instantiate in two passes: CopyTree builds the new objects, transforms
    /// and empty components, and records each original-to-copy pair in a map keyed by reference.
    /// Field values are then copied, and any reference found in the map is redirected to its copy.
    /// After parenting, each copied object is made live and its behaviours are registered before
    /// the tree is refreshed.
    /// </summary>
    internal static class Cloner
    {
        private const int MaxDepth = 10;

        internal static Object Clone(Object original, Transform parent)
        {
            // A component original leaves sourceGo null, so only GameObjects can be cloned in this
            // stub; Unity also accepts a component, copies the GameObject it sits on and returns
            // the copied component.
            GameObject sourceGo = original as GameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject root = CopyTree(sourceGo, map);
            root.name = sourceGo.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component && !(pair.Key is Transform))
                {
                    CopyFields(pair.Key, pair.Value, map);
                }
            }
            if (parent != null)
            {
                root.transform.SetParentLocal(parent);
            }
            // the copies go live, then Awake / OnEnable run
            foreach (GameObject go in root.Tree())
            {
                EngineHost.MakeLive(go);
                foreach (Component c in go._components)
                {
                    if (c is MonoBehaviour)
                    {
                        EngineHost.AddBehaviour((MonoBehaviour)c);
                    }
                }
            }
            EngineHost.RefreshTree(root);
            return map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.hideFlags = source.hideFlags;
            copy._activeSelf = source._activeSelf;
            map[source] = copy;
            Transform st = source.transform;
            Transform ct = copy.transform;
            ct.localPosition = st.localPosition;
            ct.localRotation = st.localRotation;
            ct.localScale = st.localScale;
            map[st] = ct;
            foreach (Component c in source._components)
            {
                if (c is Transform || c._destroyed)
                {
                    continue;
                }
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                cc._gameObject = copy;
                copy._components.Add(cc);
                map[c] = cc;
            }
            foreach (Transform child in st._children)
            {
                if (child._destroyed)
                {
                    continue;
                }
                GameObject cg = CopyTree(child.gameObject, map);
                cg.transform.SetParentLocal(ct);
            }
            return copy;
        }

        // instance fields below the engine's base classes, plus Behaviour.enabled
        private static void CopyFields(Object source, Object target, Dictionary<Object, Object> map)
        {
            if (source is Behaviour)
            {
                ((Behaviour)target).enabled = ((Behaviour)source).enabled;
            }
            for (Type t = source.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                // Every instance field is copied in this stub, private and non-serialized ones
                // included, while Unity copies only serialized fields (public or marked
                // SerializeField, of serializable types) and does not carry the others over.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // event subscriptions are not part of the copy
                    if (typeof(Delegate).IsAssignableFrom(f.FieldType))
                    {
                        continue;
                    }
                    f.SetValue(target, CopyValue(f.GetValue(source), map, 0));
                }
            }
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map, int depth)
        {
            if (value == null)
            {
                return null;
            }
            if (value is Object)
            {
                Object mapped;
                return map.TryGetValue((Object)value, out mapped) ? mapped : value;
            }
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || depth >= MaxDepth)
            {
                return value;
            }
            if (type.IsArray)
            {
                Array src = (Array)value;
                if (src.Rank != 1)
                {
                    return value;
                }
                Array arr = Array.CreateInstance(type.GetElementType(), src.Length);
                for (int i = 0; i < src.Length; i++)
                {
                    arr.SetValue(CopyValue(src.GetValue(i), map, depth + 1), i);
                }
                return arr;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                IList list = (IList)Activator.CreateInstance(type);
                foreach (object item in (IList)value)
                {
                    list.Add(CopyValue(item, map, depth + 1));
                }
                return list;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Dictionary<,>))
            {
                IDictionary dict = (IDictionary)Activator.CreateInstance(type);
                foreach (DictionaryEntry e in (IDictionary)value)
                {
                    dict[e.Key] = CopyValue(e.Value, map, depth + 1);
                }
                return dict;
            }
            // the game's own [Serializable] classes are copied field by field
            bool own = type.Namespace == null || !type.Namespace.StartsWith("System");
            if (own && !type.IsValueType && type.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(type))
            {
                object copy = RuntimeHelpers.GetUninitializedObject(type);
                for (Type t = type; t != null && t != typeof(object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        f.SetValue(copy, CopyValue(f.GetValue(value), map, depth + 1));
                    }
                }
                return copy;
            }
            return value;
        }
    }
}
