/*
 * Fits the camera viewport to a centred 9:16 area once at startup, trimming either its height or
 * its width so that bars appear at the edges.
 */
using UnityEngine;

public class Cameamain : MonoBehaviour
{
    private void Awake()
    {
        Camera camera = GetComponent<Camera>();
        Rect rect = camera.rect;
        // Example: 720x1600 gives 0.45 / 0.5625 = 0.8, so the height becomes 0.8 and y becomes
        // 0.1.
        float scaleheight = ((float)Screen.width / Screen.height) / 0.5625f;
        float scalewidth = 1f / scaleheight;
        if (scaleheight < 1)
        {
            rect.height = scaleheight;
            rect.y = (1f - scaleheight) / 2f;
        }
        else
        {
            rect.width = scalewidth;
            rect.x = (1f - scalewidth) / 2f;
        }

        camera.rect = rect;
    }
}
