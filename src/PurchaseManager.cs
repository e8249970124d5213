using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// The store's listener: registers the coin products, asks the store for one when a coin button is
/// pressed and announces a completed purchase to the scripts that credit it. A failed purchase is
/// only logged.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener
{
    public static event Action<PurchaseEventArgs> OnPurchaseConsumable;

    private IStoreController storeController;

    private void Start()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct("coin10000", ProductType.Consumable);
        builder.AddProduct("coin15000", ProductType.Consumable);
        builder.AddProduct("coin300000", ProductType.Consumable);
        UnityPurchasing.Initialize(this, builder);
    }

    /// <summary>
    /// Called by a coin button with its product id, e.g. "coin10000".
    /// </summary>
    public void BuyConsumable(string productId)
    {
        if (storeController == null)
        {
            Debug.Log("Purchase of " + productId + " failed: the store is not initialized");
        }
        else
        {
            storeController.InitiatePurchase(productId);
        }
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Store initialization failed: " + error);
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (OnPurchaseConsumable != null)
        {
            OnPurchaseConsumable(args);
        }
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + failureReason);
    }
}
