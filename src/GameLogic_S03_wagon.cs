using UnityEngine;

/// <summary>
/// Scene 3's wagon art, shown while page 10 is open; the flips call destroy() when the page is
/// left.
/// </summary>
public class GameLogic_S03_wagon : MonoBehaviour
{
	/// <summary>
	/// Static so the static destroy() can clear it when the scene is left.
	/// </summary>
	public static GameObject wagon;

	// Use this for initialization
	void Start ()
	{
		wagon = Instantiate(Resources.Load("Scene_03_wagon")) as GameObject;
	}

	public static void destroy()
	{
		if(wagon != null)
		{
			Destroy(wagon);
		}
	}
}
