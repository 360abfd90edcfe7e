/*
 * Runs the gift puzzle of scene 07. Each of five items dropped on the prince is tweened to a spot
 * beside him, and when the fifth tween finishes the finale plays. Meanwhile a one-second repeating
 * timer plays the idle animations of items whose Cam_Tilt move flags are still set. A contact
 * disables the Prince collider and completeMoveGen re-enables it, so items are taken one at a time
 * and score counts finished tweens. The effect objects are static so the static destroy can remove
 * them.
 */
using System.Collections;
using UnityEngine;

public class GameLogic_S07 : MonoBehaviour
{
	int score = 0;
	public static GameObject magic, wing, complete_info;
	
	private GameObject prince, ring, bouquet,crown, item5, necklace;
	/// <summary>
	/// These are the ticks left for CountDown; starting at 20 gives 19 animation ticks before the
	/// timer cancels itself.
	/// </summary>
	private int second = 20;
	
	// Use this for initialization
	void Start ()
	{		
		score = 0;
		
		prince = GameObject.Find("Prince");
		
		magic = Instantiate(Resources.Load("Magic_01")) as GameObject;
		magic.renderer.enabled = false;
		
		wing = Instantiate(Resources.Load("Scene_07_Heart_Wing")) as GameObject;
		
		complete_info = Instantiate(Resources.Load("Scene_07_info_02")) as GameObject;
		
		wing.renderer.enabled = false;
		complete_info.renderer.enabled = false;
		
		ring = GameObject.Find("Ring");
		bouquet = GameObject.Find("Bouquet");
		crown = GameObject.Find("Crown");
		item5 = GameObject.Find("Item_5");
		necklace = GameObject.Find("Necklace");
		
		// The first tick comes after one second, then one every second.
		InvokeRepeating("CountDown", 1.0f, 1.0f);
	}
	
	void CountDown()
	{
		// The decrement happens before the test. The first call sees 19, which is odd, so crown,
		// bouquet and necklace animate; the call that reaches 0 only cancels the timer.
		if((second -= 1) == 0)
		{
			CancelInvoke("CountDown");
		}
		else
		{
			// Even and odd ticks alternate between two item groups, so the groups animate in
			// turns.
			if(second%2 == 0)
			{
				if(Cam_Tilt.move_s07_ring)
				{
					ring.animation.Play();
				}
				if(Cam_Tilt.move_s07_item5)
				{
					item5.animation.Play();
				}
			}
			else
			{
				if(Cam_Tilt.move_s07_crown)
				{
					crown.animation.Play();
				}
				if(Cam_Tilt.move_s07_bouquet)
				{
					bouquet.animation.Play();
				}
				if(Cam_Tilt.move_s07_necklace)
				{
					necklace.animation.Play();
				}
			}
		}
	}
	
	public static void destroy()
	{
		if(magic != null)
		{
			Destroy(magic);
		}
		
		if(wing != null)
		{
			Destroy(wing);
		}
			
		if(complete_info != null)
		{
			Destroy(complete_info);
		}
	}
	
	// completeFunction, moveback function
	void completeMoveGen(int param)
	{
		if(param == 1)		// ring
		{
			Cam_Tilt.obj_s07_ring.renderer.enabled = false;
		}
		// Re-enabling the collider lets the next item register; completeFinal turns it off for
		// good.
		prince.collider.enabled = true;
			
		score++;
		
		// There are five items at one point each, so the finale runs when the fifth tween
		// finishes.
		if (score == 5) 
		{
			completeFinal();
		}
	}
	void completeFinal()
	{
		// The background music is silenced by setting its volume to zero rather than by stopping
		// it.
		Cam_Tilt.audioBgmSrc.volume = 0.0f;
		
		prince.collider.enabled = false;
		
		magic.renderer.enabled = true;
		wing.renderer.enabled = true;

		complete_info.audio.Play();
		
		// animation
		iTween.MoveTo(prince, new Vector3(1.0f,1.79f,3.11f), 2.0f);
		// Every finale move takes 2 seconds, so the group arrives together.
		iTween.MoveTo(Cam_Tilt.obj_s07_bouquet, new Vector3(-0.5f,1.0f,3.45f), 2.0f);
		iTween.MoveTo(Cam_Tilt.obj_s07_crown, new Vector3(-0.5f,3.36f,3.45f), 2.0f);
		iTween.MoveTo(Cam_Tilt.obj_s07_item5, new Vector3(-0.5f,2.3f,3.3f), 2.0f);
		iTween.MoveTo(Cam_Tilt.obj_s07_necklace, new Vector3(-0.5f,1.58f,3.45f), 2.0f);
		iTween.MoveTo(GameObject.Find ("Cinderella_after"), new Vector3(-0.5f,1.75f,3.4f), 2.0f);
		
		// play audio, sound
		Cam_Tilt.SoundObject.GetComponent<Sound_Switch>().PlaySound(29);
	}
	
	void OnTriggerEnter(Collider other) 
	{ 
		// This runs for any contact, even one whose tag matches no branch, because it comes before
		// the tag is checked.
		prince.collider.enabled = false;
		animation.Play("appear_spin");
		
		if (other.tag == "s07_bouquet") 
		{
			Cam_Tilt.move_s07_bouquet = false;

			Hashtable hash = new Hashtable();
			hash.Add("position", new Vector3(-2.55f,1.2f,2.92f));
			hash.Add("onComplete", "completeMoveGen");
			hash.Add("onCompleteParams", 0);
			hash.Add("speed", 3.5f);
			hash.Add("onCompleteTarget", this.gameObject);
			
			iTween.MoveTo(Cam_Tilt.obj_s07_bouquet, hash);
  		} 
		else if (other.tag == "s07_item5") 
		{
			Cam_Tilt.move_s07_item5 = false;

			Hashtable hash = new Hashtable();
			hash.Add("position", new Vector3(-2.55f,2.4f,2.59f));
			hash.Add("onComplete", "completeMoveGen");
			hash.Add("onCompleteParams", 0);
			hash.Add("speed", 3.5f);
			hash.Add("onCompleteTarget", this.gameObject);
			
			iTween.MoveTo(Cam_Tilt.obj_s07_item5, hash);
		} 
		else if (other.tag == "s07_crown") 
		{
			Cam_Tilt.move_s07_crown = false;
			
			Hashtable hash = new Hashtable();
			hash.Add("position", new Vector3(-2.55f,3.36f,2.79f));
			hash.Add("onComplete", "completeMoveGen");
			hash.Add("onCompleteParams", 0);
			hash.Add("speed", 3.5f);
			hash.Add("onCompleteTarget", this.gameObject);
			
			iTween.MoveTo(Cam_Tilt.obj_s07_crown, hash);
		} 
		else if (other.tag == "s07_necklace") 
		{
			Cam_Tilt.move_s07_necklace = false;
			
			Hashtable hash = new Hashtable();
			hash.Add("position", new Vector3(-2.59f,1.66f,2.78f));
			hash.Add("onComplete", "completeMoveGen");
			hash.Add("onCompleteParams", 0);
			hash.Add("speed", 3.5f);
			hash.Add("onCompleteTarget", this.gameObject);
			
			iTween.MoveTo(Cam_Tilt.obj_s07_necklace, hash);
		} 
		else if (other.tag == "s07_ring") // ring
		{
			Cam_Tilt.move_s07_ring = false;
			
			Hashtable hash = new Hashtable();
			hash.Add("position", new Vector3(-2.59f,1.66f,2.0f));
			hash.Add("onComplete", "completeMoveGen");
			// Only the ring passes 1, which tells completeMoveGen to hide it.
			hash.Add("onCompleteParams", 1);
			hash.Add("speed", 3.5f);
			hash.Add("onCompleteTarget", this.gameObject);
			
			iTween.MoveTo(Cam_Tilt.obj_s07_ring, hash);
		}
	}
}
