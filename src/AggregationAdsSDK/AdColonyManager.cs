/*
 * Declares the shared ad result codes, a reward record pairing an id with a count, and string
 * constants that name ad callback events. It holds only data definitions and no behavior.
 * ResultRet values are implicitly numbered 0 to 6 in declaration order, from success to
 * notNetwork.
 */
using AggregationAdsSDK;
using UnityEngine;

public enum ResultRet
{
    success,
    cancel,
    error,
    notReady,
    noTimes,
    countdown,
    notNetwork
}

public struct AdRewardData
{
    public string id;
    public int count;
}

namespace AggregationAdsSDK
{
    public static class AggregationVideoAdkCallback
    {
        public const string PlayVideoAdError = "PlayVideoAdError";
        public const string AggregationVideoAdCanSendReward = "AggregationVideoAdCanSendReward";
        public const string AggregationVideoAdCannotSendReward = "AggregationVideoAdCannotSendReward";
        public const string AggregationVideoAdReady = "AggregationVideoAdReady";
        public const string AggregationVideoAdNotReady = "AggregationVideoAdNotReady";
    }
}
