using UnityEngine;

/// <summary>
/// The analytics SDK's events. The SDK is not part of this project: each event goes to the log.
/// </summary>
public static class sdkDLogHelper
{
    public const string EVENTID_VIEW_WEIBO_RANK = "view_weibo_rank";
    public const string EVENTID_MISSION_START = "mission_start";
    public const string EVENTID_ITEM_GAIN = "item_gain";
    public const string EVENTID_SHARE_PRIZE = "share_prize";
    public const string EVENTID_SHARE_FRIEND = "share_friend";
    public const string ITEM_REASON_ACTIVITY_REWARD = "activity_reward";
    public const string ITEM_REASON_FREEVIDEO = "free_video";
    public const string MONEY_REASON_ACTIVITY_REWARD = "activity_reward";

    public static void CustomEventFlow(string eventId, string value1, string value2, string value3)
    {
        Debug.Log("sdkDLog > " + eventId + " " + value1 + " " + value2 + " " + value3);
    }

    public static void missionStart()
    {
        CustomEventFlow(EVENTID_MISSION_START, string.Empty, string.Empty, string.Empty);
    }
}
