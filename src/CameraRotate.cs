using UnityEngine;

/// <summary>
/// Orbits the camera round the book while the reader drags on empty space; the flips switch it
/// on for the pop-up pages and Cam_Tilt sets isPage while an object is held.
/// </summary>
public class CameraRotate : MonoBehaviour
{
	/// <summary>
	/// Static so Cam_Tilt can set it on a grab and clear it on release, so dragging an object does
	/// not turn the camera.
	/// </summary>
	public static bool isPage;

	float lastX;

	// Update is called once per frame
	void Update ()
	{
		// The press frame only records the pointer; later held frames turn by its sideways move,
		// one degree a screen unit, round the vertical axis through the book's centre.
		if(Input.GetMouseButton(0) && !Input.GetMouseButtonDown(0) && !isPage)
		{
			transform.RotateAround(Vector3.zero, Vector3.up, Input.mousePosition.x - lastX);
		}
		lastX = Input.mousePosition.x;
	}
}
