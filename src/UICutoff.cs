/*
 * Passes a rectangle named _Rect to the material of this object's RawImage, describing where
 * another RectTransform lies over it. Cutoff converts both rects to screen space through the
 * outermost parent Canvas and expresses the target as fractions of this object's rect. It then
 * flips the vertical axis and writes the vector. Reset writes a zero vector instead, and Start
 * runs Cutoff once when targetRectTransform is assigned.
 */
using UnityEngine;
using UnityEngine.UI;

public class UICutoff : MonoBehaviour {
    public RectTransform targetRectTransform;

    // =========================================================================
    // Object lifecycle
    private void Start() {
        if (targetRectTransform != null) {
            Cutoff(targetRectTransform);
        }
    }

    // =========================================================================
    // Public

    public void Cutoff(RectTransform targetRect) {
        // GetComponentsInParent lists components from this object upward, so the last entry is the
        // outermost Canvas. With no Canvas above, the array is empty and the index throws.
        var canvases = gameObject.GetComponentsInParent<Canvas>();
        var canvas = canvases[canvases.Length - 1];

        // This object needs both a RectTransform and a RawImage. Both screen rects are measured
        // with y pointing down from the top edge.
        var rectTransform = GetComponent<RectTransform>();
        var screenRect = GetScreenRect(rectTransform, canvas);
        var targetScreenRect = GetScreenRect(targetRect, canvas);

        var rawImg = GetComponent<RawImage>();
        var material = rawImg.material;

        // Each component is a target edge as a fraction of this rect: x and z are left and right,
        // y and w are top and bottom counted from the top. A zero width or height here yields
        // infinities or NaN.
        var cutoffRect = new Vector4(
            (targetScreenRect.x - screenRect.x) / screenRect.width,
            (targetScreenRect.y - screenRect.y) / screenRect.height,
            (targetScreenRect.xMax - screenRect.x) / screenRect.width,
            (targetScreenRect.yMax - screenRect.y) / screenRect.height);

        // Mirrors the band about 0.5 so that y and w count from the bottom. A target covering the
        // top quarter (y 0, w 0.25) has height 0.25 and center 0.125. The center flips to 0.875,
        // giving y 0.75 and w 1.0.
        var cutoffHeight = cutoffRect.w - cutoffRect.y;
        var centerY = cutoffRect.y + cutoffHeight / 2f;
        var flippedCenterY = 0.5f + (0.5f - centerY);
        cutoffRect.Set(cutoffRect.x, flippedCenterY - cutoffHeight / 2f, cutoffRect.z, flippedCenterY + cutoffHeight / 2f);

        material.SetVector("_Rect", cutoffRect);
    }

    /// <summary>
    /// Zeroing _Rect replaces whatever Cutoff wrote. Unity also calls a MonoBehaviour method named
    /// Reset in the editor when the component is added or reset from its menu.
    /// </summary>
    public void Reset() {
        var cutoffRect = Vector4.zero;

        var rawImg = GetComponent<RawImage>();
        var material = rawImg.material;

        material.SetVector("_Rect", cutoffRect);
    }

    // =========================================================================
    // Impelement

    public static Rect GetScreenRect(RectTransform rectTransform, Canvas canvas) {
        var worldCorners = new Vector3[4];
        var screenCorners = new Vector3[2];

        rectTransform.GetWorldCorners(worldCorners);

        // Camera and world-space canvases project through the canvas camera. Overlay canvases pass
        // a null camera, for which WorldToScreenPoint takes world positions as screen positions.
        if (canvas.renderMode == RenderMode.ScreenSpaceCamera || canvas.renderMode == RenderMode.WorldSpace) {
            screenCorners[0] = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, worldCorners[1]);
            screenCorners[1] = RectTransformUtility.WorldToScreenPoint(canvas.worldCamera, worldCorners[3]);
        } else {
            screenCorners[0] = RectTransformUtility.WorldToScreenPoint(null, worldCorners[1]);
            screenCorners[1] = RectTransformUtility.WorldToScreenPoint(null, worldCorners[3]);
        }

        // worldCorners[1] is top-left and worldCorners[3] bottom-right. Flipping y makes top-left the
        // origin, so the size stays positive.
        screenCorners[0].y = Screen.height - screenCorners[0].y;
        screenCorners[1].y = Screen.height - screenCorners[1].y;

        // For example, with Screen.height at 1080, a top-left at screen y 900 and a bottom-right
        // at y 600 become 180 and 480, giving a Rect at y 180 with height 300.
        return new Rect(screenCorners[0], screenCorners[1] - screenCorners[0]);
    }
}
