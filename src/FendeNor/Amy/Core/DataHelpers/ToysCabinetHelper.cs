namespace FendeNor.Amy.Core.DataHelpers
{
    public static class ToysCabinetHelper
    {
        public const int OpenLevel = 10;

        /// <summary>
        /// The cabinet opens once the player has reached OpenLevel.
        /// </summary>
        public static bool IsOpen()
        {
            return UserLevelDataHelper.GetMaxReachedCoreLevel() >= OpenLevel;
        }
    }
}
