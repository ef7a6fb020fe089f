// Stand-in for the Unity engine's SpriteRenderer: the colour a tile is drawn in; nothing is drawn here.
namespace UnityEngine;

public class SpriteRenderer : Component
{
	public Color color = new Color(1, 1, 1, 1);
	public bool enabled = true;
}
