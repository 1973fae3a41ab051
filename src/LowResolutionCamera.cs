/*
 * Renders this camera into a small point-filtered texture sized width × height. A child camera
 * then copies that texture onto its own target, which gives a pixelated view.
 */
using UnityEngine;

/// <summary>
/// 低解像度表示用
/// </summary>
public class LowResolutionCamera : MonoBehaviour
{
    public RenderTexture renderTexture;
    public Material material;
    public LayerMask cullingMaskLlayer;

    [SerializeField, Range(1, 1136)]
    public int width = 166;

    [SerializeField, Range(1, 640)]
    public int height = 144;

    void Start()
    {


        // The texture has a 24-bit depth buffer; no mipmaps and point filtering keep each pixel a
        // hard block when it is stretched, e.g. 166×144 by default.
        renderTexture = new RenderTexture(width, height, 24);
        renderTexture.useMipMap = false;
        renderTexture.filterMode = FilterMode.Point;
        var c = GetComponent<Camera>();
        c.targetTexture = renderTexture;


        material = new Material(Shader.Find("Unlit/Texture"));

        GameObject smallCamera = new GameObject("Camera");
        var cam = smallCamera.AddComponent<Camera>();
        cam.cullingMask =0;
        cam.transform.parent = this.transform;
        cam.clearFlags = CameraClearFlags.SolidColor;

        cam.cullingMask = cullingMaskLlayer;
        // The blit runs after everything the child camera draws, so the low-resolution image goes
        // onto its target last.
        UnityEngine.Rendering.CommandBuffer cb = new UnityEngine.Rendering.CommandBuffer();
        cb.Blit(renderTexture, UnityEngine.Rendering.BuiltinRenderTextureType.CameraTarget);
        cam.AddCommandBuffer(UnityEngine.Rendering.CameraEvent.AfterEverything, cb);
    }

    // The texture and material made in Start go with the camera.
    void OnDestroy()
    {
        Destroy(renderTexture);
        Destroy(material);
    }
}
