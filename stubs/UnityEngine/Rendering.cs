// Stand-in for part of the Unity engine: camera, renderers, materials, textures, meshes, particles and animator.
// Nothing is drawn; these keep what the game sets and read it back. The animator plays placeholder clips: a
// state that its controller describes (format in PrefabReader.cs) raises its events and moves on at its end.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum DepthTextureMode
    {
        Depth = 1
    }

    public enum RenderTextureFormat
    {
        Default = 7
    }

    public sealed class Camera : Behaviour
    {
        public int cullingMask { get; set; } = -1;
        public DepthTextureMode depthTextureMode { get; set; }
        public RenderTexture targetTexture { get; set; }
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;

        // the first enabled camera tagged MainCamera, else the first camera
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Camera cam in EngineHost.LiveComponents<Camera>())
                {
                    if (!cam.enabled || !cam.gameObject.activeInHierarchy)
                    {
                        continue;
                    }
                    if (cam.gameObject.tag == "MainCamera")
                    {
                        return cam;
                    }
                    if (first == null)
                    {
                        first = cam;
                    }
                }
                // Unlike Unity, whose Camera.main gives null when no enabled camera is tagged
                // MainCamera, this stub falls back to the first enabled camera whose object is
                // active.
                return first;
            }
        }

        // a 60 degree perspective camera looking along its local z, or an orthographic one
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // The perspective half height uses a fixed 60 degree vertical view, and the aspect
            // comes from Screen. Unity uses the camera's fieldOfView and its own pixel rect.
            float halfHeight = orthographic ? orthographicSize : position.z * (float)Math.Tan(Math.PI / 6.0);
            float aspect = (float)Screen.width / Screen.height;
            float x = (position.x / Screen.width * 2f - 1f) * halfHeight * aspect;
            float y = (position.y / Screen.height * 2f - 1f) * halfHeight;
            return transform.position + transform.rotation * new Vector3(x, y, position.z);
        }

        // the screen point where the camera sees a world point
        internal Vector2 WorldToScreen(Vector3 point)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (point - transform.position);
            float halfHeight = local.z * (float)Math.Tan(Math.PI / 6.0);
            float aspect = (float)Screen.width / Screen.height;
            return new Vector2((local.x / (halfHeight * aspect) + 1f) * 0.5f * Screen.width, (local.y / halfHeight + 1f) * 0.5f * Screen.height);
        }

        // from the camera through the screen point
        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(transform.position, ScreenToWorldPoint(new Vector3(position.x, position.y, 1f)) - transform.position);
        }
    }

    public class Texture : Object
    {
        internal Texture()
        {
        }
    }

    public sealed class Texture2D : Texture
    {
        internal Texture2D()
        {
        }
    }

    public class RenderTexture : Texture
    {
        internal RenderTexture()
        {
        }

        public int width { get; internal set; }
        public int height { get; internal set; }
        public RenderTextureFormat format { get; internal set; }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer)
        {
            return GetTemporary(width, height, depthBuffer, RenderTextureFormat.Default);
        }

        public static RenderTexture GetTemporary(int width, int height, int depthBuffer, RenderTextureFormat format)
        {
            return new RenderTexture { width = width, height = height, format = format, name = "TempBuffer" };
        }

        public static void ReleaseTemporary(RenderTexture temp)
        {
        }
    }

    public class Graphics
    {
        public static void Blit(Texture source, RenderTexture dest)
        {
        }

        public static void Blit(Texture source, RenderTexture dest, Material mat)
        {
        }
    }

    public sealed class Shader : Object
    {
        private static readonly Dictionary<string, int> _ids = new Dictionary<string, int>();

        // stand-in extra: the engine makes shaders from assets; the FairyGUI stand-in makes them by name here
        public Shader(string shaderName)
        {
            name = shaderName;
        }

        public bool isSupported
        {
            // This is always true in this stub; in Unity it depends on whether the running
            // graphics hardware can use the shader.
            get { return true; }
        }

        public static int PropertyToID(string name)
        {
            int id;
            if (!_ids.TryGetValue(name, out id))
            {
                id = _ids.Count + 1;
                _ids[name] = id;
            }
            return id;
        }
    }

    public class Material : Object
    {
        private readonly HashSet<string> _keywords = new HashSet<string>();
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        private readonly Dictionary<string, Texture> _textures = new Dictionary<string, Texture>();
        private readonly Dictionary<int, Vector4> _vectors = new Dictionary<int, Vector4>();

        public Material(Shader shader)
        {
            if (shader != null)
            {
                name = shader.name;
            }
        }

        internal Material()
        {
        }

        public Color color { get; set; } = Color.white;

        public void EnableKeyword(string keyword)
        {
            _keywords.Add(keyword);
        }

        public void SetFloat(string name, float value)
        {
            _floats[name] = value;
        }

        public void SetTexture(string name, Texture value)
        {
            _textures[name] = value;
        }

        public void SetVector(int nameID, Vector4 value)
        {
            _vectors[nameID] = value;
        }
    }

    public sealed class Mesh : Object
    {
        public Bounds bounds { get; }
    }

    public sealed class MeshFilter : Component
    {
        /// <summary>
        /// There is no setter, so this is always null here; in Unity sharedMesh is settable and
        /// returns the mesh assigned to the filter.
        /// </summary>
        public Mesh sharedMesh { get; }
    }

    public class Renderer : Component
    {
        public Material sharedMaterial { get; set; }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class SkinnedMeshRenderer : Renderer
    {
    }

    public sealed class TrailRenderer : Renderer
    {
        public float time { get; set; } = 5f;

        /// <summary>
        /// In this stub Clear does nothing; Unity's TrailRenderer.Clear removes all points of the
        /// trail.
        /// </summary>
        public void Clear()
        {
        }
    }

    public sealed class ParticleSystemRenderer : Renderer
    {
        public float lengthScale { get; set; } = 2f;
    }

    public sealed class ParticleSystem : Component
    {
        // module values live here; the module structs forward to them
        private float _duration = 5f;
        private bool _loop = true;
        private MinMaxGradient _startColor = Color.white;
        private MinMaxCurve _startLifetime = 5f;
        private bool _emissionEnabled = true;
        private MinMaxCurve _rateOverTime = 10f;
        private readonly Dictionary<int, Burst> _bursts = new Dictionary<int, Burst>();
        private bool _isPlaying;

        // stand-in extra (public in the engine too)
        public bool isPlaying
        {
            get { return _isPlaying; }
        }

        public MainModule main
        {
            get { return new MainModule(this); }
        }

        public EmissionModule emission
        {
            get { return new EmissionModule(this); }
        }

        // with children, as in the engine
        public void Play()
        {
            foreach (ParticleSystem ps in gameObject.Tree().ConvertAll(g => g.GetComponent<ParticleSystem>()))
            {
                if (ps != null)
                {
                    ps._isPlaying = true;
                }
            }
        }

        public void Stop()
        {
            foreach (ParticleSystem ps in gameObject.Tree().ConvertAll(g => g.GetComponent<ParticleSystem>()))
            {
                if (ps != null)
                {
                    ps._isPlaying = false;
                }
            }
        }

        public void Clear()
        {
        }

        public struct MinMaxCurve
        {
            public float constantMin { get; set; }
            public float constantMax { get; set; }

            public static implicit operator MinMaxCurve(float constant)
            {
                return new MinMaxCurve { constantMin = constant, constantMax = constant };
            }
        }

        public struct MinMaxGradient
        {
            public Color color { get; set; }

            public static implicit operator MinMaxGradient(Color color)
            {
                return new MinMaxGradient { color = color };
            }
        }

        public struct Burst
        {
            public MinMaxCurve count { get; set; }
        }

        public struct MainModule
        {
            private readonly ParticleSystem _ps;

            internal MainModule(ParticleSystem ps)
            {
                _ps = ps;
            }

            public float duration
            {
                get { return _ps._duration; }
                set { _ps._duration = value; }
            }

            public bool loop
            {
                get { return _ps._loop; }
                set { _ps._loop = value; }
            }

            public MinMaxGradient startColor
            {
                get { return _ps._startColor; }
                set { _ps._startColor = value; }
            }

            public MinMaxCurve startDelay
            {
                // This is always a zero curve, whatever the system holds; Unity returns the
                // module's configured start delay.
                get { return new MinMaxCurve(); }
            }

            public MinMaxCurve startLifetime
            {
                get { return _ps._startLifetime; }
                set { _ps._startLifetime = value; }
            }

            public MinMaxCurve startSpeed
            {
                // The assigned value is discarded here, while Unity stores it as the start speed
                // of new particles.
                set { }
            }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem _ps;

            internal EmissionModule(ParticleSystem ps)
            {
                _ps = ps;
            }

            public bool enabled
            {
                get { return _ps._emissionEnabled; }
            }

            public MinMaxCurve rateOverTime
            {
                get { return _ps._rateOverTime; }
            }

            public void SetBurst(int index, Burst burst)
            {
                _ps._bursts[index] = burst;
            }
        }
    }

    public class Avatar : Object
    {
    }

    public class RuntimeAnimatorController : Object
    {
        // placeholder clips by state hash
        internal readonly Dictionary<int, AnimatorClip> _clips = new Dictionary<int, AnimatorClip>();
    }

    internal class AnimatorClip
    {
        public float length;
        public int next;
        public readonly List<KeyValuePair<float, string>> events = new List<KeyValuePair<float, string>>();
    }

    public struct AnimatorStateInfo
    {
        internal int _hash;
        internal float _startTime;

        public bool IsName(string name)
        {
            return _hash != 0 && _hash == Animator.StringToHash(name);
        }

        // one unit per second since the state was entered
        public float normalizedTime
        {
            // Unity's normalizedTime is a fraction of the clip length, so one loop gives 1. Here
            // it counts seconds: a state entered at time 2 reads 1.5 at time 3.5.
            get { return _hash == 0 ? 0f : Time.time - _startTime; }
        }
    }

    public class Animator : Behaviour
    {
        private AnimatorStateInfo _state;
        private float _clipTime;
        private readonly Dictionary<int, bool> _bools = new Dictionary<int, bool>();
        private readonly Dictionary<int, int> _ints = new Dictionary<int, int>();

        public bool applyRootMotion { get; set; }
        public Avatar avatar { get; set; }
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        // FNV-1a
        public static int StringToHash(string name)
        {
            unchecked
            {
                uint h = 2166136261;
                foreach (char c in name ?? "")
                {
                    h = (h ^ c) * 16777619;
                }
                return (int)h;
            }
        }

        public void Play(string stateName)
        {
            Play(StringToHash(stateName));
        }

        public void Play(int stateNameHash)
        {
            _state = new AnimatorStateInfo { _hash = stateNameHash, _startTime = Time.time };
            _clipTime = -1f;
        }

        // once a frame: the current state's clip raises the events it has passed, as animation events
        // call methods on the object, and goes on to its next state at its end
        internal void Tick()
        {
            AnimatorClip clip;
            int hash = _state._hash;
            if (!enabled || runtimeAnimatorController == null || !runtimeAnimatorController._clips.TryGetValue(hash, out clip))
            {
                return;
            }
            float from = _clipTime;
            _clipTime = Time.time - _state._startTime;
            foreach (KeyValuePair<float, string> e in clip.events)
            {
                if (e.Key > from && e.Key <= _clipTime && _state._hash == hash)
                {
                    gameObject.SendMessage(e.Value);
                }
            }
            if (_state._hash == hash && clip.next != 0 && _clipTime >= clip.length)
            {
                Play(clip.next);
            }
        }

        public void CrossFade(int stateHashName, float normalizedTransitionDuration)
        {
            // Here the state starts at once with no blend, and the duration is ignored; Unity
            // blends from the current state over that duration.
            Play(stateHashName);
        }

        public void CrossFade(int stateHashName, float normalizedTransitionDuration, int layer, float normalizedTimeOffset)
        {
            // The layer and normalizedTimeOffset are ignored, so the state always starts from its
            // beginning, unlike in Unity.
            Play(stateHashName);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            // A single state is kept, so any layerIndex returns it; Unity keeps a state per layer.
            return _state;
        }

        public void SetBool(string name, bool value)
        {
            SetBool(StringToHash(name), value);
        }

        public void SetBool(int id, bool value)
        {
            _bools[id] = value;
        }

        public void SetInteger(int id, int value)
        {
            _ints[id] = value;
        }
    }
}
