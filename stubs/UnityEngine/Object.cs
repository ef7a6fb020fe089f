// Stand-in for the Unity engine's UnityEngine.Object: a named engine object that can be destroyed and copied.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public string name;
	bool destroyed;

	public static implicit operator bool(Object obj)
	{
		return obj != null && !obj.destroyed;
	}

	public static void Destroy(Object obj)
	{
		obj.OnDestroyed();
	}

	internal virtual void OnDestroyed()
	{
		destroyed = true;
	}

	// Copies the object, its children and their components; fields that point inside the original point into
	// the copy. The copy comes alive under the parent.
	public static GameObject Instantiate(GameObject original, Transform parent)
	{
		var copies = new Dictionary<Object, Object>();
		GameObject copy = original.Copy(copies);
		foreach (Object obj in copies.Values)
		{
			for (Type type = obj.GetType(); type != typeof(Object); type = type.BaseType)
			{
				foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					field.SetValue(obj, Remap(field.GetValue(obj), copies));
				}
			}
		}
		copy.transform.SetParent(parent);
		copy.Wake();
		return copy;
	}

	static object Remap(object value, Dictionary<Object, Object> copies)
	{
		if (value is Object obj && copies.TryGetValue(obj, out Object copy))
			return copy;
		if (value is Array array)
		{
			Array arrayCopy = (Array)array.Clone();
			for (int i = 0; i < arrayCopy.Length; i++)
				arrayCopy.SetValue(Remap(arrayCopy.GetValue(i), copies), i);
			return arrayCopy;
		}
		return value;
	}

	internal Object Clone()
	{
		return (Object)MemberwiseClone();
	}
}
