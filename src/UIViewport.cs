/*
 * Each late update, turns the screen positions of two marker transforms into a normalized viewport
 * rect and sets the orthographic size to match.
 */
using UnityEngine;

/// <summary>
/// This script, attached to a camera, will position and resize that camera's viewport.
/// </summary>

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
    public Camera sourceCamera;
    public Transform topLeft;
    public Transform bottomRight;
    public float fullSize = 1f;

    private Camera mCam;

	void Start ()
    {
        mCam = camera;

        // With no source camera set, the main camera projects the markers.
        if (sourceCamera == null)
        {
            sourceCamera = Camera.main;
        }
    }

    
    void LateUpdate ()
    {
        if (topLeft != null && bottomRight != null)
        {
            Vector3 topLeftWorldPosition = sourceCamera.WorldToScreenPoint(topLeft.position);
            Vector3 bottomRightWorldPosition = sourceCamera.WorldToScreenPoint(bottomRight.position);

            // The viewport origin is at the bottom left, so y comes from bottomRight. On a
            // 1000x500 screen with markers at (100,400) and (600,150), the rect is (0.1, 0.3, 0.5,
            // 0.5).
            Rect viewportRect = new Rect(topLeftWorldPosition.x / Screen.width, bottomRightWorldPosition.y / Screen.height,
                                (bottomRightWorldPosition.x - topLeftWorldPosition.x) / Screen.width,
                                (topLeftWorldPosition.y - bottomRightWorldPosition.y) / Screen.height);

            // The size scales with rect height, so a height of 0.5 gives half of fullSize.
            float orthoSize = fullSize * viewportRect.height;

            if (viewportRect != mCam.rect)
            {
                mCam.rect = viewportRect;
            }
            if (mCam.orthographicSize != orthoSize)
            {
                mCam.orthographicSize = orthoSize;
            }
        }
    }
}
