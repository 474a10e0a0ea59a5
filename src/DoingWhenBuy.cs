/*
 * Listens for non-consumable purchases raised by PurchaseManager and, when the product id equals
 * "no_ads" exactly (ordinal comparison), tells the scene's NoAds object to record it.
 */
using System;
using UnityEngine;
using UnityEngine.Purchasing;

public class DoingWhenBuy : MonoBehaviour
{
    NoAds noAds;

    void Start()
    {
        noAds = GameObject.Find("NoAds").GetComponent<NoAds>();
        PurchaseManager.OnPurchaseNonConsumable += PurchaseManager_OnPurchaseNonConsumable;
    }

    void PurchaseManager_OnPurchaseNonConsumable(PurchaseEventArgs args)
    {
        if (String.Equals(args.purchasedProduct.definition.id, "no_ads", StringComparison.Ordinal))
        {
            noAds.noAdsBuyed();
        }
    }
}
