// Stand-in for the mobile plug-in's game services: a local player and their best score on each leaderboard.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_GameServiceManager
{
	public static Action OnPlayerConnected;
	public static Action OnPlayerDisconnected;
	public UM_ConnectionState ConnectionSate;
	readonly Dictionary<string, long> bestScores = new Dictionary<string, long>();

	public void Connect()
	{
		// This stub connects at once; the plug-in waits for the platform's game service.
		ConnectionSate = UM_ConnectionState.CONNECTED;
		OnPlayerConnected?.Invoke();
	}

	public void SubmitScore(string leaderboardId, long score, long context)
	{
		bestScores[leaderboardId] = Math.Max(score, GetCurrentPlayerScore(leaderboardId, UM_TimeSpan.ALL_TIME, UM_CollectionType.PUBLIC).LongScore);
		Debug.Log("Leaderboard " + leaderboardId + ": score " + score + " sent");
	}

	public UM_Score GetCurrentPlayerScore(string leaderboardId, UM_TimeSpan span, UM_CollectionType collection)
	{
		bestScores.TryGetValue(leaderboardId, out long score);
		return new UM_Score { LongScore = score };
	}

	public void ShowLeaderBoardUI(string leaderboardId)
	{
		Debug.Log("Leaderboard " + leaderboardId + " shown: best " + GetCurrentPlayerScore(leaderboardId, UM_TimeSpan.ALL_TIME, UM_CollectionType.PUBLIC).LongScore);
	}
}
