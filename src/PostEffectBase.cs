/*
 * Lazily builds and caches a material from the assigned shader for a camera post-effect, and
 * returns null while the shader is missing or unsupported.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
public class PostEffectBase : MonoBehaviour {

    public Shader shader;
    private Material _material;

    public Material _Material {
        get {
            // A failed attempt leaves the cache null, so every access tries again until a
            // supported shader is assigned.
            if (_material == null) {
                _material = GenerateMaterial (shader);
            }
            return _material;
        }
    }

    protected Material GenerateMaterial (Shader shader)
    {
        if (shader == null) {
            return null;
        }
        if (!shader.isSupported) {
            return null;
        }
        var mat = new Material (shader);
        mat.hideFlags = HideFlags.DontSave;
        if (mat) {
            return mat;
        }
        return null;
    }
}
