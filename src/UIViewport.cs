using UnityEngine;
/// <summary>
/// Align the 3D object to the UI panel's specified points, such as the top left and bottom right corners.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera		sourceCamera;
	public Transform	topLeft;
	public Transform	bottomRight;
	public float		fullSize = 1f;
	
	private Camera		mCam;
	
	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}
	
	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint (topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint (bottomRight.position);
			// Normalized viewport rect from the corners' screen points; y starts at the
			// bottom-right because screen y grows upward.
			Rect v = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			// For example, fullSize 1 over half the screen height gives size 0.5.
			float s = fullSize * v.height;
			
			if (v != mCam.rect) mCam.rect = v;
			if (mCam.orthographicSize != s) mCam.orthographicSize = s;
		}
	}
}
