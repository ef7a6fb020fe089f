// Stand-in for the mobile plug-in's purchase result.
public class UM_PurchaseResult
{
	public bool isSuccess;
	public UM_InAppProduct product;
}
