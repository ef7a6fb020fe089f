// Stand-in for the mobile plug-in's connection state of the game services.
public enum UM_ConnectionState
{
	UNDEFINED,
	CONNECTED
}
