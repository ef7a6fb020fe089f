// Stand-in for the Unity engine's Material. Nothing is rendered here, so setting a colour reports itself.
namespace UnityEngine;

public class Material : Object
{
	public void SetColor(string propertyName, Color color)
	{
		Debug.Log("Material " + name + ": " + propertyName + " = " + color);
	}
}
