/*
 * Serializable purchase receipt held offline. PriceText and Currency are OptionalField, so data
 * stored without them still deserializes, with those fields null.
 */
using System;
using System.Runtime.Serialization;

namespace FendeNor.Amy.Core.Helpers
{
    [Serializable]
    public struct OfflineReceipt
    {
        public string Receipt;
        public string Hash;
        public string Id;
        public string Ticket;
        [OptionalField]
        public string PriceText;
        [OptionalField]
        public string Currency;
    }
}
