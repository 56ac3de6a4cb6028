using System;
using AggregationAdsSDK;
using UnityEngine;

/// <summary>
/// Receives the ad plugin's messages: the plugin sends each AggregationVideoAdkCallback string to
/// this object, whose name it is given as its handle.
/// </summary>
public class UnityAdManager : MonoBehaviour
{
    public static UnityAdManager instance;

    private Action rewardAction;

    void Awake()
    {
        instance = this;
        UnityAdPlugin.Instance.setHandleName(gameObject.name);
    }

    public void setAction(Action action)
    {
        rewardAction = action;
    }

    public void AggregationVideoAdCallback(string message)
    {
        Debug.Log("UnityAdManager: " + message);
        if (message == AggregationVideoAdkCallback.AggregationVideoAdCanSendReward && rewardAction != null)
        {
            var action = rewardAction;
            rewardAction = null;
            action();
        }
    }
}
