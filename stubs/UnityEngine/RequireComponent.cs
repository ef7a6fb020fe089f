// Stand-in for the Unity engine's RequireComponent attribute.
namespace UnityEngine;

public class RequireComponent : System.Attribute
{
	public RequireComponent(System.Type requiredComponent)
	{
	}
}
