// Stand-in for the mobile plug-in's billing client. No store is reached: it connects at once and answers unpaid.
// Only a test's own call to SetPaidForTest makes a product paid.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_InAppPurchaseManager
{
	public static UM_InAppPurchaseManager Client = new UM_InAppPurchaseManager();
	public event Action<UM_BillingConnectionResult> OnServiceConnected;
	public event Action<UM_PurchaseResult> OnPurchaseFinished;
	public event Action<UM_BaseResult> OnRestoreFinished;
	public bool IsConnected { get; private set; }
	readonly HashSet<string> paid = new HashSet<string>();
	readonly HashSet<string> bought = new HashSet<string>();

	public void Connect()
	{
		IsConnected = true;
		OnServiceConnected?.Invoke(new UM_BillingConnectionResult { isSuccess = true });
	}

	public bool IsProductPurchased(string productId)
	{
		return bought.Contains(productId);
	}

	public void Purchase(string productId)
	{
		bool isPaid = paid.Contains(productId);
		if (isPaid)
			bought.Add(productId);
		Debug.Log("Billing: purchase " + productId + (isPaid ? ", paid" : ", unpaid"));
		OnPurchaseFinished?.Invoke(new UM_PurchaseResult { isSuccess = isPaid, product = new UM_InAppProduct { id = productId } });
	}

	public void RestorePurchases()
	{
		Debug.Log("Billing: restore, nothing was bought");
		OnRestoreFinished?.Invoke(new UM_BaseResult { IsSucceeded = true });
	}

	// For tests only: the store takes payment for this product from now on, and then holds it as bought.
	// No start, setting or run calls it.
	public void SetPaidForTest(string productId)
	{
		paid.Add(productId);
	}
}
