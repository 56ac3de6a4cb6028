// Stand-in for the store's billing service: a purchase comes back unpaid unless a test sets Paid.
using System;
using UnityEngine;

namespace FendeNor.Amy.Core.IAP
{
    /// <summary>
    /// Stands in for the store's billing service, which is not part of this project: a purchase
    /// comes back unpaid unless a test has set Paid.
    /// </summary>
    public static class Store
    {
        public static bool Paid;

        public static void Purchase(string productId, Action<bool> onPurchased)
        {
            Debug.Log("Store > purchase " + productId + (Paid ? ": paid" : ": unpaid"));
            onPurchased(Paid);
        }
    }
}
