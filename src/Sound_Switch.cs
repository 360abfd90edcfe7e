/*
 * Maps numeric sound ids to clips grouped by scene and plays them on this object's AudioSource.
 * The scene logic calls it through Cam_Tilt.SoundObject.
 */
using UnityEngine;

public class Sound_Switch : MonoBehaviour {
	
	public AudioClip s1_1,s1_2,s1_3,s1_4;
	public AudioClip s2_1,s2_2,s2_3,s2_4,s2_5;
	public AudioClip s3_1,s3_2,s3_3,s3_4;
	public AudioClip s4_1,s4_2,s4_3,s4_4,s4_5;
	public AudioClip s5_1,s5_2,s5_3,s5_4,s5_5;
	public AudioClip s6_1,s6_2,s6_3,s6_4;
	public AudioClip s7_1,s7_2;
	
	/// <summary>
	/// Ids run on across scenes in group order, with each scene starting one past the previous
	/// scene's last id. Scene 06 therefore starts at 1+4+5+4+5+5 = 24, and id 25 plays s6_2, its
	/// second clip. Ids outside 1 to 29 play nothing.
	/// </summary>
	public void PlaySound(int param)
	{
		// Group sizes must match the clip fields, because adding a clip to one scene shifts every
		// later id that callers pass in.
		switch(param)
		{
			// scene 01
			case 1 :
				audio.PlayOneShot(s1_1);
				break;
			case 2 :
				audio.PlayOneShot(s1_2);
				break;
			case 3 :
				audio.PlayOneShot(s1_3);
				break;
			case 4 :
				audio.PlayOneShot(s1_4);
				break;
			
			// scene 02
			case 5 :
				audio.PlayOneShot(s2_1);
				break;
			case 6 :
				audio.PlayOneShot(s2_2);
				break;
			case 7 :
				audio.PlayOneShot(s2_3);
				break;
			case 8 :
				audio.PlayOneShot(s2_4);
				break;
			case 9 :
				audio.PlayOneShot(s2_5);
				break;
			
			// scene 03
			case 10 :
				audio.PlayOneShot(s3_1);
				break;
			case 11 :
				audio.PlayOneShot(s3_2);
				break;
			case 12 :
				audio.PlayOneShot(s3_3);
				break;
			case 13 :
				audio.PlayOneShot(s3_4);
				break;
			
			// scene 04
			case 14 :
				audio.PlayOneShot(s4_1);
				break;
			case 15 :
				audio.PlayOneShot(s4_2);
				break;
			case 16 :
				audio.PlayOneShot(s4_3);
				break;
			case 17 :
				audio.PlayOneShot(s4_4);
				break;
			case 18 :
				audio.PlayOneShot(s4_5);
				break;
			
			// scene 05
			case 19 :
				audio.PlayOneShot(s5_1);
				break;
			case 20 :
				audio.PlayOneShot(s5_2);
				break;
			case 21 :
				audio.PlayOneShot(s5_3);
				break;
			case 22 :
				audio.PlayOneShot(s5_4);
				break;
			case 23 :
				audio.PlayOneShot(s5_5);
				break;
			
			// scene 06
			case 24 :
				audio.PlayOneShot(s6_1);
				break;
			case 25 :
				audio.PlayOneShot(s6_2);
				break;
			case 26 :
				audio.PlayOneShot(s6_3);
				break;
			case 27 :
				audio.PlayOneShot(s6_4);
				break;
			
			// scene 07
			case 28 :
				audio.PlayOneShot(s7_1);
				break;
			case 29 :
				audio.PlayOneShot(s7_2);
				break;
		}
	}
	
	public void StopSound()
	{
		audio.Stop();
	}
}
