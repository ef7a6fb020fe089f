// Stand-in for Unity UI's Image; raycastTarget says whether it takes the taps that land on it.
namespace UnityEngine.UI;

public class Image : Component
{
	public Sprite sprite;
	public Color color = new Color(1, 1, 1, 1);
	public bool raycastTarget = true;
}
