// Stand-in for MaterialUI's ripple effect. Nothing is drawn here, so a ripple reports itself.
using UnityEngine;

namespace MaterialUI;

public class MaterialRipple : Component
{
	public void ShowRippleAtposition(Vector2 position)
	{
		Debug.Log("Ripple on " + gameObject.name + " at (" + position.x + ", " + position.y + ")");
	}
}
