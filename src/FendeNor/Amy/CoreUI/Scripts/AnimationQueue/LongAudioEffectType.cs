namespace FendeNor.Amy.CoreUI.Scripts.AnimationQueue
{
    /// <summary>
    /// Implicit values 0 to 7 in listed order; inserting a member shifts the ones after it.
    /// </summary>
    public enum LongAudioEffectType
    {
        StringerLevelStartClip = 0, 
        StringerPostGameClip,
        StringerWinClip,
        StringerPerfectClip,
        StingerFailClip,
        StingerEgsClip,
        CompletionEffectLoop,
        TimerPressureLoop
    }
}
