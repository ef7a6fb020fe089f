// Stand-in for the Unity engine's Rect: a part of the screen, which has no pixels here.
namespace UnityEngine;

public struct Rect
{
	public Rect(float x, float y, float width, float height)
	{
	}
}
