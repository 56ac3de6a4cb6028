/*
 * Shows a countdown on a UI Text as hh:mm:ss. Launch stops any countdown already running on the
 * component and starts a new one. Each second it shows the span, waits, subtracts one second and
 * calls the optional callback, and it calls onFinish when the span reaches zero.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Counts down once a second on the countdown text, calling back each tick and at the end.
/// </summary>
public class MapUICountdownTimer : MonoBehaviour
{
    public class CountdownTimer
    {
        public TimeSpan RemainSpan;
    }

    public Text countdown;
    public CountdownTimer Timer = new CountdownTimer();

    public static MapUICountdownTimer GetOrCraete(GameObject owner)
    {
        var timer = owner.GetComponent<MapUICountdownTimer>();
        return timer != null ? timer : owner.AddComponent<MapUICountdownTimer>();
    }

    public static void Launch(MapUICountdownTimer timer, int seconds, Action<MapUICountdownTimer> onFinish,
        Action<MapUICountdownTimer> callback = null)
    {
        timer.StopAllCoroutines();
        timer.Timer.RemainSpan = TimeSpan.FromSeconds(seconds);
        timer.StartCoroutine(timer.CountDown(onFinish, callback));
    }

    private IEnumerator CountDown(Action<MapUICountdownTimer> onFinish, Action<MapUICountdownTimer> callback)
    {
        // For example, 3 seconds shows 00:00:03 down to 00:00:01, calls back three times and then
        // finishes; a start of 0 or less finishes at once.
        while (Timer.RemainSpan > TimeSpan.Zero)
        {
            countdown.text = Timer.RemainSpan.ToString(@"hh\:mm\:ss");
            yield return new WaitForSeconds(1f);
            Timer.RemainSpan -= TimeSpan.FromSeconds(1);
            if (callback != null)
                callback(this);
        }
        onFinish(this);
    }
}
