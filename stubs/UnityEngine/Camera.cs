// Stand-in for the Unity engine's Camera: its view settings. The camera made last is the main one.
namespace UnityEngine;

public class Camera : Component
{
	public static Camera main { get; private set; }
	public bool orthographic;
	public float orthographicSize = 5;
	public float fieldOfView = 60;
	public float nearClipPlane = 0.3f;

	public Camera()
	{
		main = this;
	}

	public float aspect
	{
		get { return (float)Screen.width / Screen.height; }
	}
}
