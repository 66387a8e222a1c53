// Stand-in for the store's billing library: a purchase is unpaid (no receipt) unless a test pays
// the next one with PayNextPurchase(); then it answers a receipt JSON as the store would.
using System.Collections.Generic;

using Newtonsoft.Json;
using UnityEngine;

public static class BillingStandIn
{
    static bool m_PayNext;
    static int m_OrderCount;

    /// <summary> For tests: the next purchase is paid and returns a receipt. </summary>
    public static void PayNextPurchase()
    {
        m_PayNext = true;
    }

    /// <summary> Buys productId; the receipt JSON when paid, else null. </summary>
    public static string Purchase(string productId, string developerPayload)
    {
        if (!m_PayNext)
        {
            Debug.Log("Billing: " + productId + " not paid");
            return null;
        }
        m_PayNext = false;
        m_OrderCount++;

        string orderId = "order." + m_OrderCount;
        Dictionary<string, string> purchase = new Dictionary<string, string>();
        purchase["orderId"] = orderId;
        purchase["productId"] = productId;
        purchase["developerPayload"] = developerPayload;
        purchase["purchaseToken"] = "token." + m_OrderCount;

        Dictionary<string, string> payload = new Dictionary<string, string>();
        payload["json"] = JsonConvert.SerializeObject(purchase);
        payload["signature"] = "";

        Dictionary<string, string> receipt = new Dictionary<string, string>();
        receipt["Store"] = "GooglePlay";
        receipt["TransactionID"] = orderId;
        receipt["Payload"] = JsonConvert.SerializeObject(payload);
        return JsonConvert.SerializeObject(receipt);
    }
}
