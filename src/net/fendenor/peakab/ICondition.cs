namespace net.fendenor.peakab
{
    /// <summary>
    /// Interface to define conditions for A/B Tests
    /// </summary>
    public interface ICondition
    {
        /// <summary>
        /// Takes no arguments; implementations read whatever state they evaluate themselves.
        /// </summary>
        bool IsConditionMet();
    }
}
