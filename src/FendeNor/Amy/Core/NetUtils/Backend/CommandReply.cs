using FendeNor.MatchEngine.Libs.SimpleJSON;

namespace FendeNor.Amy.Core.NetUtils.Backend
{
    /// <summary>
    /// The server's answer to one command: error 0 is a success.
    /// </summary>
    public class CommandReply
    {
        public Command Command;
        public int error;
        public bool Success;
        public JSONNode Result;
        public JSONNode Data;

        public CommandReply(Command command, JSONNode reply)
        {
            Command = command;
            error = reply["error"].AsInt;
            Success = error == 0;
            Result = reply["result"];
            Data = reply["data"];
        }
    }
}
