/*
 * Runs the slipper-fitting puzzle of scene 06. Trigger contacts while the slipper is dragged or
 * moving tween it onto each sister's foot in turn, and the iTween completion callbacks
 * completeMove and completeMoveFinal move the state forward. The first sister must be finished
 * before the second foot accepts the slipper. Score reaches 2 only after both callbacks have run,
 * and that unlocks the final contact with the object tagged s06_cind, which hides the slipper,
 * flies the fairy and shows the completion info. The helper objects are static so the static
 * destroy can remove them from outside.
 */
using System.Collections;
using UnityEngine;

public class GameLogic_S06 : MonoBehaviour
{	
	/// <summary>
	/// These are created in Start and shared through static fields, so destroy only reaches the
	/// objects from the most recent Start.
	/// </summary>
	public static GameObject sister_face_01, sister_face_02, fairy, complete_info;

	int score = 0;
	/// <summary>
	/// The callbacks set these flags, not the triggers: complete_sister_01 gates the second foot
	/// and complete_sister_02 gates the ending.
	/// </summary>
	bool complete_sister_01 = false, complete_sister_02 = false;
	
	// Use this for initialization
	void Start ()
	{
		score = 0;
		sister_face_01 = Instantiate(Resources.Load("Scene_06_Sister_face_01")) as GameObject;
		sister_face_02 = Instantiate(Resources.Load("Scene_06_Sister_face_02")) as GameObject;
		fairy = Instantiate(Resources.Load("Scene_06_Fairy_fly")) as GameObject;
		complete_info = Instantiate(Resources.Load("Scene_06_info_02")) as GameObject;
		
		// hide
		sister_face_01.renderer.enabled = false;
		sister_face_02.renderer.enabled = false;
		fairy.renderer.enabled = false;
		complete_info.renderer.enabled = false;

	}

	public static void destroy()
	{
		// The null checks skip objects that were never created, so destroy can be called before
		// Start has run.
		if(sister_face_01 != null)
		{
			Destroy(sister_face_01);
		}
		
		if(sister_face_02 != null)
		{
			Destroy(sister_face_02);
		}
			
		if(fairy != null)
		{
			Destroy(fairy);
		}
			
		if(complete_info != null)
		{
			Destroy(complete_info);
		}
	}

	void completeMoveFinal()
	{
		complete_sister_02 = true;
		Cam_Tilt.move_s06_slipper	= true;
	}
	
	/// <summary>
	/// iTween calls this when a slipper tween ends. Param 0 closes sister one. Param 1 closes
	/// sister two and first walks Cinderella over, and the ending is unlocked only later, in
	/// completeMoveFinal. Both paths add one point, so a score of 2 means both sisters are done.
	/// </summary>
	void completeMove(int param)
	{
		if(param == 1)
		{
			sister_face_02.renderer.enabled = false;
			
			Cam_Tilt.SoundObject.GetComponent<Sound_Switch>().PlaySound(25);

			Hashtable hash = new Hashtable();
			hash.Add("position", new Vector3(1.49f,2.0f,2.1f));
			hash.Add("onComplete", "completeMoveFinal");
			hash.Add("speed", 3.0f);
			hash.Add("oncompleteparams", 0);
			hash.Add("onCompleteTarget", this.gameObject);
			iTween.MoveTo(GameObject.Find ("Cinderella"), hash);
		} 
		else // param == 0
		{
			complete_sister_01 = true;
			Cam_Tilt.move_s06_slipper	= true;
		}
		
		score++;
	}
	
	void OnTriggerEnter(Collider other) { 
		if ((other.tag == "s06_foot_01") && Cam_Tilt.dragging) 
		{
			// sound
			Cam_Tilt.SoundObject.GetComponent<Sound_Switch>().PlaySound(24);
			
			// change scene 06 status
			sister_face_01.renderer.enabled = true;
			// Turning off the foot's collider keeps this branch from running again for the same
			// foot.
			other.collider.enabled = false;
			// Clearing the flag stops drag movement while the tween places the slipper, and
			// completeMove sets it again.
			Cam_Tilt.move_s06_slipper = false;	// force stop
			
			Hashtable hash = new Hashtable();
			hash.Add("position", new Vector3(3.49f,1.82f,3.1f));
			hash.Add("onComplete", "completeMove");
			hash.Add("speed", 4.0f);	
			hash.Add("oncompleteparams", 0);
			hash.Add("onCompleteTarget", this.gameObject);
			iTween.MoveTo(Cam_Tilt.obj_s06_slipper, hash);
		} 
		else if ((other.tag == "s06_foot_02") && Cam_Tilt.move_s06_slipper && complete_sister_01) 
		{		
			// sound
			Cam_Tilt.SoundObject.GetComponent<Sound_Switch>().PlaySound(24);
			
			// change scene 06 status
			sister_face_02.renderer.enabled = true;
			other.collider.enabled = false;
			Cam_Tilt.move_s06_slipper = false;	// force stop
			// The first face is hidden so only the current sister's reaction shows.
			sister_face_01.renderer.enabled = false;
			
			Hashtable hash = new Hashtable();
			hash.Add("position", new Vector3(3.49f,1.82f,3.1f));
			hash.Add("onComplete", "completeMove");
			hash.Add("speed", 4.0f);	
			hash.Add("oncompleteparams", 1);
			hash.Add("onCompleteTarget", this.gameObject);
			iTween.MoveTo(Cam_Tilt.obj_s06_slipper, hash);
		}

		// All five conditions must hold. This check runs on every contact after the foot branches,
		// so a contact that completes nothing still reaches it.
		if((score == 2) && complete_sister_02 && Cam_Tilt.move_s06_slipper && Cam_Tilt.dragging && other.tag == "s06_cind")
		{
			// sound
			Cam_Tilt.SoundObject.GetComponent<Sound_Switch>().PlaySound(27);
			
			// change scene 06 status
			Cam_Tilt.move_s06_slipper = false;	// force stop
			Cam_Tilt.obj_s06_slipper.renderer.enabled = false;
			
			// start fairy
			fairy.renderer.enabled = true;
			// With this two-point path, iTween flies the fairy from the left point to the right
			// one over 10 seconds.
			Vector3[] path = new Vector3[2];
			path[0] = new Vector3(0.39f,2.33f,0.06f);
			path[1] = new Vector3(5.69f,3.5f,0.06f);
			
			iTween.MoveTo(fairy, iTween.Hash("path", path,"time",10));
			complete_info.renderer.enabled = true;
			complete_info.audio.Play();
		}
	}
}
