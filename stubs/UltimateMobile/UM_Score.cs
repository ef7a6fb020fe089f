// Stand-in for the mobile plug-in's leaderboard score.
public class UM_Score
{
	public long LongScore;
}
