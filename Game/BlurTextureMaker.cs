/*
 * Captures the main camera into a screen-sized render texture and shows it on a UI texture.
 */
using UnityEngine;

/// <summary>
/// UI相机上的模糊背景：Generate把主相机画面渲染到一张屏幕大小的RenderTexture，交给绑定的UITexture用模糊shader显示
/// </summary>
public class BlurTextureMaker : MonoBehaviour
{
    public Shader BlurUIShader = null;

    public UITexture Texture = null;

    public ShowBlurUITexture mBindShowBlurUITexture = null;

    const string BlurUIShaderName = "Unlit/BlurUI";

    RenderTexture mRenderTexture = null;

    public void Init()
    {
        // The shader is looked up by name only when none was assigned.
        if (BlurUIShader == null)
            BlurUIShader = Shader.Find(BlurUIShaderName);
    }

    public void Generate()
    {
        Camera camera = Camera.main;
        if (Texture == null || camera == null)
            return;
        // The texture is reused while the screen size stays the same; a resize creates a new one
        // with a 24-bit depth buffer.
        if (mRenderTexture == null || mRenderTexture.width != Screen.width || mRenderTexture.height != Screen.height)
            mRenderTexture = new RenderTexture(Screen.width, Screen.height, 24);
        // The camera's own target is restored after the one-off render, so its normal output is
        // unchanged.
        RenderTexture old = camera.targetTexture;
        camera.targetTexture = mRenderTexture;
        camera.Render();
        camera.targetTexture = old;
        Texture.mainTexture = mRenderTexture;
    }
}
