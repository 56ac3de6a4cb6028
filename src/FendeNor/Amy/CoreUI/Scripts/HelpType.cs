/*
 * Help actions numbered 0 to 2: AskLife, SendLife and Invite.
 */
namespace FendeNor.Amy.CoreUI.Scripts
{
    public enum HelpType
    {
        AskLife = 0,
        SendLife = 1,
        Invite = 2
    }
}
