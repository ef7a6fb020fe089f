// Stand-in for the Unity engine's AudioListener: the master volume.
namespace UnityEngine;

public static class AudioListener
{
	public static float volume = 1;
}
