// Stand-in for the mobile plug-in's example status bar: a line of text, reported when it is set.
using UnityEngine;

public static class UM_ExampleStatusBar
{
	static string current;

	public static string text
	{
		get { return current; }
		set
		{
			current = value;
			Debug.Log("Status: " + value);
		}
	}
}
