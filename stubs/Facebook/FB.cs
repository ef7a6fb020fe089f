// Stand-in for the Facebook SDK's analytics. No event leaves this machine; each is reported.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity;

public static class FB
{
	public static void LogAppEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters)
	{
		Debug.Log("Analytics: " + logEvent + " " + valueToSum + " " + string.Join(", ", parameters.Select(pair => pair.Key + "=" + pair.Value)));
	}
}
