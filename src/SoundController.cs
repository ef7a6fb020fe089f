/*
 * Awake stores the instance, and each Play method fires its clip once on the SFX source without
 * cutting off earlier clips. Shape taps play at a fifth of full volume.
 */
using UnityEngine;

public class SoundController : MonoBehaviour
{
	public static SoundController Instance;
	public AudioSource AS_SFX;
	public AudioSource AS_BG;

	public AudioClip clip_ButtonClick;
	public AudioClip clip_ShapeTap;
	public AudioClip clip_LevelComplete;
	public AudioClip clip_levelChange;

	void Awake ()
	{
		Instance = this;
	}

	public void PlayButtonClick ()
	{
		AS_SFX.PlayOneShot (clip_ButtonClick);
	}
	public void PlayTapOnShape ()
	{
		AS_SFX.PlayOneShot (clip_ShapeTap,0.2f);
	}
	public void PlayLevelComplete ()
	{
		AS_SFX.PlayOneShot (clip_LevelComplete);
	}


	public void PlayLevelChange ()
	{
		AS_SFX.PlayOneShot (clip_levelChange);
	}

}
