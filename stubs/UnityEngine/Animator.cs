// Stand-in for the Unity engine's Animator. Nothing is animated here, so playing a state reports itself.
namespace UnityEngine;

public class Animator : Component
{
	public void Play(string stateName)
	{
		Debug.Log("Animator " + gameObject.name + ": " + stateName);
	}
}
