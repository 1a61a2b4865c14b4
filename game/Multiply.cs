/*
 * Each frame, renders the source camera and then the destination camera into one shared
 * RenderTexture, copying each image into its own screen-sized Texture2D. It then multiplies the
 * two images channel by channel and stores the product in destinationRender. Camera settings and
 * the active RenderTexture are restored before the pixel math.
 */
using UnityEngine;

public class Multiply : MonoBehaviour {

    public Camera source;
    public Camera destination;
    public RenderTexture renderTexture;

    Texture2D sourceRender;
    Texture2D destinationRender;

    void Start () {
        renderTexture = new RenderTexture(Screen.width, Screen.height, 24);
        sourceRender = new Texture2D(Screen.width, Screen.height);
        destinationRender = new Texture2D(Screen.width, Screen.height);
    }
	
	void Update () {
        // ReadPixels copies from RenderTexture.active, so the shared texture must stay active
        // through both reads.
        RenderTexture prev = RenderTexture.active;
        RenderTexture.active = renderTexture;
        RenderTexture sourcePrev = source.targetTexture;
        source.targetTexture = renderTexture;
        source.Render();
        sourceRender.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
        source.targetTexture = sourcePrev;
        Color destinationBackgroundColor = destination.backgroundColor;
        // Where the destination camera draws nothing, red remains, so a source pixel (0.5, 0.8,
        // 0.3, 1) becomes (0.5, 0, 0, 1).
        destination.backgroundColor = Color.red;
        RenderTexture dest = destination.targetTexture;
        destination.targetTexture = renderTexture;
        destination.Render();
        destinationRender.ReadPixels(new Rect(0, 0, renderTexture.width, renderTexture.height), 0, 0);
        destination.targetTexture = dest;
        destination.backgroundColor = destinationBackgroundColor;
        RenderTexture.active = prev;
        Color[] sourcePixels = sourceRender.GetPixels();
        Color[] destinationPixels = destinationRender.GetPixels();
        for (int i = 0; i < sourcePixels.Length; i++) {
            destinationPixels[i] = new Color(sourcePixels[i].r * destinationPixels[i].r / 1f, sourcePixels[i].g * destinationPixels[i].g / 1f, sourcePixels[i].b * destinationPixels[i].b / 1f, sourcePixels[i].a * destinationPixels[i].a / 1f);
        }
        destinationRender.SetPixels(destinationPixels);
        destinationRender.Apply();
    }
}
