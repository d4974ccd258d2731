/*
 * Public wrappers that pass purchase and restore requests to IAPPlugin.
 */
using UnityEngine;

public class RemoveAdsInapp : MonoBehaviour {
	public void BuyProduct(string name)
	{
		IAPPlugin.BuyProduct (name);

	}
	public void RestoreAds()
	{
		IAPPlugin.RestorePurchases ();
	}
}
