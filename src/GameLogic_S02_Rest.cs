using UnityEngine;

/// <summary>
/// Scene 2's resting art, shown while page 7 is open; the flips call destroy() when the page is
/// left.
/// </summary>
public class GameLogic_S02_Rest : MonoBehaviour
{
	/// <summary>
	/// Static so the static destroy() can clear it when the scene is left.
	/// </summary>
	public static GameObject rest;

	// Use this for initialization
	void Start ()
	{
		rest = Instantiate(Resources.Load("Scene_02_Rest")) as GameObject;
	}

	public static void destroy()
	{
		if(rest != null)
		{
			Destroy(rest);
		}
	}
}
