// Stand-in for the Unity engine's ExecuteInEditMode attribute. There is no editor here.
namespace UnityEngine;

public class ExecuteInEditMode : System.Attribute
{
}
