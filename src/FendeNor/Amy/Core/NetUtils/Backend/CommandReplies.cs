using System.Collections.Generic;

namespace FendeNor.Amy.Core.NetUtils.Backend
{
    public class CommandReplies
    {
        public List<CommandReply> _replies = new List<CommandReply>();

        /// <summary>
        /// Hands each reply to the ProcessReply of the command it answers.
        /// </summary>
        public void ConsumeReplies()
        {
            foreach (var reply in _replies)
            {
                reply.Command.ProcessReply(reply);
            }
        }
    }
}
