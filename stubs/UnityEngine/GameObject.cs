// Stand-in for the Unity engine's GameObject: an object in the scene with a Transform, components and an active flag.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class GameObject : Object
{
	readonly List<Component> components = new List<Component>();
	public Transform transform;
	public bool activeSelf { get; private set; } = true;

	public GameObject(string name)
	{
		this.name = name;
		transform = new Transform { gameObject = this };
		components.Add(transform);
	}

	internal bool activeInHierarchy
	{
		get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
	}

	public void SetActive(bool value)
	{
		bool wasActive = activeInHierarchy;
		activeSelf = value;
		if (!wasActive)
			Wake();
	}

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		// Unity's serializer gives every public List and [Serializable] class field an instance.
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
		{
			Type type = field.FieldType;
			if (field.GetValue(component) == null && (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>) || type.IsDefined(typeof(SerializableAttribute), false) && type != typeof(string)))
				field.SetValue(component, Activator.CreateInstance(type));
		}
		components.Add(component);
		if (activeInHierarchy)
			(component as MonoBehaviour)?.Wake();
		return component;
	}

	public T GetComponent<T>()
	{
		return components.OfType<T>().FirstOrDefault();
	}

	// The components of this object and its children that are active.
	public T[] GetComponentsInChildren<T>()
	{
		if (!activeSelf)
			return new T[0];
		return components.OfType<T>().Concat(transform.children.SelectMany(child => child.gameObject.GetComponentsInChildren<T>())).ToArray();
	}

	// Calls the method of that name on each behaviour of this object.
	internal void SendMessage(string methodName)
	{
		foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			behaviour.Send(methodName);
	}

	// Brings the behaviours to life (Awake once, then OnEnable) where this object is now active.
	internal void Wake()
	{
		if (!activeInHierarchy)
			return;
		foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
			behaviour.Wake();
		foreach (Transform child in transform.children.ToArray())
			child.gameObject.Wake();
	}

	internal GameObject Copy(Dictionary<Object, Object> copies)
	{
		GameObject copy = new GameObject(name) { activeSelf = activeSelf };
		copies[this] = copy;
		copies[transform] = copy.transform;
		copy.transform.localPosition = transform.localPosition;
		copy.transform.localEulerAngles = transform.localEulerAngles;
		copy.transform.localScale = transform.localScale;
		foreach (Component component in components.Where(c => c != transform))
		{
			Component componentCopy = (Component)component.Clone();
			copy.components.Add(componentCopy);
			copies[component] = componentCopy;
		}
		foreach (Transform child in transform.children)
			child.gameObject.Copy(copies).transform.SetParent(copy.transform);
		return copy;
	}

	internal override void OnDestroyed()
	{
		base.OnDestroyed();
		transform.SetParent(null);
		foreach (Component component in components)
			component.OnDestroyed();
		foreach (Transform child in transform.children.ToArray())
			child.gameObject.OnDestroyed();
	}
}
