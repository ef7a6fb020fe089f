// Stand-in for the mobile plug-in's leaderboard collection.
public enum UM_CollectionType
{
	PUBLIC
}
