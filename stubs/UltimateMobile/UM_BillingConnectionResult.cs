// Stand-in for the mobile plug-in's billing connection result.
public class UM_BillingConnectionResult
{
	public bool isSuccess;
}
