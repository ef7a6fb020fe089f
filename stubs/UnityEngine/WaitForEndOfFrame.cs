// Stand-in for the Unity engine's WaitForEndOfFrame: a coroutine that yields it goes on at the end of the frame.
namespace UnityEngine;

public class WaitForEndOfFrame
{
}
