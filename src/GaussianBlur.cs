/*
 * Blurs a camera's output. OnPreRender points the camera at a downsampled temporary texture.
 * OnPostRender runs iteration rounds of vertical then horizontal _Material passes between two
 * buffers, draws the result to the screen and releases every temporary. Both steps run only while
 * _Material is set, and they must pair so the texture is freed.
 */
using UnityEngine;

[ExecuteInEditMode]
public class GaussianBlur : PostEffectBase
{
    public float BlurRadius = 1.0f;
    public int downSample = 2;
    public int iteration = 1;

    RenderTexture temp;

    Camera _camera;

    readonly int OFFSET = Shader.PropertyToID("_offsets");

    private void Awake()
    {
        _camera = GetComponent<Camera>();
    }

    void Start()
    {
    }

    void OnPreRender()
    {
        if (_Material)
        {
            // Each shift halves the size: with downSample 2, a 1920x1080 screen renders at
            // 480x270.
            temp = RenderTexture.GetTemporary(Screen.width >> downSample, Screen.height >> downSample, 16);
            _camera.targetTexture = temp;
        }
    }

    void OnPostRender()
    {
        if (_Material)
        {
            var buffer0 = RenderTexture.GetTemporary(temp.width, temp.height, 0, temp.format);
            var buffer1 = RenderTexture.GetTemporary(temp.width, temp.height, 0, temp.format);

            Graphics.Blit(temp, buffer0);

            for (int i = 0; i < iteration; i++)
            {
                //垂直高斯模糊
                _Material.SetVector(OFFSET, new Vector4(0, BlurRadius, 0, 0));
                Graphics.Blit(buffer0, buffer1, _Material);

                //水平高斯模糊
                _Material.SetVector(OFFSET, new Vector4(BlurRadius, 0, 0, 0));
                Graphics.Blit(buffer1, buffer0, _Material);
            }
            // The camera target is cleared before the final blit so the null destination reaches
            // the screen and the next OnPreRender can set a fresh texture.
            _camera.targetTexture = null;
            Graphics.Blit(buffer0, null as RenderTexture);

            RenderTexture.ReleaseTemporary(temp);
            RenderTexture.ReleaseTemporary(buffer0);
            RenderTexture.ReleaseTemporary(buffer1);
        }
    }
}
