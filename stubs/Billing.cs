// Stand-in for the app store's billing service: asked to buy a product, it answers paid or not.
// It always answers unpaid; only test code can switch the answer.
using UnityEngine;

public static class Billing
{
    internal static bool paid;

    public static bool Buy(string productId)
    {
        Debug.Log("billing: " + productId + (paid ? " paid" : " not paid"));
        return paid;
    }
}
