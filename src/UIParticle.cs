/*
 * Shows a particle prefab inside an interface component. An invisible 1x1 graph child holds a
 * GoWrapper around the instantiated object, which draws it within the interface tree. The prefab
 * is instantiated on the first Play, which also attaches a UIParticleMonitor whose completion is
 * forwarded to onPlayComplete. Stop does nothing until then.
 */
using FairyGUI;
using UnityEngine;

public class UIParticle : GComponent
{
    public EventListener onPlayComplete;
    private GameObject _prefabs;
    private GameObject _particle;
    private GGraph _holder;//占位对象，用于承载包装后的粒子对象
    private GoWrapper _wrapper;
    private GComponent _parent;
    private UIParticleMonitor _monitor;
    private bool _autoPlay = true;
    private bool _needZoom = true;//是否默认对其做缩放（uiparticle默认编辑的特效预设时在世界空间的单位与ugui的单位差的位数关系，这在编辑2d特效时很有用，但在3d无用，所以需要可配置）

    /// <summary>
    /// UIParticle
    /// U3D的粒子特效UI化，通过GoWrapper包装后显示在UI中
    /// </summary>
    /// <param name="prefabs">特效预设prefabs</param>
    /// <param name="autoPlay">自动播放</param>
    public UIParticle(GameObject prefabs, bool autoPlay = true, bool needZoom = true)
    {
        _prefabs = prefabs;
        _autoPlay = autoPlay;
        _needZoom = needZoom;
        onPlayComplete = new EventListener(this, "onPlayComplete");
        // _holder is always null at this point, so the placeholder always exists before
        // Instantiate needs it.
        if (_holder == null)
        {
            _holder = new GGraph();
            _holder.DrawRect(1, 1, 0, Color.red, Color.red);
            _holder.alpha = 0;
            AddChild(_holder);
        }
        // Play runs inside the constructor, so with autoPlay the prefab is instantiated before the
        // caller has added this component to any parent.
        if (_autoPlay)
        {  
           Play();
        }
    }

    public GameObject particle { get { return _particle; } }

    public override void Dispose()
    {
        if (_holder != null)
        {
            _holder.Dispose();
            _holder = null;
        }
        if (_wrapper != null)
        {
            _wrapper.Dispose();
            _wrapper = null;
        }
        // Cleared so that a completion the monitor fires after disposal finds no listener and does
        // nothing.
        onPlayComplete = null;
        base.Dispose();
    }

    /// <summary>
    /// 实例化粒子对象
    /// </summary>
    public void Instantiate()
    {
        _particle = GameObject.Instantiate(_prefabs);
        if (_needZoom){ 
            _particle.transform.localScale = new Vector3(100, 100, 100);
        }
        _monitor = _particle.AddComponent<UIParticleMonitor>();
        // The monitor's Start stops the emitters when this is false.
        _monitor.autoPlay = _autoPlay;
        _monitor.onPlayComplete = ()=> 
        {
            if (onPlayComplete != null)
            {
                onPlayComplete.Call();
            }
        };
        _wrapper = new GoWrapper(_particle);
        _wrapper.supportStencil = true;
        _holder.SetNativeObject(_wrapper);
    }

    public void SetScaleLength(float length)
    {
        // Only the first ParticleSystemRenderer in the hierarchy changes, and _particle is null
        // until Instantiate has run.
        ParticleSystemRenderer part = _particle.GetComponentInChildren<ParticleSystemRenderer>();
        if (part != null)
        {
            part.lengthScale = length;
        }
    }

    /// <summary>
    /// 自动播放
    /// </summary>
    public bool autoPlay
    {
        get { return _autoPlay; }
        set
        {
            if (_autoPlay == value) return;
            _autoPlay = value;
            if (_autoPlay)
                Play();
            else
                Stop();
        }
    }

    public void Play()
    {
        // The first Play instantiates; later calls only restart the emitters.
        if (_monitor == null)
        {
            Instantiate();
        }
        // Played now, so the monitor's Start must not stop the emitters.
        _monitor.autoPlay = true;
        _monitor.Play();
    }

    public void Stop()
    {
        if (_monitor == null)
        {
            return;
        }
        _monitor.Stop();
    }
}
