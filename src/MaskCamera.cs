/*
 * Sits on the spa's mask camera. The camera paints the mask while GameManager reports masking
 * and keeps its strokes between frames; when shouldClearRender is set, the next frame wipes them
 * once and the flag is cleared.
 */
using UnityEngine;

public class MaskCamera : MonoBehaviour
{
    public bool shouldClearRender;

    void Update()
    {
        Camera maskCamera = GetComponent<Camera>();
        maskCamera.enabled = GameManager.instance.maskingEnabled;
        if (shouldClearRender)
        {
            maskCamera.clearFlags = CameraClearFlags.SolidColor;
            shouldClearRender = false;
        }
        else
        {
            maskCamera.clearFlags = CameraClearFlags.Depth;
        }
    }
}
