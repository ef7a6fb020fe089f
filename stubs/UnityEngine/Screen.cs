// Stand-in for the Unity engine's Screen: its size in pixels is a setting, the environment variables SCREEN_WIDTH
// and SCREEN_HEIGHT (1080 by 1920 when unset).
using System;

namespace UnityEngine;

public static class Screen
{
	public static int width = int.Parse(Environment.GetEnvironmentVariable("SCREEN_WIDTH") ?? "1080");
	public static int height = int.Parse(Environment.GetEnvironmentVariable("SCREEN_HEIGHT") ?? "1920");
}
