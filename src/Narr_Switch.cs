/*
 * Plays one of thirteen narration clips by number on this object's AudioSource, and can stop that
 * source.
 */
using UnityEngine;

public class Narr_Switch : MonoBehaviour {
	
	
	public AudioClip story_01;
	public AudioClip story_02;
	public AudioClip story_03;
	public AudioClip story_04;
	public AudioClip story_05;
	public AudioClip story_06;
	public AudioClip story_07;
	public AudioClip story_08;
	public AudioClip story_09;
	public AudioClip story_10;
	public AudioClip story_11;
	public AudioClip story_12;
	public AudioClip story_13;
	
	/// <summary>
	/// Numbers 1 to 13 pick story_01 to story_13, so 7 plays story_07; any other number plays
	/// nothing. PlayOneShot starts the new clip without cutting off one that is already playing.
	/// </summary>
	public void PlayStory(int type)
	{
		if (type == 1)
		{
			audio.PlayOneShot(story_01);
		}
		else if (type == 2)
		{
			audio.PlayOneShot(story_02);
		}
		else if (type == 3)
		{
			audio.PlayOneShot(story_03);
		}
		else if (type == 4)
		{
			audio.PlayOneShot(story_04);
		}
		else if (type == 5)
		{
			audio.PlayOneShot(story_05);
		}
		else if (type == 6)
		{
			audio.PlayOneShot(story_06);
		}
		else if (type == 7)
		{
			audio.PlayOneShot(story_07);
		}
		else if (type == 8)
		{
			audio.PlayOneShot(story_08);
		}
		else if (type == 9)
		{
			audio.PlayOneShot(story_09);
		}
		else if (type == 10)
		{
			audio.PlayOneShot(story_10);
		}
		else if (type == 11)
		{
			audio.PlayOneShot(story_11);
		}
		else if (type == 12)
		{
			audio.PlayOneShot(story_12);
		}
		else if (type == 13)
		{
			audio.PlayOneShot(story_13);
		}
	}
	
	public void StopStory()
	{
		audio.Stop();
	}
}
