// Stand-in for the Unity engine's MonoBehaviour: a script on a GameObject, with Unity's lifecycle messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public class MonoBehaviour : Component
{
	static List<IEnumerator> waitingForEndOfFrame = new List<IEnumerator>();
	bool awake;
	bool started;

	internal void Send(string methodName)
	{
		GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null)?.Invoke(this, null);
	}

	internal void Wake()
	{
		if (!awake)
		{
			awake = true;
			Send("Awake");
		}
		Send("OnEnable");
	}

	internal override void OnDestroyed()
	{
		base.OnDestroyed();
		if (awake)
			Send("OnDestroy");
	}

	// Runs the coroutine to its first yield; it goes on at the end of the frame.
	public void StartCoroutine(IEnumerator routine)
	{
		if (routine.MoveNext())
			waitingForEndOfFrame.Add(routine);
	}

	// There is no clock here, so the method runs at once.
	public void Invoke(string methodName, float time)
	{
		Send(methodName);
	}

	// One frame of the player loop, which the host runs: Start before a behaviour's first frame, then Update,
	// then the coroutines waiting for the frame's end.
	internal static void RunFrame(GameObject root)
	{
		MonoBehaviour[] behaviours = root.GetComponentsInChildren<MonoBehaviour>();
		foreach (MonoBehaviour behaviour in behaviours)
		{
			if (!behaviour.started)
			{
				behaviour.started = true;
				behaviour.Send("Start");
			}
		}
		foreach (MonoBehaviour behaviour in behaviours)
			behaviour.Send("Update");
		List<IEnumerator> routines = waitingForEndOfFrame;
		waitingForEndOfFrame = new List<IEnumerator>();
		foreach (IEnumerator routine in routines)
			if (routine.MoveNext())
				waitingForEndOfFrame.Add(routine);
	}
}
