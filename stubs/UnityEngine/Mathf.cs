// Stand-in for the Unity engine's Mathf.
using System;

namespace UnityEngine;

public static class Mathf
{
	public const float Deg2Rad = (float)(Math.PI / 180);

	public static float Abs(float f)
	{
		return Math.Abs(f);
	}

	public static float Tan(float f)
	{
		return (float)Math.Tan(f);
	}
}
