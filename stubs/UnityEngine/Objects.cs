// Stand-in for part of the Unity engine: Object, GameObject, Component and Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Models the engine's object graph: each GameObject owns a component list whose first entry is
    /// its Transform, and transforms link parents and children. A destroyed flag makes a destroyed
    /// object compare equal to null. Lookups and activity checks walk these links. Going live,
    /// destruction, and refreshes after a change of parent or active state are passed to
    /// EngineHost.
    /// </summary>
    public enum HideFlags
    {
        None = 0,
        DontSave = 52
    }

    public enum Space
    {
        World = 0
    }

    public class Object
    {
        private string _name = "";
        internal bool _destroyed;
        internal bool _destroyQueued;

        public HideFlags hideFlags { get; set; }

        public string name
        {
            get { return GetName(); }
            set { SetName(value); }
        }

        internal virtual string GetName()
        {
            return _name;
        }

        internal virtual void SetName(string value)
        {
            _name = value;
        }

        // removed at the end of the frame
        public static void Destroy(Object obj)
        {
            if (obj == null || obj._destroyQueued)
            {
                return;
            }
            obj._destroyQueued = true;
            EngineHost.QueueDestroy(obj);
        }

        public static void DestroyObject(Object obj)
        {
            Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject;
            if (go == null && target is Component)
            {
                go = ((Component)target).gameObject;
            }
            if (go != null)
            {
                go.transform.root.gameObject._keep = true;
            }
        }

        public static Object FindObjectOfType(Type type)
        {
            foreach (GameObject go in EngineHost.LiveObjects())
            {
                if (!go.activeInHierarchy)
                {
                    continue;
                }
                Component c = go.GetComponentOfType(type);
                if (c != null)
                {
                    return c;
                }
            }
            return null;
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return Instantiate(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            if (original == null)
            {
                throw new ArgumentException("The Object you want to instantiate is null.");
            }
            return (T)Cloner.Clone(original, parent);
        }

        private static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o._destroyed;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool an = IsNull(a);
            bool bn = IsNull(b);
            if (an || bn)
            {
                return an && bn;
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return !IsNull(o);
        }

        public override bool Equals(object other)
        {
            Object o = other as Object;
            if (other != null && o == null)
            {
                return false;
            }
            return this == o;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name + " (" + GetType().FullName + ")";
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _activeSelf = true;
        // in the scene (false for prefab templates and copies under construction)
        internal bool _live;
        // kept by DontDestroyOnLoad
        internal bool _keep;
        private readonly Transform _transform;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool live)
        {
            this.name = name;
            _transform = new Transform();
            _transform._gameObject = this;
            _components.Add(_transform);
            if (live)
            {
                EngineHost.MakeLive(this);
            }
        }

        /// <summary>
        /// Any string is accepted as a tag here; Unity throws when the tag is not defined in the
        /// tag manager.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        /// <summary>
        /// Any int is stored here; Unity accepts only layers 0 to 31 and reports an error for other
        /// values.
        /// </summary>
        public int layer { get; set; }

        public Transform transform
        {
            get { return _transform; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        // active flags of this object and all its parents
        internal bool activeChain
        {
            get { return _activeSelf && (_transform.parent == null || _transform.parent.gameObject.activeChain); }
        }

        public bool activeInHierarchy
        {
            get { return _live && !_destroyed && activeChain; }
        }

        public void SetActive(bool value)
        {
            if (_activeSelf == value)
            {
                return;
            }
            _activeSelf = value;
            EngineHost.RefreshTree(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            Component c = AddRaw(componentType);
            if (_live && c is MonoBehaviour)
            {
                EngineHost.AddBehaviour((MonoBehaviour)c);
                EngineHost.Refresh((MonoBehaviour)c);
            }
            return c;
        }

        // adds a component (and the ones it requires) with no life-cycle call
        internal Component AddRaw(Type componentType)
        {
            foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (req._type != null && GetComponentOfType(req._type) == null)
                {
                    AddRaw(req._type);
                }
            }
            Component c = (Component)Activator.CreateInstance(componentType, true);
            c._gameObject = this;
            _components.Add(c);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in _components)
            {
                if (c is T && !c._destroyed)
                {
                    return (T)(object)c;
                }
            }
            return default(T);
        }

        internal Component GetComponentOfType(Type type)
        {
            foreach (Component c in _components)
            {
                if (type.IsInstanceOfType(c) && !c._destroyed)
                {
                    return c;
                }
            }
            return null;
        }

        // this object and its descendants, depth first
        internal List<GameObject> Tree()
        {
            List<GameObject> list = new List<GameObject>();
            AddTree(list);
            return list;
        }

        private void AddTree(List<GameObject> list)
        {
            list.Add(this);
            foreach (Transform child in _transform._children)
            {
                child.gameObject.AddTree(list);
            }
        }

        // active objects only, as in the engine
        public T GetComponentInChildren<T>()
        {
            foreach (GameObject go in Tree())
            {
                if (!go.activeChain || go._destroyed)
                {
                    continue;
                }
                T c = go.GetComponent<T>();
                if (c != null)
                {
                    return c;
                }
            }
            return default(T);
        }

        internal T[] GetComponentsInChildren<T>()
        {
            List<T> list = new List<T>();
            foreach (GameObject go in Tree())
            {
                if (!go.activeChain || go._destroyed)
                {
                    continue;
                }
                foreach (Component c in go._components)
                {
                    if (c is T && !c._destroyed)
                    {
                        list.Add((T)(object)c);
                    }
                }
            }
            return list.ToArray();
        }

        /// <summary>
        /// An undefined tag simply finds nothing here, both in this method and in
        /// FindGameObjectsWithTag; Unity throws for a tag that is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag)
        {
            foreach (GameObject go in EngineHost.LiveObjects())
            {
                if (go.tag == tag && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject go in EngineHost.LiveObjects())
            {
                if (go.tag == tag && go.activeInHierarchy)
                {
                    list.Add(go);
                }
            }
            return list.ToArray();
        }

        // stand-in extra (used by the host): calls the method on every MonoBehaviour of this object,
        // with the argument if it takes one parameter, without if it takes none
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in _components.ToArray())
            {
                if (c is MonoBehaviour && !c._destroyed)
                {
                    EngineHost.CallMessage((MonoBehaviour)c, methodName, value);
                }
            }
        }
    }

    public class Component : Object
    {
        internal GameObject _gameObject;

        public GameObject gameObject
        {
            get { return _gameObject; }
        }

        public Transform transform
        {
            get { return _gameObject != null ? _gameObject.transform : null; }
        }

        internal override string GetName()
        {
            return _gameObject != null ? _gameObject.name : base.GetName();
        }

        internal override void SetName(string value)
        {
            if (_gameObject != null)
            {
                _gameObject.name = value;
            }
            else
            {
                base.SetName(value);
            }
        }

        public T GetComponent<T>()
        {
            return _gameObject.GetComponent<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return _gameObject.GetComponentInChildren<T>();
        }

        public T[] GetComponentsInChildren<T>()
        {
            return _gameObject.GetComponentsInChildren<T>();
        }
    }

    public class Transform : Component
    {
        private Transform _parent;
        internal readonly List<Transform> _children = new List<Transform>();
        private Vector3 _localPosition;
        private Quaternion _localRotation = Quaternion.identity;
        private Vector3 _localScale = Vector3.one;

        internal Transform()
        {
        }

        // stand-in extra (public in the engine too): keeps the world position, as the engine does
        public Transform parent
        {
            get { return _parent; }
            set { SetParent(value); }
        }

        internal Transform root
        {
            get { return _parent == null ? this : _parent.root; }
        }

        /// <summary>
        /// Position and rotation keep their world values across the change, but localScale is left
        /// as is; Unity's SetParent keeps the world position by default and also adjusts the scale
        /// to keep the world scale.
        /// </summary>
        public void SetParent(Transform newParent)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            SetParentLocal(newParent);
            position = pos;
            rotation = rot;
        }

        // keeps the local values
        internal void SetParentLocal(Transform newParent)
        {
            if (_parent == newParent)
            {
                return;
            }
            if (_parent != null)
            {
                _parent._children.Remove(this);
            }
            _parent = newParent;
            if (newParent != null)
            {
                newParent._children.Add(this);
            }
            if (gameObject._live)
            {
                EngineHost.RefreshTree(gameObject);
            }
        }

        // direct child by name, or a path "a/b"
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform found = null;
                foreach (Transform child in t._children)
                {
                    if (child.gameObject.name == part && !child._destroyed)
                    {
                        found = child;
                        break;
                    }
                }
                if (found == null)
                {
                    return null;
                }
                t = found;
            }
            return t;
        }

        public Vector3 localPosition
        {
            get { return _localPosition; }
            set { _localPosition = value; }
        }

        public Quaternion localRotation
        {
            get { return _localRotation; }
            set { _localRotation = value.Safe; }
        }

        public Vector3 localScale
        {
            get { return _localScale; }
            set { _localScale = value; }
        }

        public Vector3 localEulerAngles
        {
            get { return _localRotation.eulerAngles; }
            set { _localRotation = Quaternion.Euler(value); }
        }

        public Vector3 position
        {
            get { return _parent == null ? _localPosition : _parent.TransformPoint(_localPosition); }
            set { _localPosition = _parent == null ? value : _parent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return _parent == null ? _localRotation : _parent.rotation * _localRotation; }
            set { _localRotation = _parent == null ? value.Safe : Quaternion.Inverse(_parent.rotation) * value; }
        }

        public Vector3 up
        {
            get { return rotation * Vector3.up; }
        }

        public Vector3 TransformPoint(Vector3 p)
        {
            Vector3 v = _localRotation * Vector3.Scale(p, _localScale) + _localPosition;
            return _parent == null ? v : _parent.TransformPoint(v);
        }

        internal Vector3 InverseTransformPoint(Vector3 p)
        {
            if (_parent != null)
            {
                p = _parent.InverseTransformPoint(p);
            }
            return Vector3.Divide(Quaternion.Inverse(_localRotation) * (p - _localPosition), _localScale);
        }

        public void Translate(Vector3 translation, Space relativeTo)
        {
            position = position + translation;
        }

        // about an axis in local space
        public void Rotate(Vector3 axis, float angle)
        {
            _localRotation = _localRotation * Quaternion.AngleAxis(angle, axis);
        }
    }
}
