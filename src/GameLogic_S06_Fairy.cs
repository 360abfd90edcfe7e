/*
 * Swaps Cinderella for her changed look. Start makes a hidden copy, and when the fairy's trigger
 * touches s06_cind, that object is hidden and the copy is shown.
 */
using UnityEngine;

public class GameLogic_S06_Fairy : MonoBehaviour
{

	public static GameObject cind_after;

	// Use this for initialization
	void Start ()
	{
		cind_after = Instantiate(Resources.Load("Scene_06_Cinderella_after")) as GameObject;
	
		cind_after.renderer.enabled = false;
	}

	public static void destroy()
	{
		if(cind_after != null)
		{
			Destroy(cind_after);
		}
	}
	
	void OnTriggerEnter(Collider other) 
	{
		if (other.tag == "s06_cind") // fairy
		{
			other.renderer.enabled = false;
			cind_after.renderer.enabled = true;
		}
	}
}
