// Stand-in for the Unity engine's ContextMenu attribute: an entry in the editor's menu that runs the method.
namespace UnityEngine;

public class ContextMenu : System.Attribute
{
	public readonly string menuItem;

	public ContextMenu(string itemName)
	{
		menuItem = itemName;
	}
}
