/*
 * Message kinds with a gap: 2 and 3 are unnamed, and Unknown is 4.
 */
namespace FendeNor.Amy.Core.NetUtils.Backend.ValueObjects.Packages
{
    public enum MessageType
    {
        AskForLife = 0,
        ReceiveLife = 1,
        Unknown = 4
    }
}
