// Stand-in for the Unity engine's HeaderAttribute: a heading in the editor's inspector.
namespace UnityEngine;

public class HeaderAttribute : System.Attribute
{
	public HeaderAttribute(string header)
	{
	}
}
