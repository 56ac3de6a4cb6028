/*
 * Packs a Facebook request-send into a backend command named "request_send", with recipient IDs as
 * a JSON array under "to", optional IDs under "delete_to", and the help type and request ID as
 * plain parameters; the reply is ignored.
 */
using System.Collections.Generic;
using FendeNor.Amy.CoreUI.Scripts;
using FendeNor.Utils;

namespace FendeNor.Amy.Core.NetUtils.Backend
{
    public class FBRequestSendCommand : Command
    {
        public FBRequestSendCommand(
            HashSet<string> fbResponseTo,
            string fbResponseRequestId,
            HelpType type,
            HashSet<string> deleteTo)
            : base("request_send")
        {
            LogManager.Debug(
                LogTags.FACEBOOK,
                "FBRequestSendCommand > init with fbResponseRequestId:{0} type:{1}",
                fbResponseRequestId,
                type
            );

            var sendTo = new MatchEngine.Libs.SimpleJSON.JSONArray();
            foreach (var item in fbResponseTo)
            {
                sendTo.Add(item);
            }

            AddJsonParam("to", sendTo);
            // With an empty deleteTo the "delete_to" key is left out entirely, whereas "to" is
            // always sent, even as an empty array.
            if (deleteTo.Count > 0)
            {
                var toDelete = new MatchEngine.Libs.SimpleJSON.JSONArray();
                foreach (var item in deleteTo)
                {
                    toDelete.Add(item);
                }

                AddJsonParam("delete_to", toDelete);
            }

            // The help type is turned into its wire string by AsBackendCommand before it is added.
            AddParam("type", type.AsBackendCommand());
            AddParam(
                "request_id",
                fbResponseRequestId
                );
        }

        public override void ProcessReply(CommandReply reply)
        {
            //do nothing
        }
    }
}
