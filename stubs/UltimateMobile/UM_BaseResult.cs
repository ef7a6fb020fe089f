// Stand-in for the mobile plug-in's result of a store call.
public class UM_BaseResult
{
	public bool IsSucceeded;
}
