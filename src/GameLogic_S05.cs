using UnityEngine;

/// <summary>
/// Scene 5: holds Cinderella inside the wagon, shown by Cam_Tilt.completeS5, and the closing card
/// that Draw shows when the wagon drives off.
/// </summary>
public class GameLogic_S05 : MonoBehaviour
{
	/// <summary>
	/// Static so Cam_Tilt and the static Draw() and destroy() can reach them without an instance.
	/// </summary>
	public static GameObject cind_inside, complete_info;

	// Use this for initialization
	void Start ()
	{
		cind_inside = Instantiate(Resources.Load("Scene_05_Cinderella_inside")) as GameObject;
		complete_info = Instantiate(Resources.Load("Scene_05_info_02")) as GameObject;

		// hide
		cind_inside.renderer.enabled = false;
		complete_info.renderer.enabled = false;
	}

	/// <summary>
	/// The finale, called from Cam_Tilt.completeS5Final.
	/// </summary>
	public static void Draw()
	{
		complete_info.renderer.enabled = true;
		complete_info.audio.Play();
	}

	public static void destroy()
	{
		if(cind_inside != null)
		{
			Destroy(cind_inside);
		}

		if(complete_info != null)
		{
			Destroy(complete_info);
		}
	}
}
