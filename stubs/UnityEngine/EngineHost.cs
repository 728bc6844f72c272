// Stand-in for part of the Unity engine: the frame loop, Time, Input and SceneManager.
// EngineHost is stand-in only (the engine has no such class): the host drives the engine through it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    // Stand-in only: the host-facing side of the engine stand-in (scene builders, one frame at a time,
    // input of the next frame, contacts as the physics engine would report them).
    public static class EngineHost
    {
        private static readonly Dictionary<string, Action> _builders = new Dictionary<string, Action>();
        private static readonly List<GameObject> _objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> _behaviours = new List<MonoBehaviour>();
        private static readonly List<Coroutine> _coroutines = new List<Coroutine>();
        private static readonly List<Invocation> _invokes = new List<Invocation>();
        private static readonly List<Object> _destroyQueue = new List<Object>();
        private static readonly List<KeyValuePair<string, AsyncOperation>> _loads = new List<KeyValuePair<string, AsyncOperation>>();
        private static readonly Dictionary<string, MethodInfo> _methods = new Dictionary<string, MethodInfo>();
        // solid contacts that last: the body's object, then what it touches
        private static readonly List<GameObject[]> _lasting = new List<GameObject[]>();
        private static float _fixedAccum;
        internal static int _frame;
        internal static string _activeScene = "";

        private class Invocation
        {
            public MonoBehaviour owner;
            public string method;
            public float due;
        }

        // the host registers a builder per scene name
        public static void RegisterScene(string name, Action build)
        {
            _builders[name] = build;
        }

        // runs one frame
        public static void RunFrame()
        {
            _frame++;
            // Every frame lasts exactly 1/targetFrameRate seconds, or 1/30 when it is unset; Unity
            // measures the real time that passed instead.
            float step = Application.targetFrameRate > 0 ? 1f / Application.targetFrameRate : 1f / 30f;
            Time.unscaledDeltaTime = step;
            Time.deltaTime = step * Time.timeScale;
            Time.time += Time.deltaTime;

            RunStarts();
            if (Time.fixedDeltaTime > 0f)
            {
                _fixedAccum += Time.deltaTime;
                float frameDelta = Time.deltaTime;
                // Every owed fixed step runs here; Unity caps a frame's delta with
                // Time.maximumDeltaTime, which limits how many steps one frame can run.
                while (_fixedAccum >= Time.fixedDeltaTime - 1e-6f)
                {
                    _fixedAccum -= Time.fixedDeltaTime;
                    Time.deltaTime = Time.fixedDeltaTime;
                    CallAll("FixedUpdate");
                    Integrate(Time.fixedDeltaTime);
                    Stay();
                }
                Time.deltaTime = frameDelta;
            }
            RunStarts();
            // LateUpdate is never called here, unlike Unity, which calls it each frame after
            // Update, coroutines and animation.
            CallAll("Update");
            RunCoroutines();
            foreach (Animator animator in LiveComponents<Animator>())
            {
                if (animator.gameObject.activeInHierarchy)
                {
                    animator.Tick();
                }
            }
            RunInvokes();
            ProcessDestroys();
            ProcessLoads();
            Input.Clear();
        }

        // input of the next frame only
        public static void SetTouches(params Touch[] touches)
        {
            Input._touches = touches ?? new Touch[0];
        }

        public static void SetKeysDown(params KeyCode[] keys)
        {
            Input._keys = new HashSet<KeyCode>(keys ?? new KeyCode[0]);
        }

        // first active GameObject of the scene with that name
        public static GameObject Find(string name)
        {
            foreach (GameObject go in LiveObjects())
            {
                if (go.name == name && go.activeInHierarchy)
                {
                    return go;
                }
            }
            return null;
        }

        // a contact as the physics engine would report it, or its end; none reaches a disabled collider or an
        // inactive object. A solid contact lasts until its end; one with a box rests the body (a) on its top
        // and ends the body's other contacts
        public static void Contact(GameObject a, GameObject b, bool end = false)
        {
            Collider ca = a.GetComponent<Collider>();
            Collider cb = b.GetComponent<Collider>();
            if (!Touchable(a, ca) || !Touchable(b, cb))
            {
                return;
            }
            string phase = end ? "Exit" : "Enter";
            // Unlike Unity, no Rigidbody is needed on either side for these messages, and a
            // trigger contact gets no OnTriggerStay on later physics steps.
            if ((ca != null && ca.isTrigger) || (cb != null && cb.isTrigger))
            {
                a.SendMessage("OnTrigger" + phase, cb);
                b.SendMessage("OnTrigger" + phase, ca);
                return;
            }
            _lasting.RemoveAll(p => p[0] == a && p[1] == b);
            List<GameObject[]> left = new List<GameObject[]>();
            if (!end)
            {
                Vector3? rest = Rest(a, b);
                if (rest != null)
                {
                    Place(a, rest.Value);
                    left = _lasting.FindAll(p => p[0] == a);
                    _lasting.RemoveAll(p => p[0] == a);
                }
                _lasting.Add(new[] { a, b });
            }
            Collide(a, b, phase);
            foreach (GameObject[] p in left)
            {
                Collide(a, p[1], "Exit");
            }
        }

        // a touch of the next frame where the main camera sees the point
        public static void TouchAt(Vector3 point)
        {
            SetTouches(new Touch { phase = TouchPhase.Began, position = Camera.main.WorldToScreen(point) });
        }

        // ---- scene registry ----

        internal static List<GameObject> LiveObjects()
        {
            return new List<GameObject>(_objects);
        }

        internal static void MakeLive(GameObject go)
        {
            go._live = true;
            _objects.Add(go);
        }

        internal static void AddBehaviour(MonoBehaviour mb)
        {
            _behaviours.Add(mb);
        }

        internal static IEnumerable<T> LiveComponents<T>() where T : Component
        {
            foreach (GameObject go in LiveObjects())
            {
                foreach (Component c in go._components.ToArray())
                {
                    if (c is T && !c._destroyed)
                    {
                        yield return (T)c;
                    }
                }
            }
        }

        // life cycle of one behaviour after its object or its enabled flag changed
        internal static void Refresh(MonoBehaviour mb)
        {
            if (mb._destroyed || mb.gameObject == null || !mb.gameObject._live)
            {
                return;
            }
            if (mb.gameObject.activeInHierarchy && !mb._awoken)
            {
                mb._awoken = true;
                CallMessage(mb, "Awake", null);
                if (mb._destroyed)
                {
                    return;
                }
            }
            bool active = mb.gameObject.activeInHierarchy;
            bool on = active && mb.enabled && mb._awoken;
            if (on && !mb._on)
            {
                mb._on = true;
                CallMessage(mb, "OnEnable", null);
            }
            else if (!on && mb._on)
            {
                mb._on = false;
                CallMessage(mb, "OnDisable", null);
            }
            if (!active)
            {
                mb.StopAllCoroutines();
            }
        }

        internal static void RefreshTree(GameObject root)
        {
            foreach (GameObject go in root.Tree())
            {
                foreach (Component c in go._components.ToArray())
                {
                    if (c is MonoBehaviour)
                    {
                        Refresh((MonoBehaviour)c);
                    }
                }
            }
        }

        // ---- messages ----

        // calls an engine message found by name (private too), with the argument if it takes one parameter
        internal static bool CallMessage(MonoBehaviour mb, string name, object arg)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, arg != null);
            if (m == null)
            {
                return false;
            }
            try
            {
                m.Invoke(mb, m.GetParameters().Length == 1 ? new object[] { arg } : null);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogError(e.InnerException != null ? e.InnerException.ToString() : e.ToString());
            }
            catch (ArgumentException e)
            {
                Debug.LogError(e.ToString());
            }
            return true;
        }

        private static MethodInfo FindMethod(Type type, string name, bool withArg)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + withArg;
            MethodInfo found;
            if (_methods.TryGetValue(key, out found))
            {
                return found;
            }
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                MethodInfo best = null;
                foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (m.Name != name || m.IsGenericMethodDefinition)
                    {
                        continue;
                    }
                    int n = m.GetParameters().Length;
                    if (n > 1)
                    {
                        continue;
                    }
                    if (best == null || (n == 1) == withArg)
                    {
                        best = m;
                    }
                }
                if (best != null)
                {
                    found = best;
                    break;
                }
            }
            _methods[key] = found;
            return found;
        }

        private static void RunStarts()
        {
            foreach (MonoBehaviour mb in _behaviours.ToArray())
            {
                if (!mb._destroyed && mb._on && !mb._started)
                {
                    mb._started = true;
                    CallMessage(mb, "Start", null);
                }
            }
        }

        private static void CallAll(string message)
        {
            foreach (MonoBehaviour mb in _behaviours.ToArray())
            {
                if (!mb._destroyed && mb._on && mb._started)
                {
                    CallMessage(mb, message, null);
                }
            }
        }

        private static void Integrate(float dt)
        {
            foreach (Rigidbody body in LiveComponents<Rigidbody>())
            {
                if (!body.gameObject.activeInHierarchy)
                {
                    continue;
                }
                body.velocity = body.velocity + body._pendingVelocity;
                body._pendingVelocity = Vector3.zero;
                if (body.useGravity)
                {
                    body.velocity = body.velocity + Physics.gravity * dt;
                }
                // Bodies only move here, by velocity and gravity, with nothing detecting a hit; a
                // contact exists only when the host calls Contact.
                body.transform.position = body.transform.position + body.velocity * dt;
            }
        }

        private static bool Touchable(GameObject go, Collider c)
        {
            return go.activeInHierarchy && (c == null || c.enabled);
        }

        private static void Collide(GameObject a, GameObject b, string phase)
        {
            a.SendMessage("OnCollision" + phase, new Collision(b.GetComponent<Collider>(), b));
            b.SendMessage("OnCollision" + phase, new Collision(a.GetComponent<Collider>(), a));
        }

        // where a body (a) rests on a solid box (b): over the box (x, z kept into it), its centre on the
        // top; null when a is no body or b no box
        private static Vector3? Rest(GameObject a, GameObject b)
        {
            BoxCollider box = b.GetComponent<BoxCollider>();
            if (a.GetComponent<Rigidbody>() == null || box == null)
            {
                return null;
            }
            SphereCollider sphere = a.GetComponent<SphereCollider>();
            Vector3 centre = box.transform.position;
            Vector3 half = Vector3.Scale(box.size, box.WorldScale()) * 0.5f;
            Vector3 p = a.transform.position;
            // The box's rotation is ignored and the body always lands on its top face, whichever
            // side it touched; only a sphere's radius lifts it above that face.
            return new Vector3(Math.Clamp(p.x, centre.x - half.x, centre.x + half.x), centre.y + half.y + (sphere != null ? sphere.radius : 0f),
                Math.Clamp(p.z, centre.z - half.z, centre.z + half.z));
        }

        // a body put there, falling no more
        private static void Place(GameObject a, Vector3 at)
        {
            Rigidbody body = a.GetComponent<Rigidbody>();
            a.transform.position = at;
            body.velocity = new Vector3(body.velocity.x, 0f, body.velocity.z);
        }

        // after a physics step: a contact with a disabled, inactive or destroyed side is dropped without a
        // message; a body risen off its box ends the contact; else the body stays on the top and both get
        // OnCollisionStay
        private static void Stay()
        {
            foreach (GameObject[] p in _lasting.ToArray())
            {
                if (!Touchable(p[0], p[0].GetComponent<Collider>()) || !Touchable(p[1], p[1].GetComponent<Collider>()))
                {
                    _lasting.Remove(p);
                    continue;
                }
                Vector3? rest = Rest(p[0], p[1]);
                Vector3 at = p[0].transform.position;
                if (rest != null && at.y > rest.Value.y + 1e-3f)
                {
                    _lasting.Remove(p);
                    Collide(p[0], p[1], "Exit");
                    continue;
                }
                if (rest != null && at.y < rest.Value.y)
                {
                    Place(p[0], new Vector3(at.x, rest.Value.y, at.z));
                }
                Collide(p[0], p[1], "Stay");
            }
        }

        // ---- coroutines and Invoke ----

        internal static void AddCoroutine(Coroutine co)
        {
            _coroutines.Add(co);
        }

        // runs the routine until its next yield
        internal static void StepCoroutine(Coroutine co)
        {
            while (!co._done)
            {
                IEnumerator top = co._stack.Peek();
                bool moved;
                try
                {
                    moved = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                    co.Stop();
                    return;
                }
                if (co._done)
                {
                    return;
                }
                if (!moved)
                {
                    co._stack.Pop();
                    if (co._stack.Count == 0)
                    {
                        co.Stop();
                    }
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    co._stack.Push((IEnumerator)current);
                    continue;
                }
                co._wait = current;
                co._waitFrame = _frame;
                if (current is WaitForSeconds)
                {
                    co._resumeAt = Time.time + ((WaitForSeconds)current)._seconds;
                }
                return;
            }
        }

        private static bool Ready(Coroutine co)
        {
            if (co._done || co._waitFrame >= _frame)
            {
                return false;
            }
            object w = co._wait;
            if (w is WaitForSeconds)
            {
                return Time.time >= co._resumeAt;
            }
            if (w is AsyncOperation)
            {
                return ((AsyncOperation)w).isDone;
            }
            // Anything else yielded, a Coroutine included, resumes on the next frame; Unity makes
            // a routine that yields another Coroutine wait until that one finishes.
            return true;
        }

        private static void RunCoroutines()
        {
            foreach (Coroutine co in _coroutines.ToArray())
            {
                if (co._owner._destroyed)
                {
                    co.Stop();
                }
                if (Ready(co))
                {
                    StepCoroutine(co);
                }
            }
            _coroutines.RemoveAll(c => c._done);
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time)
        {
            _invokes.Add(new Invocation { owner = owner, method = method, due = Time.time + time });
        }

        private static void RunInvokes()
        {
            foreach (Invocation inv in _invokes.ToArray())
            {
                if (inv.owner._destroyed)
                {
                    _invokes.Remove(inv);
                }
                else if (Time.time >= inv.due)
                {
                    _invokes.Remove(inv);
                    // A method name that is not found is skipped without a word here; Unity logs
                    // an error that the method couldn't be called.
                    CallMessage(inv.owner, inv.method, null);
                }
            }
        }

        // ---- destroy and scenes ----

        internal static void QueueDestroy(Object obj)
        {
            _destroyQueue.Add(obj);
        }

        private static void ProcessDestroys()
        {
            while (_destroyQueue.Count > 0)
            {
                Object[] list = _destroyQueue.ToArray();
                _destroyQueue.Clear();
                foreach (Object o in list)
                {
                    DestroyNow(o);
                }
            }
        }

        private static void DestroyNow(Object obj)
        {
            if (obj._destroyed)
            {
                return;
            }
            GameObject go = obj as GameObject;
            if (go != null)
            {
                List<GameObject> tree = go.Tree();
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g._components.ToArray())
                    {
                        EndBehaviour(c);
                    }
                }
                go.transform.SetParentLocal(null);
                foreach (GameObject g in tree)
                {
                    foreach (Component c in g._components)
                    {
                        c._destroyed = true;
                    }
                    g._destroyed = true;
                    _objects.Remove(g);
                }
            }
            else
            {
                obj._destroyed = true;
            }
        }

        // OnDisable and OnDestroy of a behaviour being destroyed
        private static void EndBehaviour(Component c)
        {
            MonoBehaviour mb = c as MonoBehaviour;
            if (mb == null || mb._destroyed)
            {
                return;
            }
            mb.StopAllCoroutines();
            if (mb._on)
            {
                mb._on = false;
                CallMessage(mb, "OnDisable", null);
            }
            if (mb._awoken)
            {
                CallMessage(mb, "OnDestroy", null);
            }
            mb._destroyed = true;
            _behaviours.Remove(mb);
        }

        internal static AsyncOperation LoadScene(string name)
        {
            if (name == null || !_builders.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            // Here the load always completes at the end of the next frame; in Unity it can take
            // several frames.
            AsyncOperation op = new AsyncOperation { _frame = _frame };
            _loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
            return op;
        }

        private static void ProcessLoads()
        {
            // a load finishes on a later frame than the one that asked for it
            List<KeyValuePair<string, AsyncOperation>> loads = _loads.FindAll(l => l.Value._frame < _frame);
            _loads.RemoveAll(l => l.Value._frame < _frame);
            foreach (KeyValuePair<string, AsyncOperation> load in loads)
            {
                foreach (GameObject go in LiveObjects())
                {
                    if (!go._destroyed && go.transform.parent == null && !go._keep)
                    {
                        DestroyNow(go);
                    }
                }
                _activeScene = load.Key;
                try
                {
                    _builders[load.Key]();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                }
                load.Value.isDone = true;
                ProcessDestroys();
                // as in the engine, a routine waiting for the load goes on before the new scene's Start
                foreach (Coroutine co in _coroutines.ToArray())
                {
                    if (co._wait == load.Value && !co._done && !co._owner._destroyed)
                    {
                        StepCoroutine(co);
                    }
                }
            }
        }
    }

    public class Time
    {
        public static float deltaTime { get; internal set; }
        // stand-in extra: the frame step without timeScale (DOTween and FairyGUI stand-ins)
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
    }

    /// <summary>
    /// Only Escape is defined; Unity's KeyCode has every key, with this same value for Escape.
    /// </summary>
    public enum KeyCode
    {
        Escape = 27
    }

    /// <summary>
    /// Unity also has Moved (1), Ended (3) and Canceled (4).
    /// </summary>
    public enum TouchPhase
    {
        Began = 0,
        Stationary = 2
    }

    /// <summary>
    /// Unity's Touch also carries fingerId, deltaPosition and more; only phase and position exist
    /// here.
    /// </summary>
    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public class Input
    {
        internal static Touch[] _touches = new Touch[0];
        internal static HashSet<KeyCode> _keys = new HashSet<KeyCode>();

        public static Touch[] touches
        {
            get { return (Touch[])_touches.Clone(); }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return _keys.Contains(key);
        }

        /// <summary>
        /// Touches and keys last one frame only; in Unity a finger held down stays in Input.touches
        /// frame after frame, with phase Moved or Stationary.
        /// </summary>
        internal static void Clear()
        {
            _touches = new Touch[0];
            _keys = new HashSet<KeyCode>();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = EngineHost._activeScene };
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return EngineHost.LoadScene(sceneName);
        }
    }
}
