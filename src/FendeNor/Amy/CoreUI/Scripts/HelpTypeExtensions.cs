namespace FendeNor.Amy.CoreUI.Scripts
{
    public static class HelpTypeExtensions
    {
        /// <summary>
        /// The name the game server knows the help type by.
        /// </summary>
        public static string AsBackendCommand(this HelpType type)
        {
            switch (type)
            {
                case HelpType.SendLife:
                    return "send_life";
                case HelpType.Invite:
                    return "invite";
                default:
                    return "ask_life";
            }
        }
    }
}
