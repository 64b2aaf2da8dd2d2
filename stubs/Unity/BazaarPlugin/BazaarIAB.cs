// Stand-in for the Cafe Bazaar billing plugin: init is recorded; every purchase answers unpaid (nothing is bought).
using System.Collections.Generic;
using UnityEngine;

namespace BazaarPlugin
{
    public static class BazaarIAB
    {
        public static bool initialized;
        /// <summary>Each purchase asked: the product and its payload.</summary>
        public static readonly List<(string sku, string payload)> purchases = new List<(string, string)>();

        public static void init(string publicKey) { initialized = true; }

        /// <summary>Asks billing for a product; the answer is always unpaid, so nothing is granted.</summary>
        public static void purchaseProduct(string productId, string developerPayload)
        {
            purchases.Add((productId, developerPayload));
            Debug.Log("Bazaar purchase " + productId + ": unpaid");
        }
    }
}
