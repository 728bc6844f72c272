/*
 * Swaps a text display object's material for one built from the text shader with the BLEND_TEXTURE
 * keyword, so the text renders with a blend texture bound as _BlendTex. Assigning target installs
 * that material and hooks the mesh modifier. Update binds the texture. Dispose puts back the saved
 * material and destroys the created one.
 */
using System.Collections.Generic;
using FairyGUI;
using UnityEngine;

/// <summary>
/// 替换纹理的滤镜（比如替换字顏色的用叠加纹理方式来改变字颜色效果）
/// </summary>
public class TextBlendTextureFilter : IFilter
{
    Texture _blendTexture;
    DisplayObject _target;
    Material _material;
    Material _savedMaterial;
    bool _isRotate90Degrees;
    bool _isRepeat;
    Stack<Color> _colorPool;

    /// <summary>
    /// 扩展的字体材质
    /// </summary>
    public TextBlendTextureFilter(Texture blendTexture, bool isRotate90Degrees = false, bool isRepeat = false)
    {
        _blendTexture = blendTexture;
        _isRotate90Degrees = isRotate90Degrees;
        _isRepeat = isRepeat;
        _colorPool = new Stack<Color>();
    }

    public DisplayObject target
    {
        get
        {
            return _target;
        }
        set
        {
            // A target assigned before gets its own material and mesh back.
            if (_target != null)
            {
                _target.material = _savedMaterial;
                _target.graphics.meshModifier -= OnMeshModifier;
            }
            _target = value;
            // Built once, on the first assignment, and reused if the target is assigned again.
            if (_material == null)
            {
                _material = new Material(ShaderConfig.GetShader(ShaderConfig.textShader));
                _material.hideFlags = DisplayOptions.hideFlags;
                _material.EnableKeyword(FILTER_KEY[0]);
            }
            // Kept so that Dispose can restore the object's own material.
            _savedMaterial = _target.material;
            _target.material = _material;

            _target.graphics.meshModifier += OnMeshModifier;
            // Forces a rebuild so that the new material and the modifier apply right away.
            _target.graphics.UpdateMesh();
        }
    }

    static readonly string[] FILTER_KEY = new string[] { "BLEND_TEXTURE" };

    public void Dispose()
    {
        _blendTexture = null;
        _target.material = _savedMaterial;
        if (_material != null)
            GameObject.Destroy(_material);
        _material = null;
        _savedMaterial = null;
        _target.graphics.meshModifier -= OnMeshModifier;
        _target = null;
        _colorPool.Clear();
        _colorPool = null;
    }

    void OnMeshModifier()
    {
    }

    /// <summary>
    /// _material exists only after target has been set, so Update must not run before then.
    /// </summary>
    public void Update()
    {
        _material.SetTexture("_BlendTex", _blendTexture);
    }
}
