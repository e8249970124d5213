/*
 * Adds coins to saved Money when PurchaseManager reports a consumable purchase, matching the
 * product id to a fixed amount; any other id adds nothing.
 */
using UnityEngine;

public class BuyCoins : MonoBehaviour
{
    // Start is called before the first frame update
    private void Start()
    {
        // The event is static, so the handler is removed in OnDestroy; without that, a destroyed
        // object would still receive purchases.
        PurchaseManager.OnPurchaseConsumable += PurchaseManager_OnPurchaseConsumable;
    }

    private void PurchaseManager_OnPurchaseConsumable(UnityEngine.Purchasing.PurchaseEventArgs args)
    {
        if (args.purchasedProduct.definition.id == "coin10000")
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 10000);
        }
        if (args.purchasedProduct.definition.id == "coin15000")
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 15000);
        }
        if (args.purchasedProduct.definition.id == "coin300000")
        {
            PlayerPrefs.SetInt("Money", PlayerPrefs.GetInt("Money") + 300000);
        }
    }

    private void OnDestroy()
    {
        PurchaseManager.OnPurchaseConsumable -= PurchaseManager_OnPurchaseConsumable;
    }

    private void Update()
    {
    }
}
