using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Asks the store for a coin product and announces a completed purchase to the scripts that credit
/// it. A failed purchase is only logged.
/// </summary>
public class PurchaseManager : MonoBehaviour
{
    public static event Action<PurchaseEventArgs> OnPurchaseConsumable;

    /// <summary>
    /// Called by a coin button with its product id, e.g. "coin10000".
    /// </summary>
    public void BuyConsumable(string productId)
    {
        Store.Purchase(productId, OnPurchaseCompleted, OnPurchaseFailed);
    }

    private void OnPurchaseCompleted(PurchaseEventArgs args)
    {
        if (OnPurchaseConsumable != null)
        {
            OnPurchaseConsumable(args);
        }
    }

    private void OnPurchaseFailed(Product product, string reason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + reason);
    }
}
