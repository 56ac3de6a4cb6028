namespace FendeNor.Amy.Core
{
    public static class Constants
    {
        /// <summary>
        /// The highest level number the game has.
        /// </summary>
        public const int MaxLevel = 1000;
    }
}
