// Stand-in for the Unity engine's Texture2D: a picture of a size. There is no screen here to read pixels from.
namespace UnityEngine;

public class Texture2D : Object
{
	public int width;
	public int height;

	public Texture2D(int width, int height, TextureFormat format, bool mipChain)
	{
		this.width = width;
		this.height = height;
	}

	public void ReadPixels(Rect source, int destX, int destY)
	{
	}

	public void Apply()
	{
	}
}
