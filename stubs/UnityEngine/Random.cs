// Stand-in for the Unity engine's Random: one seed always gives the same numbers.
namespace UnityEngine;

public static class Random
{
	static System.Random generator = new System.Random();

	public static void InitState(int seed)
	{
		generator = new System.Random(seed);
	}

	// A whole number from min up to, but not including, max.
	public static int Range(int min, int max)
	{
		return generator.Next(min, max);
	}
}
