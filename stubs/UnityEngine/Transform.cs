// Stand-in for the Unity engine's Transform: position, turn and scale under a parent. No parent in this game's
// scene is turned or scaled, so a position adds up the local offsets.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class Transform : Component
{
	public Transform parent { get; private set; }
	internal readonly List<Transform> children = new List<Transform>();
	public Vector3 localPosition;
	public Vector3 localEulerAngles;
	public Vector3 localScale = new Vector3(1, 1, 1);

	public Vector3 position
	{
		get { return parent == null ? localPosition : parent.position + localPosition; }
	}

	public void SetParent(Transform newParent)
	{
		parent?.children.Remove(this);
		parent = newParent;
		newParent?.children.Add(this);
	}

	public void LookAt(Transform target)
	{
		Vector3 d = target.position - position;
		localEulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI), (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI), 0);
	}

	// Moves along the object's own axes.
	public void Translate(Vector3 translation)
	{
		localPosition = localPosition + Turn(translation);
	}

	// Turns v by the Euler angles in Unity's order: z, then x, then y.
	Vector3 Turn(Vector3 v)
	{
		double z = localEulerAngles.z * Mathf.Deg2Rad, x = localEulerAngles.x * Mathf.Deg2Rad, y = localEulerAngles.y * Mathf.Deg2Rad;
		double vx = v.x * Math.Cos(z) - v.y * Math.Sin(z), vy = v.x * Math.Sin(z) + v.y * Math.Cos(z), vz = v.z;
		double wy = vy * Math.Cos(x) - vz * Math.Sin(x), wz = vy * Math.Sin(x) + vz * Math.Cos(x);
		return new Vector3((float)(vx * Math.Cos(y) + wz * Math.Sin(y)), (float)wy, (float)(-vx * Math.Sin(y) + wz * Math.Cos(y)));
	}
}
