// Stand-in for Unity UI's Button: the host presses it only while it is interactable.
namespace UnityEngine.UI;

public class Button : Component
{
	public bool interactable = true;
}
