/*
 * Depth-of-field effect that makes the camera produce a depth texture. Each frame it blits the
 * image through a material built from shader, with focal distance 0 and OffsetDistance. Start
 * disables the component when image effects or the shader are unsupported.
 */
using UnityEngine;

public class MyDepthOfField : MonoBehaviour
{
    public Shader shader;

    public float OffsetDistance;

    private Material m_Material;

    Camera _camera;

    private void Awake()
    {
        _camera = GetComponent<Camera>();
    }

    private void OnEnable()
    {
        _camera.depthTextureMode |= DepthTextureMode.Depth;
    }

    protected virtual void Start()
    {
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }

        if (!shader || !shader.isSupported)
            enabled = false;
    }

    /// <summary>
    /// Built on first use and marked DontSave so it is never saved with the scene; OnDisable
    /// destroys it.
    /// </summary>
    protected Material material
    {
        get
        {
            if (m_Material == null)
            {
                m_Material = new Material(shader);
                m_Material.hideFlags = HideFlags.DontSave;
            }
            return m_Material;
        }
    }

    protected virtual void OnDisable()
    {
        if (m_Material)
        {
            Destroy(m_Material);
        }
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        material.SetFloat("focalDistance01", 0.0f);
        material.SetFloat("_OffsetDistance", OffsetDistance);
        Graphics.Blit(source, destination, material);
    }
}
