/*
 * In each LateUpdate, projects two world-space corner markers through sourceCamera and sets this
 * camera's viewport to the screen area between them, scaling its orthographic size by that area's
 * height. It does nothing until both markers are assigned, and Start falls back to Camera.main
 * when no source camera is set.
 */
using UnityEngine;

/// <summary>
/// Viewport camera functionality.
/// </summary>

[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	/// <summary>
	/// Cache necessary components.
	/// </summary>

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	/// <summary>
	/// Adjust the camera's parameters.
	/// </summary>

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Corners are normalized to 0 to 1: on a 1000×500 screen, tl (100,400) and br
			// (300,100) give x 0.1, y 0.2, width 0.2 and height 0.6; bottomRight supplies the
			// lower edge because screen y grows upward.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			float ratio = fullSize * rect.height;

			// The comparisons avoid reassigning unchanged values every frame.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != ratio) mCam.orthographicSize = ratio;
		}
	}
}
