using UnityEngine;

/// <summary>
/// Scene 4's winged heart art, shown while page 14 is open; the flips call destroy() when the page
/// is left.
/// </summary>
public class GameLogic_S04 : MonoBehaviour
{
	/// <summary>
	/// Static so the static destroy() can clear it when the scene is left.
	/// </summary>
	public static GameObject heart_wing;

	// Use this for initialization
	void Start ()
	{
		heart_wing = Instantiate(Resources.Load("Scene_04_Heart_Wing")) as GameObject;
	}

	public static void destroy()
	{
		if(heart_wing != null)
		{
			Destroy(heart_wing);
		}
	}
}
