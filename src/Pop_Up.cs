/*
 * Spawns scene popups from the assigned prefabs and removes one popup by tag.
 */
using UnityEngine;

public class Pop_Up : MonoBehaviour {
	
	public Transform popup_list;
	
	public Transform popup_scene_01;
	public Transform popup_scene_02;
	public Transform popup_scene_03;
	public Transform popup_scene_04;
	public Transform popup_scene_05;
	public Transform popup_scene_06;
	public Transform popup_scene_07;
	public Transform popup_scene_08;
		
	/// <summary>
	/// A sel of 1 to 8 picks that scene's popup and 9 picks the list popup, each spawned at the
	/// origin with no rotation; other values spawn nothing. The new instance is not kept, so
	/// destroy has to find it again.
	/// </summary>
	public void draw(int sel)
	{
		
		switch(sel)
		{
		case 1:
			Instantiate(popup_scene_01, Vector3.zero, Quaternion.identity);
			break;
		case 2:
			Instantiate(popup_scene_02, Vector3.zero, Quaternion.identity);
			break;
		case 3:
			Instantiate(popup_scene_03, Vector3.zero, Quaternion.identity);
			break;
		case 4:
			Instantiate(popup_scene_04, Vector3.zero, Quaternion.identity);
			break;
		case 5:
			Instantiate(popup_scene_05, Vector3.zero, Quaternion.identity);
			break;
		 case 6:
			Instantiate(popup_scene_06, Vector3.zero, Quaternion.identity);
			break;
		case 7:
			Instantiate(popup_scene_07, Vector3.zero, Quaternion.identity);
			break;
		case 8:
			Instantiate(popup_scene_08, Vector3.zero, Quaternion.identity);
			break;
		case 9:
			Instantiate(popup_list, Vector3.zero, Quaternion.identity);
			break;
		}
	}
	
	public void destroy()
	{
		// FindWithTag returns at most one object, so each call removes a single Player-tagged
		// object, or nothing when none exists.
		GameObject popupobj = GameObject.FindWithTag("Player");
		
		if(popupobj != null)
		{
			Destroy(popupobj);
		}
	}
}
