// Stand-in for the mobile plug-in's store product.
public class UM_InAppProduct
{
	public string id;
}
