// Stand-in for the Unity engine's AudioSource. There is no sound device here, so a sound reports itself.
namespace UnityEngine;

public class AudioSource : Component
{
	public void PlayOneShot(AudioClip clip, float volumeScale = 1)
	{
		Debug.Log("Sound " + clip.name + " at volume " + AudioListener.volume * volumeScale);
	}
}
