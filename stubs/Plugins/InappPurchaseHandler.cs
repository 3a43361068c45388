/*
 * Stands in for the in-app billing service. Every purchase is answered unpaid and nothing is
 * granted; there is no price catalogue, so no price is known.
 */
using UnityEngine;

public class InappPurchaseHandler : MonoBehaviour
{
    public static InappPurchaseHandler Instance;

    void Awake()
    {
        Instance = this;
    }

    /// <summary>Answers the purchase unpaid.</summary>
    public void BuyProduct(int productIndex, bool subscription)
    {
        Debug.Log("Billing: " + (subscription ? "subscription " : "product ") + productIndex + " not paid, nothing granted");
    }

    /// <summary>No price catalogue: always null.</summary>
    public string GetPrice(int productIndex, bool subscription)
    {
        Debug.Log("Billing: no price known for " + (subscription ? "subscription " : "product ") + productIndex);
        return null;
    }
}
