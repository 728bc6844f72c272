// Stand-in for part of the Unity engine: reads a .prefab file of the Resources folder into a GameObject
// template. The engine's prefab assets are not in the project; this plain XML description stands in for them:
//
//   <GameObject name="player" tag="Untagged" layer="Player" active="true">
//     <Component type="Animator"/>
//     <Component type="SphereCollider" isTrigger="true" radius="0.5"/>
//     <Component type="PlayerCom">
//       <Field name="huaban" ref="huaban"/>
//       <Field name="speed" value="3.5"/>
//     </Component>
//     <GameObject name="huaban" active="false"/>
//   </GameObject>
//
// - GameObject: name, tag (default Untagged), layer (a name through LayerMask.NameToLayer, or a number),
//   active (default true); child elements are its components and child objects, in order.
// - Component: type = simple or full type name, looked up in UnityEngine first, then Assembly-CSharp, then the
//   other loaded assemblies. type="Transform" sets the object's own Transform (localPosition, localEulerAngles,
//   localScale). Other attributes set fields or properties of that name (public or private).
// - Field: name = field or property; value = bool, int, float, double, string, enum by name, Vector2 "x,y",
//   Vector3 "x,y,z", Color "r,g,b,a", Material (a blank material of that name, one per value written); or
//   ref = the name of an object of the same tree (the GameObject, its Transform, or its component of the
//   field's type); for a List field, names separated by ',' give the list.
// The template is kept inactive outside the scene (no Awake); Instantiate makes the live copies, whose root
// takes the file's "active" flag.
// - An Animator's runtimeAnimatorController = the Resources path of a .controller file, its placeholder clips:
//
//   <AnimatorController>
//     <State name="Run" length="0.5" next="Run">
//       <Event time="0.25" method="OnRunStep"/>
//     </State>
//   </AnimatorController>
//
//   a State: the animator state's name, its length in seconds, the state it goes to at its end (none: it stays),
//   and its events, each calling the method on the animator's object at its time; a state not described stays
//   as played.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;

namespace UnityEngine
{
    internal static class PrefabReader
    {
        private const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        private static readonly Dictionary<string, Type> _types = new Dictionary<string, Type>();

        private class PendingRef
        {
            public object target;
            public string member;
            public string objectName;
        }

        internal static GameObject Read(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            List<PendingRef> refs = new List<PendingRef>();
            GameObject root = ReadObject(doc.DocumentElement, refs);
            foreach (PendingRef r in refs)
            {
                Type memberType = MemberType(r.target.GetType(), r.member);
                if (memberType != null && memberType.IsGenericType && memberType.GetGenericTypeDefinition() == typeof(List<>))
                {
                    SetMember(r.target, r.member, RefList(root, file, r, memberType));
                    continue;
                }
                GameObject found = FindByName(root, r.objectName);
                if (found == null || memberType == null)
                {
                    Debug.LogWarning("Prefab " + file + ": reference " + r.member + " -> " + r.objectName + " not found");
                    continue;
                }
                object value;
                if (memberType == typeof(GameObject) || memberType == typeof(Object))
                {
                    value = found;
                }
                else
                {
                    value = found.GetComponentOfType(memberType);
                }
                SetMember(r.target, r.member, value);
            }
            return root;
        }

        // a List field: one element per name
        private static System.Collections.IList RefList(GameObject root, string file, PendingRef r, Type listType)
        {
            Type itemType = listType.GetGenericArguments()[0];
            System.Collections.IList list = (System.Collections.IList)Activator.CreateInstance(listType);
            foreach (string name in r.objectName.Split(','))
            {
                GameObject found = FindByName(root, name.Trim());
                object item = found == null ? null : (itemType == typeof(GameObject) ? found : (object)found.GetComponentOfType(itemType));
                if (item == null)
                {
                    Debug.LogWarning("Prefab " + file + ": reference " + r.member + " -> " + name + " not found");
                    continue;
                }
                list.Add(item);
            }
            return list;
        }

        private static GameObject ReadObject(XmlElement el, List<PendingRef> refs)
        {
            // components written in the file (others on the object were added by RequireComponent)
            HashSet<Component> declared = new HashSet<Component>();
            GameObject go = new GameObject(el.GetAttribute("name"), false);
            if (el.HasAttribute("tag"))
            {
                go.tag = el.GetAttribute("tag");
            }
            if (el.HasAttribute("layer"))
            {
                string layer = el.GetAttribute("layer");
                int n;
                go.layer = int.TryParse(layer, out n) ? n : LayerMask.NameToLayer(layer);
            }
            if (el.HasAttribute("active"))
            {
                go._activeSelf = bool.Parse(el.GetAttribute("active"));
            }
            foreach (XmlNode node in el.ChildNodes)
            {
                XmlElement child = node as XmlElement;
                if (child == null)
                {
                    continue;
                }
                if (child.Name == "GameObject")
                {
                    ReadObject(child, refs).transform.SetParentLocal(go.transform);
                }
                else if (child.Name == "Component")
                {
                    declared.Add(ReadComponent(go, child, refs, declared));
                }
            }
            return go;
        }

        internal static RuntimeAnimatorController ReadController(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            RuntimeAnimatorController controller = new RuntimeAnimatorController();
            foreach (XmlElement state in doc.DocumentElement.GetElementsByTagName("State"))
            {
                AnimatorClip clip = new AnimatorClip { length = float.Parse(state.GetAttribute("length"), CultureInfo.InvariantCulture) };
                clip.next = state.HasAttribute("next") ? Animator.StringToHash(state.GetAttribute("next")) : 0;
                foreach (XmlElement e in state.GetElementsByTagName("Event"))
                {
                    clip.events.Add(new KeyValuePair<float, string>(float.Parse(e.GetAttribute("time"), CultureInfo.InvariantCulture), e.GetAttribute("method")));
                }
                controller._clips[Animator.StringToHash(state.GetAttribute("name"))] = clip;
            }
            return controller;
        }

        private static Component ReadComponent(GameObject go, XmlElement el, List<PendingRef> refs, HashSet<Component> declared)
        {
            string typeName = el.GetAttribute("type");
            Type type = FindType(typeName);
            if (type == null)
            {
                throw new Exception("Prefab component type not found: " + typeName);
            }
            Component c = type == typeof(Transform) ? go.transform : go.GetComponentOfType(type);
            if (c == null || c.GetType() != type || declared.Contains(c))
            {
                c = go.AddRaw(type);
            }
            foreach (XmlAttribute attr in el.Attributes)
            {
                if (attr.Name != "type")
                {
                    SetMember(c, attr.Name, Parse(MemberType(type, attr.Name), attr.Value));
                }
            }
            foreach (XmlNode node in el.ChildNodes)
            {
                XmlElement field = node as XmlElement;
                if (field == null || field.Name != "Field")
                {
                    continue;
                }
                string name = field.GetAttribute("name");
                if (field.HasAttribute("ref"))
                {
                    refs.Add(new PendingRef { target = c, member = name, objectName = field.GetAttribute("ref") });
                }
                else
                {
                    SetMember(c, name, Parse(MemberType(type, name), field.GetAttribute("value")));
                }
            }
            return c;
        }

        private static GameObject FindByName(GameObject root, string name)
        {
            foreach (GameObject go in root.Tree())
            {
                if (go.name == name)
                {
                    return go;
                }
            }
            return null;
        }

        // UnityEngine first, then the game's assembly, then the rest
        internal static Type FindType(string name)
        {
            Type cached;
            if (!_types.TryGetValue(name, out cached))
            {
                cached = SearchType(name);
                if (cached != null)
                {
                    _types[name] = cached;
                }
            }
            return cached;
        }

        private static Type SearchType(string name)
        {
            List<Assembly> assemblies = new List<Assembly>(AppDomain.CurrentDomain.GetAssemblies());
            assemblies.Sort((a, b) => Rank(a).CompareTo(Rank(b)));
            foreach (Assembly asm in assemblies)
            {
                Type t = asm.GetType(name);
                if (t != null)
                {
                    return t;
                }
                Type[] types;
                try
                {
                    types = asm.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types;
                }
                foreach (Type candidate in types)
                {
                    if (candidate != null && candidate.Name == name && typeof(Component).IsAssignableFrom(candidate))
                    {
                        return candidate;
                    }
                }
            }
            return null;
        }

        private static int Rank(Assembly asm)
        {
            string n = asm.GetName().Name;
            return n == "UnityEngine" ? 0 : (n == "Assembly-CSharp" ? 1 : 2);
        }

        private static Type MemberType(Type type, string name)
        {
            for (Type t = type; t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    return f.FieldType;
                }
                PropertyInfo p = t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
                if (p != null)
                {
                    return p.PropertyType;
                }
            }
            return null;
        }

        private static void SetMember(object target, string name, object value)
        {
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, Members | BindingFlags.DeclaredOnly);
                if (f != null)
                {
                    f.SetValue(target, value);
                    return;
                }
                PropertyInfo p = t.GetProperty(name, Members | BindingFlags.DeclaredOnly);
                if (p != null && p.CanWrite)
                {
                    p.SetValue(target, value);
                    return;
                }
            }
            throw new Exception("Prefab: no member " + name + " in " + target.GetType().Name);
        }

        private static object Parse(Type type, string text)
        {
            if (type == null)
            {
                return text;
            }
            CultureInfo inv = CultureInfo.InvariantCulture;
            if (type == typeof(string))
            {
                return text;
            }
            if (type == typeof(bool))
            {
                return bool.Parse(text);
            }
            if (type == typeof(int))
            {
                return int.Parse(text, inv);
            }
            if (type == typeof(float))
            {
                return float.Parse(text, inv);
            }
            if (type == typeof(double))
            {
                return double.Parse(text, inv);
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            if (type == typeof(Material))
            {
                return new Material { name = text };
            }
            if (type == typeof(RuntimeAnimatorController))
            {
                return Resources.Load<RuntimeAnimatorController>(text);
            }
            float[] n = Array.ConvertAll(text.Split(','), s => float.Parse(s.Trim(), inv));
            if (type == typeof(Vector2))
            {
                return new Vector2(n[0], n[1]);
            }
            if (type == typeof(Vector3))
            {
                return new Vector3(n[0], n[1], n.Length > 2 ? n[2] : 0f);
            }
            if (type == typeof(Color))
            {
                return new Color(n[0], n[1], n[2], n.Length > 3 ? n[3] : 1f);
            }
            throw new Exception("Prefab: cannot read a value of type " + type.Name);
        }
    }
}
