using UnityEngine;

/// <summary>
/// Scene 1's stain art, shown while page 4 is open; the flips call destroy() when the page is
/// left.
/// </summary>
public class GameLogic_S01_stain : MonoBehaviour
{
	/// <summary>
	/// Static so the static destroy() can clear it when the scene is left.
	/// </summary>
	public static GameObject stain;

	// Use this for initialization
	void Start ()
	{
		stain = Instantiate(Resources.Load("Scene_01_stain")) as GameObject;
	}

	public static void destroy()
	{
		if(stain != null)
		{
			Destroy(stain);
		}
	}
}
