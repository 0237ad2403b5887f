using UnityEngine;

/// <summary>
/// This script makes it possible to resize the camera's viewport and at the same time retain the same scale for the objects it's looking at regardless of the aspect ratio.
/// To make this happen, attach it to the camera and specify the target orthographic size. The script will do the rest.
/// </summary>

[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour {
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start()
	{
		mCam = camera;
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 topLeftPos = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 bottomRightPos = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen points are normalised to 0..1. The bottom-right point gives the rect's y,
			// because screen y grows upward from the bottom edge.
			Rect rect = new Rect(
				topLeftPos.x / Screen.width,
				bottomRightPos.y / Screen.height,
				(bottomRightPos.x - topLeftPos.x) / Screen.width,
				(topLeftPos.y - bottomRightPos.y) / Screen.height);
			
			// Keeps on-screen scale as the viewport shrinks; for example fullSize 1 and rect
			// height 0.25 give size 0.25.
			float size = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
