// Stand-in for the mobile plug-in's leaderboard time span.
public enum UM_TimeSpan
{
	ALL_TIME
}
