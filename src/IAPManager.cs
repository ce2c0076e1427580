using UnityEngine;

/// <summary>
/// Buys the shop's products through the store's billing. A paid bundle sets its GOLDPACKAGE flag
/// and hands its gold to StoreManager; remove-ads hands on item 4. Unpaid changes nothing.
/// </summary>
public class IAPManager : MonoBehaviour
{
    public static IAPManager Instance;

    void Awake()
    {
        Instance = this;
    }

    public void PurchaseCashBundle01()
    {
        BuyBundle("cash_bundle_01", "GOLDPACKAGE1", 1);
    }

    public void PurchaseCashBundle03()
    {
        BuyBundle("cash_bundle_03", "GOLDPACKAGE3", 2);
    }

    public void PurchaseCashBundle04()
    {
        BuyBundle("cash_bundle_04", "GOLDPACKAGE4", 3);
    }

    public void PurchaseRemoveADS()
    {
        if (Billing.Buy("remove_ads"))
        {
            StoreManager.instance.RewardBundles(4);
        }
    }

    void BuyBundle(string productId, string packageKey, int itemNumber)
    {
        if (Billing.Buy(productId))
        {
            PlayerPrefs.SetInt(packageKey, 1);
            StoreManager.instance.RewardBundles(itemNumber);
        }
    }
}
