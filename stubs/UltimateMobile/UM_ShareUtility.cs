// Stand-in for the mobile plug-in's share sheet. There is no share sheet here, so sharing reports what would be
// shared.
using UnityEngine;

public static class UM_ShareUtility
{
	public static void ShareMedia(string caption, string message, Texture2D texture)
	{
		Debug.Log("Share: " + caption + " | " + message + " | picture " + texture.width + " x " + texture.height);
	}
}
