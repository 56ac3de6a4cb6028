using FendeNor.Amy.Core.DataHelpers;

namespace net.fendenor.peakab
{
    public static class ConditionFactory
    {
        /// <summary>
        /// The condition the server names; null for a name the game does not know.
        /// </summary>
        public static ICondition Create(string name, string value)
        {
            switch (name)
            {
                case "level":
                    return new LevelCondition(name, value);
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Met when the player's reached level compares with the condition's value.
    /// </summary>
    public class LevelCondition : SimpleIntegerCondition
    {
        public LevelCondition(string name, string conditionValue) : base(name, conditionValue)
        {
        }

        public override bool IsConditionMet()
        {
            return CompareWithValue(UserLevelDataHelper.GetMaxReachedCoreLevel());
        }
    }
}
