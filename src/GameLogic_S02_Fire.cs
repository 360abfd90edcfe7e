using UnityEngine;

/// <summary>
/// Scene 2's fire art, shown while page 7 is open; the flips call destroy() when the page is left.
/// </summary>
public class GameLogic_S02_Fire : MonoBehaviour
{
	/// <summary>
	/// Static so the static destroy() can clear it when the scene is left.
	/// </summary>
	public static GameObject fire;

	// Use this for initialization
	void Start ()
	{
		fire = Instantiate(Resources.Load("Scene_02_Fire")) as GameObject;
	}

	public static void destroy()
	{
		if(fire != null)
		{
			Destroy(fire);
		}
	}
}
