// Stand-in for the Unity engine's Vector2.
namespace UnityEngine;

public struct Vector2
{
	public float x;
	public float y;

	public static Vector2 zero
	{
		get { return new Vector2(); }
	}
}
