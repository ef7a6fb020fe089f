// Stand-in for the mobile plug-in's native rate popup. It reports itself; with no one to press a button, it is
// dismissed.
using System;
using UnityEngine;

public class MNRateUsPopup
{
	readonly string texts;
	event Action Dismissed;

	public MNRateUsPopup(string title, string message, string rate, string decline, string remind)
	{
		texts = string.Join(" | ", title, message, rate, decline, remind);
	}

	public void SetAppleId(string appleId)
	{
	}

	public void SetAndroidAppUrl(string url)
	{
	}

	public void AddDeclineListener(Action callback)
	{
	}

	public void AddRemindListener(Action callback)
	{
	}

	public void AddRateUsListener(Action callback)
	{
	}

	public void AddDismissListener(Action callback)
	{
		Dismissed += callback;
	}

	public void Show()
	{
		Debug.Log("Rate popup: " + texts);
		Dismissed?.Invoke();
	}
}
