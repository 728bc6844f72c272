// Stand-in for part of FairyGUI: the display layer (DisplayObject, Container, Stage, GoWrapper,
// NGraphics, StageCamera), the config statics (UIConfig, DisplayOptions, ShaderConfig) and the
// per-frame driver. Nothing is drawn; every display object only owns a GameObject.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace FairyGUI
{
    public class DisplayOptions
    {
        public static HideFlags hideFlags = HideFlags.None;
    }

    public class ShaderConfig
    {
        public static string textShader = "FairyGUI/Text";

        private static readonly Dictionary<string, Shader> _shaders = new Dictionary<string, Shader>();

        public static Shader GetShader(string name)
        {
            Shader shader;
            if (!_shaders.TryGetValue(name, out shader))
            {
                shader = new Shader(name);
                _shaders[name] = shader;
            }
            return shader;
        }
    }

    public class UIConfig : MonoBehaviour
    {
        public static string defaultFont = "";
        public static float buttonSoundVolumeScale = 1f;
    }

    public interface IFilter
    {
        DisplayObject target { get; set; }
        void Update();
        void Dispose();
    }

    // Mesh holder of a display object; there is no mesh, so UpdateMesh only runs the modifiers.
    public class NGraphics
    {
        public delegate void MeshModifier();

        public MeshModifier meshModifier;

        public void UpdateMesh()
        {
            if (meshModifier != null)
            {
                meshModifier();
            }
        }
    }

    public class DisplayObject : EventDispatcher
    {
        private Material _material;
        private NGraphics _graphics;

        internal GameObject gameObject;
        public Transform cachedTransform { get; private set; }

        internal DisplayObject(string gameObjectName)
        {
            CreateGameObject(gameObjectName);
        }

        public NGraphics graphics
        {
            get
            {
                if (_graphics == null)
                {
                    _graphics = new NGraphics();
                }
                return _graphics;
            }
        }

        public virtual Material material
        {
            get { return _material; }
            set { _material = value; }
        }

        internal void SetParent(DisplayObject parent)
        {
            if (cachedTransform != null)
            {
                cachedTransform.parent = parent != null ? parent.cachedTransform : null;
            }
        }

        public virtual void Dispose()
        {
            if (gameObject != null)
            {
                UnityEngine.Object.Destroy(gameObject);
                gameObject = null;
            }
        }

        private void CreateGameObject(string name)
        {
            // as in FairyGUI, UI game objects survive scene loads
            gameObject = new GameObject(name);
            gameObject.hideFlags = DisplayOptions.hideFlags;
            cachedTransform = gameObject.transform;
            UnityEngine.Object.DontDestroyOnLoad(gameObject);
        }
    }

    public class Container : DisplayObject
    {
        internal Container(string gameObjectName) : base(gameObjectName)
        {
        }
    }

    // Holds a plain GameObject (a model, a particle effect) inside the UI tree.
    public class GoWrapper : DisplayObject
    {
        private GameObject _wrapTarget;

        public bool supportStencil;

        public GoWrapper(GameObject go) : base("GoWrapper")
        {
            _wrapTarget = go;
            if (go != null)
            {
                go.transform.parent = cachedTransform;
            }
        }

        public override void Dispose()
        {
            if (_wrapTarget != null)
            {
                UnityEngine.Object.Destroy(_wrapTarget);
                _wrapTarget = null;
            }
            base.Dispose();
        }
    }

    public class StageCamera : MonoBehaviour
    {
        public static Camera main;

        // the stage camera is made with the stage
        static StageCamera()
        {
            Stage stage = Stage.inst;
        }
    }

    public class Stage : Container
    {
        private static Stage _inst;
        private readonly AudioSource _audio;

        // touches come from the host through HostInput, never from the screen, so never on UI
        public static bool isTouchOnUI
        {
            get { return false; }
        }

        public static Stage inst
        {
            get
            {
                if (_inst == null)
                {
                    _inst = new Stage();
                    StageEngine.Create();
                }
                return _inst;
            }
        }

        private Stage() : base("Stage")
        {
            _audio = gameObject.AddComponent<AudioSource>();
        }

        // scales every one-shot UI sound
        public float soundVolume { get; set; } = 1f;

        // played on the stage's own source
        public void PlayOneShotSound(AudioClip clip, float volumeScale)
        {
            _audio.PlayOneShot(clip, volumeScale * soundVolume);
        }

        public void PlayOneShotSound(AudioClip clip)
        {
            PlayOneShotSound(clip, 1f);
        }

        // One frame of the UI: timers, tweens, transitions, then each shown window's OnUpdate.
        internal static void Tick(float dt)
        {
            Timers.inst.Update(dt);
            GTween.Update(dt);
            Transition.UpdateAll(dt);
            foreach (GObject obj in GRoot.inst.GetChildren())
            {
                Window win = obj as Window;
                if (win == null || win.parent != GRoot.inst)
                {
                    continue;
                }
                try
                {
                    win.InternalUpdate();
                }
                catch (Exception e)
                {
                    Debug.LogError(e.ToString());
                }
            }
        }
    }

    // The per-frame driver: a MonoBehaviour on its own kept GameObject, plus the stage camera
    // (orthographic).
    internal class StageEngine : MonoBehaviour
    {
        internal static void Create()
        {
            GameObject cameraGo = new GameObject("Stage Camera");
            cameraGo.hideFlags = HideFlags.DontSave;
            UnityEngine.Object.DontDestroyOnLoad(cameraGo);
            StageCamera.main = cameraGo.AddComponent<Camera>();
            StageCamera.main.orthographic = true;
            cameraGo.AddComponent<StageCamera>();

            GameObject go = new GameObject("FairyGUI Engine");
            go.hideFlags = HideFlags.DontSave;
            UnityEngine.Object.DontDestroyOnLoad(go);
            go.AddComponent<StageEngine>();
        }

        private void Update()
        {
            Stage.Tick(Time.unscaledDeltaTime);
        }
    }
}
