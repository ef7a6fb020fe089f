// Stand-in for the Unity engine's Sprite: a blank picture with a name.
namespace UnityEngine;

public class Sprite : Object
{
}
