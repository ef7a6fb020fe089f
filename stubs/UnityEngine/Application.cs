// Stand-in for the Unity engine's Application. There is no browser here, so opening a URL reports itself.
namespace UnityEngine;

public static class Application
{
	public static void OpenURL(string url)
	{
		Debug.Log("Open URL " + url);
	}
}
