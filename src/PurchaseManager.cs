/*
 * Registers the single non-consumable no_ads with the purchase service in Awake and keeps the
 * controller that initialization hands back. BuyNoAds uses that controller to start a purchase.
 * Each completed non-consumable purchase goes to the OnPurchaseNonConsumable subscribers and is
 * marked Complete, while a failure is only logged.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sets up the in-app purchase service with the non-consumable "no_ads" and raises
/// OnPurchaseNonConsumable when a purchase of it completes.
/// </summary>
public class PurchaseManager : MonoBehaviour, IStoreListener
{
    /// <summary>
    /// The event is static, so subscribers hear purchases made through any instance.
    /// </summary>
    public static event Action<PurchaseEventArgs> OnPurchaseNonConsumable;

    private IStoreController controller;

    void Awake()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        builder.AddProduct("no_ads", ProductType.NonConsumable);
        UnityPurchasing.Initialize(this, builder);
    }

    public void BuyNoAds()
    {
        // This needs OnInitialized to have run first, since controller is null until then.
        controller.InitiatePurchase("no_ads");
    }

    public void OnInitialized(IStoreController storeController, IExtensionProvider extensions)
    {
        controller = storeController;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs args)
    {
        if (args.purchasedProduct.definition.type == ProductType.NonConsumable && OnPurchaseNonConsumable != null)
        {
            OnPurchaseNonConsumable(args);
        }
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason reason)
    {
        Debug.Log("Purchase of " + product.definition.id + " failed: " + reason.ToString());
    }
}
