using UnityEngine;

/// <summary>
/// Scene 2: once the four dirt spots are gone and Cinderella has moved, the firewood, blanket
/// and cocoa can be dragged and the closing card shows.
/// </summary>
public class GameLogic_S02 : MonoBehaviour
{
	/// <summary>
	/// Static so the static completeMove() and destroy() can reach it without an instance.
	/// </summary>
	public static GameObject complete_info;

	// Use this for initialization
	void Start ()
	{
		complete_info = Instantiate(Resources.Load("Scene_02_info_02")) as GameObject;

		// hide
		complete_info.renderer.enabled = false;
	}

	/// <summary>
	/// Called through Cam_Tilt.completeS02 when Cinderella's tween ends; the cleaning is done, so
	/// the items unlock.
	/// </summary>
	public static void completeMove()
	{
		Cam_Tilt.move_s02_firewood_01 = true;
		Cam_Tilt.move_s02_firewood_02 = true;
		Cam_Tilt.move_s02_firewood_03 = true;
		Cam_Tilt.move_s02_blanket = true;
		Cam_Tilt.move_s02_cocoa = true;

		complete_info.renderer.enabled = true;
		complete_info.audio.Play();
	}

	public static void destroy()
	{
		if(complete_info != null)
		{
			Destroy(complete_info);
		}
	}
}
