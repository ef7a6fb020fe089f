// Stand-in for the Unity engine's SpriteRenderer: what a tile draws; nothing is drawn here.
namespace UnityEngine;

public class SpriteRenderer : Component
{
	public Sprite sprite;
	public Color color = new Color(1, 1, 1, 1);
	public bool enabled = true;
}
